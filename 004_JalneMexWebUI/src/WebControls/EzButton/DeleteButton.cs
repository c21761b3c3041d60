/*
 * Confirm button whose prompt defaults to a delete confirmation when none was given.
 */
namespace JalneMex.Web.UI.WebControls.EzButton
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class DeleteButton : EzConfirmButton
	{
        public DeleteButton()
		{

		}

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
			// This runs after base.OnInit, which seeds ConfirmText to an empty string, so the
			// check never reads a missing key.
			if(ConfirmText=="")
			{
				this.ConfirmText = "确认删除当前选中数据？";
			}
		}
	}
}
