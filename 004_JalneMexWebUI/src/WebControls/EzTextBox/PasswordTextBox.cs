/*
 * Forces password input mode on this BaseTextBox during initialization, after the base OnInit has
 * run.
 */
using System;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzTextBox
{
    public class PasswordTextBox : BaseTextBox
    {
        #region constractor

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.TextMode = TextBoxMode.Password;
        }
        #endregion

    }
}
