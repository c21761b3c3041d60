namespace PelviLin.admin.member_manage
{
    public partial class Modify_CompanyIntro
    {
        protected global::JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;

        protected global::JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;

        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;

        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;

        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;

        protected global::JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;

        protected global::JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox1;

        protected global::JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox2;

        protected global::JalneMex.Web.UI.WebControls.EzListBox.BaseListBox BaseListBox3;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;

        protected global::JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox11;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox13;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox14;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox16;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox17;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox18;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox19;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox22;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox23;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox24;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox25;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox26;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox27;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox28;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox29;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox30;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox31;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox32;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox33;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;

        protected global::JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;

        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::Quatalin.SystemManage.Controls.SaveButton SaveButton1;

        protected global::Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
    }
}
