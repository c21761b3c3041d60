/*
 * Designer that draws a NumberTextBox on the design surface as a plain text input showing the
 * control's width and text. Initialize must run first so the component is stored.
 */
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.ComponentModel;
namespace JalneMex.Web.UI.WebControls.EzTextBox
{
    /// <summary>
    /// NumberTextBoxDesigner 的摘要说明。
    /// </summary>
    public class NumberTextBoxDesigner : ControlDesigner
    {
        #region Fields

        private NumberTextBox numberTextBox = null;

        #endregion

        #region Methods

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);//这句话一定要在numberTextBox = (NumberTextBox)component;之前，否则会出错哦！
            numberTextBox = (NumberTextBox)component;
        }

        public override string GetDesignTimeHtml()
        {
            string str = string.Empty;

            // The width comes from the Unit's string form, so 120 pixels gives width:120px, and
            // the text is inserted between single quotes as is.
            str = "<input type='text' style=\"width:" + numberTextBox.Width.ToString() + 
                "\" value='" + numberTextBox.Text + "'>";
            return str;
        }

        #endregion
    }
}
