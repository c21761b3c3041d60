/*
 * A base page for other pages to derive from, adding client-side script helpers. If
 * IsRefuseRightKey is set, it writes a script during load that blocks the browser context menu. It
 * also registers alert and focus scripts, and registers validation code built by a
 * ClientCheckService together with a script-file include. Each read of Instance builds a new
 * service whose rule document path comes from the DocumentPath app setting. All
 * RegisterCheckScript overloads use the fixed keys Page and Head, so they must be called before
 * the page renders. They differ only in which function name, script path and extra control they
 * pass on.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using JalneMex.Common;
using JalneMex.Service ;

namespace JalneMex.Web.UI.EzPage
{
    public class BasePage : System.Web.UI.Page, IMyControl
    {
        #region  校验对象
        /// <summary>
        /// 校验对象实例
        /// </summary>
        public virtual ClientCheckService Instance
        {
            get
            {
                // A new service is built on every read. The DocumentPath app setting must exist,
                // or Trim throws on null. Its value is used as a prefix with no separator added,
                // so "rules/" gives "rules/ValidRules.xml" while "rules" would give
                // "rulesValidRules.xml".
                ClientCheckService service = new ClientCheckService();
                service.DocumentPath = ConfigurationSettings.AppSettings["DocumentPath"].Trim() + "ValidRules.xml";
                // The default include path is relative to the page's URL, so it points to the js
                // folder only for pages two levels below that folder's parent. A derived page can
                // override Instance to change it.
                service.JsPath = "../../js/CheckFunction.js";
                return service;
            }
        }
        #endregion
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Defaults to false through the field below. Only when it is true does OnLoad write the
        /// blocking script.
        /// </summary>
        [System.ComponentModel.Bindable(true), System.ComponentModel.DesignOnly(true), Description("是否屏蔽右键"), System.ComponentModel.Browsable(true)]
        public bool IsRefuseRightKey
        {
            get { return isRefuseRightKey; }
            set { isRefuseRightKey = value; }
        }
        private bool isRefuseRightKey = false;
        #region override
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Response.Write during Load goes out before the page's markup is rendered, so this
            // script lands ahead of the HTML. Returning false from oncontextmenu suppresses the
            // browser's menu.
            if (isRefuseRightKey)
            {
                Response.Write("<script language=javascript>");
                Response.Write("function RefuseContext()");
                Response.Write("{");
                Response.Write("return false;");
                Response.Write("}");
                Response.Write("document.oncontextmenu = RefuseContext;");
                Response.Write("</script>");
            }
        }
        #endregion

        #endregion

        #region  注册控件

        /// <summary>
        /// 对控件注册消息权，弹出消息框
        /// </summary>
        /// <param name="messageInfor">消息</param>
        /// <param name="controlName">控件名称</param>
        public void RegisterMessageBox(string messageInfor, string controlName)
        {

            // A startup script runs after the form markup, so the focus call can find the field.
            // controlName is inserted as is, so it must be the name the field has in the browser's
            // first form.
            string script = "";
            script = "<script language='javascript'>";
            script += "alert('" + messageInfor.Trim() + "');";
            script += "document.forms[0]." + controlName.Trim() + ".focus();";
            script += "</script>";
            // Both overloads share the key MessageBox, and a key already registered in the request
            // is ignored. So only the first message box registered per request is shown.
            this.Page.RegisterStartupScript("MessageBox", script);
        }

        /// <summary>
        /// 弹出消息框
        /// </summary>
        /// <param name="messageInfor"> 消息</param>
        public void RegisterMessageBox(string messageInfor)
        {

            string script = "";
            script = "<script language='javascript'>";
            script += "alert('" + messageInfor.Trim() + "');";
            script += "</script>";
            this.Page.RegisterStartupScript("MessageBox", script);
        }

        /// <summary>
        /// 完成注册进入JS代码 包涵Head 和页头
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        /// <param name="jsPath">引用JS路径 如 ./js/CheckFunction.js</param>
        public void RegisterCheckScript(Control controlCollection, string parmName, string jsPath)
        {
            string jsScript = "";
            string jsInclude = "";

            // The generated code goes under Head and the include under Page. A key registers only
            // once per page, so a second RegisterCheckScript call in the same request adds neither
            // block.
            jsScript = this.Instance.CreateClientJs("", controlCollection, parmName);

            jsInclude = "<SCRIPT language='javascript' src='" + jsPath.Trim() + "'></SCRIPT>";
            // The include is registered before the generated block, so the helper file is listed
            // ahead of the code generated from the rules.
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }

        /// <summary>
        /// 完成注册进入JS代码 包涵Head 和页头
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        public void RegisterCheckScript(Control controlCollection, string parmName)
        {
            string jsScript = "";
            string jsInclude = "";
            jsScript = this.Instance.CreateClientJs("", controlCollection, parmName);
            // Instance is read twice here and builds two services. The include path comes from the
            // second one, so the getter's default applies unless a derived page overrides
            // Instance.
            jsInclude = "<SCRIPT language='javascript' src='" + this.Instance.JsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }


        /// <summary>
        /// 完成注册 将JS代码进入到当前页头中
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        /// <param name="jsPath">引用JS路径 如 ./js/CheckFunction.js</param>
        /// <param name="control"></param>
        public void RegisterCheckScript(Control controlCollection, string parmName, string jsPath, Control control)
        {
            string jsScript = "";
            string jsInclude = "";
            // The extra control is handed to CreateClientJs along with the collection. The include
            // and key handling are the same as in the overloads without it.
            jsScript = this.Instance.CreateClientJs("", controlCollection, parmName, control);
            jsInclude = "<SCRIPT language='javascript' src='" + jsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }

        /// <summary>
        /// 完成注册 将JS代码进入到当前页头中
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        /// <param name="control"></param>
        public void RegisterCheckScript(Control controlCollection, string parmName, Control control)
        {
            string jsScript = "";
            string jsInclude = "";
            jsScript = this.Instance.CreateClientJs("", controlCollection, parmName, control);
            jsInclude = "<SCRIPT language='javascript' src='" + this.Instance.JsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }


        /// <summary>
        /// 完成注册进入JS代码 包涵Head 和页头
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        /// <param name="jsPath">引用JS路径 如 ./js/CheckFunction.js</param>
        public void RegisterCheckScript(string functionName, Control controlCollection, string parmName, string jsPath)
        {
            string jsScript = "";
            string jsInclude = "";

            // This overload and the three after it pass the caller's function name instead of an
            // empty one. Otherwise they match the four overloads above.
            jsScript = this.Instance.CreateClientJs(functionName, controlCollection, parmName);
            jsInclude = "<SCRIPT language='javascript' src='" + jsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }

        /// <summary>
        /// 完成注册进入JS代码 包涵Head 和页头
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        public void RegisterCheckScript(string functionName, Control controlCollection, string parmName)
        {
            string jsScript = "";
            string jsInclude = "";
            jsScript = this.Instance.CreateClientJs(functionName, controlCollection, parmName);
            jsInclude = "<SCRIPT language='javascript' src='" + this.Instance.JsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }


        /// <summary>
        /// 完成注册 将JS代码进入到当前页头中
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        /// <param name="jsPath">引用JS路径 如 ./js/CheckFunction.js</param>
        /// <param name="control"></param>
        public void RegisterCheckScript(string functionName, Control controlCollection, string parmName, string jsPath, Control control)
        {
            string jsScript = "";
            string jsInclude = "";
            jsScript = this.Instance.CreateClientJs(functionName, controlCollection, parmName, control);
            jsInclude = "<SCRIPT language='javascript' src='" + jsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }

        /// <summary>
        /// 完成注册 将JS代码进入到当前页头中
        /// </summary>
        /// <param name="controlCollection"></param>
        /// <param name="parmName"></param>
        /// <param name="control"></param>
        public void RegisterCheckScript(string functionName, Control controlCollection, string parmName, Control control)
        {
            string jsScript = "";
            string jsInclude = "";
            jsScript = this.Instance.CreateClientJs(functionName, controlCollection, parmName, control);
            jsInclude = "<SCRIPT language='javascript' src='" + this.Instance.JsPath.Trim() + "'></SCRIPT>";
            this.Page.RegisterClientScriptBlock("Page", jsInclude.ToString().Trim());
            this.Page.RegisterClientScriptBlock("Head", jsScript.ToString().Trim());
        }


        #endregion

        #region  Session验证
        /// <summary>
        /// 验证 Session取值
        /// </summary>
        /// <param name="sessionName">Session名</param>
        public object GetSessionValue(string sessionName)
        {
            // Only reads the value. The session returns null for a name it does not hold, so
            // callers must test the result.
            return Session[sessionName];
        }

        #endregion

        /// <summary>
        /// 设定焦点
        /// </summary>
        /// <param name="control">要获得焦点控件</param>
        public void SetFoucs(Control control)
        {
            StringBuilder str = new StringBuilder();
            str.Append("<script language='javascript'>");
            // Uses the control's rendered ClientID, so a control nested in a naming container is
            // addressed by its full client id. The script is a startup script, so it runs after
            // the form exists.
            str.Append("document.forms[0]." + control.ClientID.Trim() + ".focus();");
            str.Append("</script>");
            RegisterStartupScript("", str.ToString());
        }
    }
}
