/*
 * Holds a model name paired with its content string; both are set once in the constructor and
 * exposed only through read-only properties.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PelviLin.PririVik_Base
{
    public class ModelInfor
    {
        private string content;
        private string modelName;

        public ModelInfor(string _modelName, string _content)
        {
            modelName = _modelName;
            content = _content;
        }

        public string Content
        {
            get { return content; }
        }

        public string ModelName
        {
            get { return modelName; }
        }
    }
}
