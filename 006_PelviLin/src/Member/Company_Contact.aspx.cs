/*
 * Lets a member edit the contact details of their own HR_CompanyInfor row, keyed by UserId.
 * Page_Load reads that row on every request. On first load it binds the country list, binds the
 * province, city and town lists from the row's saved ids, fills the panel, and splits the stored
 * Tel and Fax into three text boxes each. In the browser, changing a list calls GetProvince,
 * GetCitys or GetTowns for the next level. SaveButton1_Click rejects input flagged by PromiteSql,
 * joins each number's three parts with hyphens and updates the row.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SystemControls.SqlHelper;
using Quatalin.SystemManage.SqlHelper;
using System.Linq.Expressions;
using Ajax;
using PelviLin.HRb2b_Base.SystemAjax;
using PelviLin.HRb2b_Base;
using PelviLin.Member;

namespace PelviLin.Member
{
    public class Company_Contact : PelviLin.PririVik_Base.MemberPage
    {
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList3;
        protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList4;
        protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
        protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox11;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox13;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox14;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox16;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
        protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;
        protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;

        #region 省
        /// <summary>
        /// 绑定国籍
        /// </summary>
        private void CountryBind(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown)
        {
            DataView dvwMemberType = new DataView();
            dvwMemberType = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where ParentID =0", "HR_AreaInfor");

            dropDown.BindList(dvwMemberType, "Name", "Id");
            if (dvwMemberType != null)
            {
                dvwMemberType.Dispose();
            }
        }
        #endregion
        #region 省
        /// <summary>
        /// Lists the children of upId, preceded by an item whose text is first and whose value is
        /// "0"; an upId of 1 lists every area whose ParentID is 1.
        /// </summary>
        private void CountryBind1(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown, int upId, string first)
        {
            DataView dvwMemberType = new DataView();
            dvwMemberType = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where ParentID=" + upId.ToString(), "HR_AreaInfor");

            dropDown.BindList(dvwMemberType, "Name", "Id", new ListItem(first,"0"));
            if (dvwMemberType != null)
            {
                dvwMemberType.Dispose();
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(PelviLin.PririVik_Base.SystemAjax.ShowInforManage));
            SaveButton1.Attributes["onclick"] = "javascript:return SaveCheck();";
            RegisterCheckScript(SystemPanel1, "Add_Product", "../Js/CheckFunction.js");
            // Runs on postbacks too, although only the first-load branch reads dv; dv[0] throws
            // when the session user has no row.
            DataView dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId=" + Session["FrontUserId"].ToString(), "HR_CompanyInfor");
            if (Page.IsPostBack == false)
            {
                //绑定控件
                SystemPanel1.CreatePrimaryKeys("UserId");
                CountryBind(BaseDropDownList1);
                
                // Each child list is bound only when its parent id is not empty; an empty
                // CountryId leaves the province list unbound, and int.Parse throws on a
                // non-numeric id.
                if (dv[0]["CountryId"].ToString() != "")
                {
                    CountryBind1(BaseDropDownList2, int.Parse(dv[0]["CountryId"].ToString()), "省级");
                }
                if (dv[0]["ProvinceId"].ToString() != "")
                {
                    CountryBind1(BaseDropDownList3, int.Parse(dv[0]["ProvinceId"].ToString()), "地级市");
                }
                if (dv[0]["CityId"].ToString() != "")
                {
                    CountryBind1(BaseDropDownList4, int.Parse(dv[0]["CityId"].ToString()), "市、县级市、县");
                }
                // The panel is filled only after all four lists are bound.
                SystemPanel1.Dt = dv.Table;
                SystemPanel1.Retrieve();

                if (BaseTextBox13.Text == "")
                {
                    BaseTextBox13.Text = "http://";
                }

                BaseDropDownList3.SelectItemFromValue(dv[0]["ProvinceId"].ToString());
                // The three handlers chain country, province, city and town selection on the
                // client.
                BaseDropDownList1.Attributes["onchange"] = "javascript:return GetProvince(this);";
                BaseDropDownList2.Attributes["onchange"] = "javascript:return GetCitys(this);";
                BaseDropDownList3.Attributes["onchange"] = "javascript:return GetTowns(this);";
                // Tel is split on '-', and only exactly three parts fill the boxes:
                // "010-1234-5678" gives 010, 1234 and 5678, while "010-12345678" leaves all three
                // empty.
                string strTempTelOld = dv[0]["Tel"].ToString();
                string[] StrTempTel = strTempTelOld.Split('-');
                int i1 = 0;
                if (StrTempTel.Length == 3)
                {
                    for (i1 = 0; i1 < StrTempTel.Length; i1++)
                    {
                        BaseTextBox5.Text = StrTempTel[0];
                        BaseTextBox6.Text = StrTempTel[1];
                        BaseTextBox7.Text = StrTempTel[2];
                    }
                }
                // Fax follows the same three-part rule and fills BaseTextBox8 to BaseTextBox10.
                string strTempFaxOld = dv[0]["Fax"].ToString();
                StrTempTel = strTempFaxOld.Split('-');
                if (StrTempTel.Length == 3)
                {
                    for (i1 = 0; i1 < StrTempTel.Length; i1++)
                    {
                        BaseTextBox8.Text = StrTempTel[0];
                        BaseTextBox9.Text = StrTempTel[1];
                        BaseTextBox10.Text = StrTempTel[2];
                    }
                }

            }
            // The view is disposed on every request, on postbacks as well as first loads.
            if (dv != null)
            {
                dv.Dispose();
            }

        }
        /// <summary>
        /// 编辑企业联系信息
        /// </summary>        
        protected void SaveButton1_Click(object sender, EventArgs e)
        {
            // A true result means the panel's input was flagged, and nothing is updated.
            bool flg = CommonService.Instance.PromiteSql(SystemPanel1);
            if (flg)
            {
                RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
            }
            else
            {
                DataRow drNew = JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);
                DataRow drOld = JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);
                // Each number is rebuilt as part-part-part, so three empty boxes store "--", which
                // splits back into three empty parts on the next load.
                drNew["Tel"] = BaseTextBox5.Text + "-" + BaseTextBox6.Text + "-" + BaseTextBox7.Text;
                drNew["Fax"] = BaseTextBox8.Text + "-" + BaseTextBox9.Text + "-" + BaseTextBox10.Text;

                // The row is updated from the panel's new and old rows, and the success message is
                // queued after the call.
                SystemPanel1.UpdateDataNoCheck(drNew, drOld);
                RegisterMessageBox("修改成功！");
            }
        }
    }
}
