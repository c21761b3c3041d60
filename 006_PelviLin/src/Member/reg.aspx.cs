/*
 * Registration page code-behind. On first load it redirects away when the HR_RegControl switch
 * closes registration, sets UserId as the key of both panels, fills the country, province and
 * industry-class lists, and wires browser handlers that fill the lower area levels. On postback it
 * rebuilds the province, city and county lists from the posted values, top level first, so each
 * list's choice exists before the next level is loaded from it. The three bind helpers share one
 * pattern: run a query, bind Name as text and the id as value, then dispose the view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using PelviLin.PririVik_Base;

namespace PelviLin.Member
{
	/// <summary>

	/// reg 的摘要说明。

	/// </summary>

	public class reg : PelviLin.PririVik_Base.FrontPage
	{

		/// <summary>
		/// As Page_Load uses them, lists 1 to 4 are the country, province, prefecture-city and
		/// county levels of the area cascade, and list 5 is the industry class.
		/// </summary>
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList3;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList4;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList5;
		protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel1;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel10;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel11;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel12;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel13;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel14;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel15;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel16;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel17;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel18;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel2;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel3;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel4;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel5;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel6;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel7;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel8;
		protected JalneMex.Web.UI.WebControls.EzLabel.BaseLabel BaseLabel9;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton3;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton4;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton5;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton6;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton7;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton8;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButton BaseRadioButton9;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup2;
		protected JalneMex.Web.UI.WebControls.EzRadioButton.BaseRadioButtonGroup BaseRadioButtonGroup3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox10;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox11;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox12;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox13;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox14;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox15;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox16;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox17;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox18;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox19;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox2;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox3;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox4;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox5;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox6;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox7;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox8;
		protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox9;
		protected PelviLin.Include.Footer Footer1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// SystemPanel1 gets the check script, and both panels are keyed on UserId.
		/// </summary>
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel1;
		protected Quatalin.SystemManage.Controls.SystemPanel SystemPanel2;

/// <summary>
		///绑定大类别
		/// </summary>

		private void BigClassBind(BaseDropDownList dropDown)

		{

			// The view created here is replaced by the query result on the next line.
			DataView dv = new DataView();

			


			// ParentID=0 limits the list to top-level classes, ordered by id; Name is shown and
			// WareClassId is posted back.
			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass  where ParentID=0 order by WareClassId","HR_WareClass");	



			dropDown.BindList(dv,"Name","WareClassId");



			if(dv!=null)

				dv.Dispose();
		}

	

		/// <summary>

		///绑定国家省份城市

		/// </summary>

		private void CountryBind(BaseDropDownList dropDown)

		{

			// IsNull folds a NULL ParentID into 0, so rows with no parent and rows with parent 0
			// both count as countries.
			DataView dv = new DataView();

			


			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where IsNull(ParentID, 0)=0","HR_AreaInfor");	



			dropDown.BindList(dv,"Name","Id");



			if(dv!=null)

				dv.Dispose();
		}

	

		/// <summary>
		/// Loads the children of upId, such as provinces of a country. Because of the IsNull fold,
		/// upId 0 returns the same top-level rows as CountryBind.
		/// </summary>
		private void CountryBind1(BaseDropDownList dropDown,int upId)

		{

			DataView dv = new DataView();

			


			dv=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where IsNull(ParentID, 0)=" + upId.ToString(),"HR_AreaInfor");	



			dropDown.BindList(dv,"Name","Id");



			if(dv!=null)

				dv.Dispose();
		}

		protected void Page_Load(object sender, System.EventArgs e)

		{

			// Lets browser script call methods of these two types through Ajax, such as the
			// GetProvince/GetCitys/GetTowns handlers wired below.
			Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.ShowInforManage));
			
			Ajax.Utility.RegisterTypeForAjax(typeof(PririVik_Base.SystemAjax.UserRegister));	

			RegisterCheckScript(this.SystemPanel1,"Reg","../Js/CheckFunction.js");

			if (!Page.IsPostBack)

			{
                

				//注册开关

				DataView dvControl=Quatalin.SystemManage.SqlHelper.DataSqlHelper.Instance.ExecuteDataView("select * from HR_RegControl","HR_RegControl");





				// Only the first row of HR_RegControl is read. An empty table or any IsClose other
				// than "1" leaves registration open.
				if(dvControl.Count>0 && dvControl[0]["IsClose"].ToString()=="1")

				{

					// Redirect with a single argument ends the response, so none of the binding
					// below runs.
					Response.Redirect("/Error/Error.aspx?ErrorId=4");
				}

				//创建组件主键



				this.SystemPanel1.CreatePrimaryKeys(new string[]{"UserId"});



				this.SystemPanel2.CreatePrimaryKeys(new string[]{"UserId"});	

			

				//绑定国家

				CountryBind(this.BaseDropDownList1);



				// Preselects country 1, matching the province list loaded with upId 1 on the next
				// call.
				this.BaseDropDownList1.SelectedValue="1";



				CountryBind1(this.BaseDropDownList2,1);



				//绑定大类别



				BigClassBind(this.BaseDropDownList5);



				// ListItemCollection.Remove matches on both text and value, so only an item with
				// empty text and value "0" is dropped; if no such item exists nothing changes.
				this.BaseDropDownList5.Items.Remove(new ListItem("","0"));
					
				this.BaseDropDownList1.Items.Remove(new ListItem("","0"));

		
		
				this.BaseDropDownList2.Items.Remove(new ListItem("","0"));



				// These handlers let the browser refill the lower list when a level changes,
				// without a server round trip.
				this.BaseDropDownList1.Attributes["onchange"]="javascript:return GetProvince(this);";



				this.BaseDropDownList2.Attributes["onchange"]="javascript:return GetCitys(this);";



				this.BaseDropDownList3.Attributes["onchange"]="javascript:return GetTowns(this);";



				// Items.Add appends, so this placeholder follows the bound provinces. Value "0"
				// marks "nothing chosen" at every level.
				this.BaseDropDownList2.Items.Add(new ListItem("省份","0"));



				// Lists 3 and 4 hold only their placeholder on first load; script fills them in
				// the browser.
				this.BaseDropDownList3.Items.Add(new ListItem("地级市","0"));



				this.BaseDropDownList4.Items.Add(new ListItem("市、县级市、县","0"));







				this.BaseDropDownList5.Items.Add(new ListItem("请选择行业分类","0"));



				// Selects the appended placeholder, so no province is preselected.
				this.BaseDropDownList2.SelectedValue="0";



				this.BaseDropDownList5.SelectedValue="0";
				
				if(dvControl!=null)
					dvControl.Dispose();
			}

			else

			{

				//国家



				int second_id = int.Parse(Request.Form["BaseDropDownList2"].ToString());



				int third_id = int.Parse(Request.Form["BaseDropDownList3"].ToString());



				int fourth_id = int.Parse(Request.Form["BaseDropDownList4"].ToString());





			



				// Each level is rebound from its parent's selection before the posted id is
				// reselected. For example, country 1 and province 12 posted: list 2 is reloaded
				// with the children of 1 and 12 is selected, then list 3 is loaded with the
				// children of 12.
				CountryBind1(this.BaseDropDownList2,int.Parse(this.BaseDropDownList1.SelectedItem.Value.Trim()));



				this.BaseDropDownList2.SelectItemFromValue(second_id.ToString());







				// Reads list 2's SelectedItem, so this must run after list 2 is rebound and
				// reselected.
				CountryBind1(this.BaseDropDownList3,int.Parse(this.BaseDropDownList2.SelectedItem.Value.Trim()));



				this.BaseDropDownList3.SelectItemFromValue(third_id.ToString());



				// Last level. County choices come from the city reselected at 323.
				CountryBind1(this.BaseDropDownList4,int.Parse(this.BaseDropDownList3.SelectedItem.Value.Trim()));



				this.BaseDropDownList4.SelectItemFromValue(fourth_id.ToString());





			}
		}



	}

}
