/*
 * Loads an XML file from DocumentPath and offers lookups on it. GetInstanceXmlDc must run, or
 * XmlDoc be set, before the element and node lookups, since they query the shared xmlDoc field,
 * which otherwise holds an empty document. GetXmlDc loads the same file but returns it without
 * touching that field. The node helpers read attributes, children and trimmed text of the nodes
 * those lookups return.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.UI;
using JalneMex.Common;

namespace JalneMex.XML
{
    public class MyReadXml
    {
        #region 属性
        public String DocumentPath
        {
            get { return documentPath; }
            set { documentPath = value; }
        }
        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }
        #endregion


        /// <summary>
        /// Path passed to XmlDocument.Load; it stays empty until set through DocumentPath.
        /// </summary>
        private string documentPath = "";
        /// <summary>
        /// Document that every lookup searches; only GetInstanceXmlDc or the XmlDoc setter replace
        /// it.
        /// </summary>
        private XmlDocument xmlDoc = new XmlDocument();
        private MyConvert convert = new MyConvert();
        public MyReadXml()
        { 
         
        }
        /// <summary>
        /// 打开XML文件
        /// </summary>
        /// <returns>XmlDocument接口</returns>
        public XmlDocument GetXmlDc()
        {
            XmlDocument xd = new XmlDocument();
            try
            {
                xd.Load(documentPath);
            }
            catch (Exception ex)
            {
                xd = null;
                // A failed load of any kind reaches the caller as a plain Exception carrying only
                // the original message.
                throw new Exception(ex.Message.ToString());
            }
            return xd;
        }
        /// <summary>
        /// 打开准备修改的XML文件
        /// </summary>
        /// <returns>XmlDocument接口</returns>
        public XmlDocument GetInstanceXmlDc()
        {
            XmlDocument xd = new XmlDocument();
            try
            {
                xd.Load(documentPath);
            }
            catch (Exception ex)
            {
                xd = null;
                throw new Exception(ex.Message.ToString());
            }
            // Storing the loaded document here is what lets the lookup methods search this file.
            xmlDoc = xd;

            return xd;
        }
        /// <summary>
        /// 得到元素
        /// </summary>
        /// <param name="elementName">元素名</param>
        /// <returns>元素</returns>
        public XmlElement GetXmlElement(string elementName)
        {
            XmlElement xe = null;
            // GetElementById matches only attributes declared as ID type in a DTD, so without such
            // a declaration it yields null.
            xe = xmlDoc.GetElementById(elementName);

            return xe;
        }
        /// <summary>
        /// 得到对象
        /// </summary>
        /// <param name="elementName">对象的Name</param>
        /// <returns>节点</returns>
        public XmlNode GetXmlNode(string elementName)
        {
            XmlNodeList xnlist = null;
            xnlist = xmlDoc.GetElementsByTagName(elementName);

            // First element with this tag in document order, or null when there is none.
            return xnlist[0];
        }
        /// <summary>
        /// 得到对象
        /// </summary>
        /// <param name="elementName">对象的Name</param>
        /// <param name="attributeName">属性名称</param>
        /// <param name="attributeValue">属性值</param>
        /// <returns>节点</returns>
        public XmlNode GetXmlNode(string elementName, string attributeName, string attributeValue)
        {
            XmlNodeList xnlist = null;
            XmlNode xn = null;
            int i = 0;
            xnlist = xmlDoc.GetElementsByTagName(elementName);

            for (i = 0; i < xnlist.Count; i++)
            {
                // The stored value is trimmed but attributeValue is not, and the comparison is
                // exact and case-sensitive: type=" a " matches "a" but not " a".
                if (xnlist[i].Attributes[attributeName] != null && xnlist[i].Attributes[attributeName].Value.Trim() == attributeValue)
                {
                    xn = xnlist[i];
                    break;
                }
            }
            // Null when no element matches.
            return xn;
        }
        /// <summary>
        /// 得到相同名称的节点集
        /// </summary>
        /// <param name="elementName">名称</param>
        /// <returns>节点集</returns>
        public XmlNodeList GetXmlNodeList(string elementName)
        {
            XmlNodeList xnlist = null;
            xnlist = xmlDoc.GetElementsByTagName(elementName);
            // The list is live, so nodes later added under xmlDoc appear in it.
            return xnlist;
        }
        /// <summary>
        /// 得到指定的节点属性值
        /// </summary>
        /// <param name="xmlNode">节点</param>
        /// <param name="elementName">属性名称</param>
        /// <returns>属性值</returns>
        public string GetPropertyValue(XmlNode xmlNode, string elementName)
        {
            //获取属性节点值
            return convert.ToString(xmlNode.Attributes[elementName].Value.Trim());
        }
        /// <summary>
        /// 得到子节点
        /// </summary>
        /// <param name="xmlNode">节点</param>
        /// <returns>子节点列表</returns>
        public XmlNodeList GetChildNode(XmlNode xmlNode)
        {
            XmlNodeList xnlist = null;
            //得到子节点
            xnlist = xmlNode.ChildNodes;
            // ChildNodes holds text and comment nodes as well as elements.
            return xnlist;
        }
        /// <summary>
        /// 得到指定节点的文本信息
        /// </summary>
        /// <param name="xmlNode">节点</param>
        /// <returns>指定节点的文本信息</returns>
        public string GetNodeInnerText(XmlNode xmlNode)
        {
            // InnerText joins the text of all descendants before trimming.
            return convert.ToString(xmlNode.InnerText).Trim();
        }
    }
}
