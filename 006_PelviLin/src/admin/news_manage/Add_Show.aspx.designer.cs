namespace PelviLin.admin.news_manage
{
    public partial class Add_Show
    {
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox14;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginDate;
        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
    }
}
