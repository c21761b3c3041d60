/*
 * Button that asks the browser for confirmation before the click posts back. OnInit seeds the
 * UseConfirm and ConfirmText defaults in ViewState, OnPreRender registers a shared ConfirmFunction
 * script, and Render wires onclick to that script. When onclick returns false, the click is
 * cancelled.
 */
namespace JalneMex.Web.UI.WebControls.EzButton
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 带确认提示的按钮类
	/// </summary>
	public class EzConfirmButton : EzBaseButton
	{
		public EzConfirmButton()
		{

		}

        protected override void OnInit(EventArgs e)
        {
            base.OnInit (e);
			// Each key is seeded only when absent, so values set before init are kept. The
			// UseConfirm and ConfirmText getters rely on this seeding.
			if(ViewState["UseConfirm"] == null)
				ViewState["UseConfirm"] = true;
			if(ViewState["ConfirmText"] == null)
				ViewState["ConfirmText"] = "";

		}
		#region 重新属性
		/// <summary>
		/// 是否使用Confirm
		/// </summary>
		[
			Bindable(true),
			Description("是否使用Confirm"),
			Browsable(true),
			DesignOnly(true)
		]
		public bool UseConfirm
		{		
			get
			{
				return (bool)ViewState["UseConfirm"];
			}
			set
			{			
				ViewState["UseConfirm"] = value;
			}
		}

		/// <summary>
		/// 要显示的提示文字
		/// </summary>
		[
			Browsable(true),
			Bindable(true),
			Description("提示文本")
		]
		public string ConfirmText
		{		
			get
			{
				return ViewState["ConfirmText"].ToString();
			}
			set
			{			
					ViewState["ConfirmText"] = value;
			}
		}
		#endregion

		protected override void OnPreRender (EventArgs e)
		{
			// Without a page, neither the script registration nor base.OnPreRender runs.
			if(this.Page==null)
				return;
			string script = "";  
			script = "<script language='javascript'>";
			script += "function ConfirmFunction(parm)";
			script += "{";
			script += "if (confirm(parm))";
			script += "{";
			script += "return true;";
			script += "}";
			script += "return false;";
			script += "}";
			script += "</script>";
			// The fixed key makes several confirm buttons on one page emit the script only once.
			if (!this.Page.IsClientScriptBlockRegistered("ConfirmButtonJs")) 
			{
                this.Page.RegisterClientScriptBlock("ConfirmButtonJs", script);
			}
			base.OnPreRender (e);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			if((bool)ViewState["UseConfirm"])
			{
				// The prompt text is placed between single quotes in the handler exactly as
				// stored.
				this.Attributes.Add("onclick","javascript:return ConfirmFunction('"+ViewState["ConfirmText"].ToString()+"');");
			}
			base.Render (writer);
		}
	}
}
