/*
 * Declares an XML writer class whose only member is an empty constructor.
 */
using System.Web;
using System.Web.UI;
using JalneMex.Common;

namespace JalneMex.XML
{
    public class MyWriteXml
    {
        public MyWriteXml()
        { 
         
        }
    }
}
