/*
 * Loads the signed-in member's company row from HR_CompanyInfor, selected by
 * Session["FrontUserId"], into SystemPanel1 and the page's extra controls, and writes the edited
 * values back on save. On the first request Page_Load fills the top-level product category list
 * and the company-type drop-down. SelectData then fills the lower category lists and spreads the
 * comma-separated SaleProduct and BuyProduct values over two groups of twelve text boxes.
 * SaveButton1_Click reverses this: it rejoins both product strings, reads the category ids, stores
 * the editor HTML and a short plain-text summary, and updates the row. It then either redirects to
 * a ReturnPage that IsLocalUrl accepts or shows a message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Quatalin.SystemManage;
using Quatalin.SystemManage.SqlHelper;
using Quatalin.SystemManage.Controls;
using SystemControls;
using SystemControls.SqlHelper;
using PelviLin.PririVik_Base;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI.WebControls.EzDropDownList;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzListBox;
using JalneMex.Web.UI.WebControls.EzRadioButton;
using JalneMex.Web.UI.WebControls.EzTextBox;
using PelviLin.PririVik_Base.SystemAjax;
using Ajax;


namespace PelviLin.Member
{
	/// <summary>
	/// Company_Intro 的摘要说明。
	/// </summary>
	public class Company_Intro : MemberPage
	{
		protected BaseDropDownList BaseDropDownList1;
		protected BaseDropDownList BaseDropDownList2;
		protected BaseLabel BaseLabel1;
		protected BaseLabel BaseLabel2;
		protected BaseLabel BaseLabel3;
		protected BaseLabel BaseLabel4;
		protected BaseLabel BaseLabel5;
		protected BaseListBox BaseListBox1;
		protected BaseListBox BaseListBox2;
		protected BaseListBox BaseListBox3;
		protected BaseRadioButton BaseRadioButton1;
		protected BaseRadioButton BaseRadioButton2;
		protected BaseRadioButton BaseRadioButton3;
		protected BaseRadioButton BaseRadioButton4;
		protected BaseRadioButtonGroup BaseRadioButtonGroup1;
		protected BaseTextBox BaseTextBox1;
		protected BaseTextBox BaseTextBox10;
		protected BaseTextBox BaseTextBox11;
		protected BaseTextBox BaseTextBox12;
		protected BaseTextBox BaseTextBox13;
		protected BaseTextBox BaseTextBox14;
		protected BaseTextBox BaseTextBox15;
		protected BaseTextBox BaseTextBox16;
		protected BaseTextBox BaseTextBox17;
		protected BaseTextBox BaseTextBox18;
		protected BaseTextBox BaseTextBox19;
		protected BaseTextBox BaseTextBox2;
		protected BaseTextBox BaseTextBox22;
		protected BaseTextBox BaseTextBox23;
		protected BaseTextBox BaseTextBox24;
		protected BaseTextBox BaseTextBox25;
		protected BaseTextBox BaseTextBox26;
		protected BaseTextBox BaseTextBox27;
		protected BaseTextBox BaseTextBox28;
		protected BaseTextBox BaseTextBox29;
		protected BaseTextBox BaseTextBox3;
		protected BaseTextBox BaseTextBox30;
		protected BaseTextBox BaseTextBox31;
		protected BaseTextBox BaseTextBox32;
		protected BaseTextBox BaseTextBox33;
		protected BaseTextBox BaseTextBox4;
		protected BaseTextBox BaseTextBox5;
		protected BaseTextBox BaseTextBox6;
		protected BaseTextBox BaseTextBox7;
		protected BaseTextBox BaseTextBox8;
		protected BaseTextBox BaseTextBox9;
		protected HtmlForm form1;
		protected SaveButton SaveButton1;
		protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
		protected SystemPanel SystemPanel1;

		//绑定公司类型,数据集（下拉菜单）
		private void BindCompanyType(BaseDropDownList dropDown)
		{
			//公司类型Sql
			string strSql;
			// Rows are ordered by id, so the drop-down lists company types in that order.
			strSql="select * from HR_CompanyType  order by id ";
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_CompanyType");
			//采用了定制下拉菜单的数据绑定方法
			dropDown.BindList(dvn,"Name","Id");
			if(dvn!=null){dvn.Dispose();}
		}

		/// <summary>
		/// Fills the list box with the top-level categories (ParentID 0), ordered by WareClassId;
		/// items are cleared first so a repeated call does not append duplicates.
		/// </summary>
		private void OneClassBind(BaseListBox baselistbox)
		{
			//清除类别菜单
			baselistbox.Items.Clear();
			//获取类别Sql
			string strSql="select * from HR_WareClass  where ParentID=0 order by WareClassId ";
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_WareClass");
			//采用了定制下拉菜单的数据绑定方法
			baselistbox.BindList(dvn,"Name","WareClassId");
			if(dvn!=null){dvn.Dispose();}
		}

		/// <summary>
		/// Ajax registration, the SaveCheck hook and the check script are set on every request,
		/// postbacks included. The binding and the onchange handlers run only on the first request
		/// and are kept afterwards by view state. Because the onclick returns SaveCheck's result, a
		/// false result stops the form from being submitted.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//注册AJax控件
			Utility.RegisterTypeForAjax(typeof(ShowInforManage));//注册查询用的类

			//该调用必须进行必须对用户的做判断
			SaveButton1.Attributes["onclick"]="javascript:return SaveCheck();";
			RegisterCheckScript(SystemPanel1,"Update_CompanyInfor",@"../Js/CheckFunction.js");
			if(!this.Page.IsPostBack)
			{
				//关联主键
				SystemPanel1.CreatePrimaryKeys(new string[]{"UserId"});
				
				//绑定类别菜单
				OneClassBind(BaseListBox1);
			
				//绑定公司类型下拉菜单
				BindCompanyType(BaseDropDownList1);
				//执行查询
				SelectData();
				BaseListBox1.Attributes["onchange"]="javascript:return GetClass1(this);";
				BaseListBox2.Attributes["onchange"]="javascript:return GetClass2(this);";
				BaseListBox3.Attributes["onchange"]="javascript:return GetClass3(this);";
			}
		}
		private void SelectData()
		{
			// Session["FrontUserId"] must be set, since calling ToString on a missing session
			// value throws NullReferenceException.
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView("select * from HR_CompanyInfor where userId="+Session["FrontUserId"].ToString(),"HR_CompanyInfor");
			SystemPanel1.Dt=dvn.Table;
			SystemPanel1.Retrieve();
			// With no matching row the panel still gets the empty table, but the lists, editor and
			// product boxes are left untouched.
			if(dvn.Count>0)
			{
			//产品分类二级		
			if(dvn[0]["BigId"]!=System.DBNull.Value&&dvn[0]["BigId"].ToString()!="")
			{
			// Each lower level is bound only when its parent id is non-empty, because int.Parse
			// would throw on an empty string; BigId fills BaseListBox2 and MediumID fills
			// BaseListBox3 with that category's children.
			this.TwoClassBind(this.BaseListBox2,int.Parse(dvn[0]["BigId"].ToString()));
			this.BaseListBox2.SelectItemFromValue(dvn[0]["BigID"].ToString());
			}
			//产品分类三级		
			if(dvn[0]["MediumID"]!=System.DBNull.Value&&dvn[0]["MediumID"].ToString()!="")
			{
			this.TwoClassBind(this.BaseListBox3,int.Parse(dvn[0]["MediumID"].ToString()));
			this.BaseListBox3.SelectItemFromValue(dvn[0]["MediumID"].ToString());
			}
			//将FCKeditor.aspx.cs隐藏域中的值放入FCKeditor1.Value中
			FCKeditor1.Value=dvn[0]["ComanyIntro"].ToString();
			// These run after the SelectItemFromValue calls, so BaseListBox2 ends up on MediumID
			// and BaseListBox3 on SmallId.
			BaseListBox2.SelectedValue=dvn[0]["MediumID"].ToString();
			BaseListBox3.SelectedValue=dvn[0]["SmallId"].ToString();
				if(dvn[0]["SaleProduct"]!=System.DBNull.Value&&dvn[0]["SaleProduct"].ToString()!="")   //这是有问题的
				{
					// Items may be separated by an ASCII or a full-width comma, so both are split
					// on: "pipe，wire,valve" gives three pieces.
					string[] strs=dvn[0]["SaleProduct"].ToString().Split(',','，');
					if(strs.Length==0)
					{
						strs=dvn[0]["SaleProduct"].ToString().Split(',');
					}
					if(strs.Length==0)
					{
						BaseTextBox6.Text=dvn[0]["SaleProduct"].ToString();
					}
					TextBox[] textbox;
					textbox=new TextBox[]{BaseTextBox6,BaseTextBox7,BaseTextBox8,
											  BaseTextBox9,BaseTextBox10,BaseTextBox11,
											  BaseTextBox12,BaseTextBox13,BaseTextBox14,
											  BaseTextBox15,BaseTextBox16,BaseTextBox17};
					// Pieces go in order into at most twelve boxes: three pieces fill BaseTextBox6
					// to BaseTextBox8, and pieces past the twelfth are not shown. An empty piece,
					// such as the one after a trailing separator, writes an empty string.
					for(int i=0;i<strs.Length&&i<textbox.Length;i++)
					{

						textbox[i].Text=strs[i];
					}
				}
				if(dvn[0]["BuyProduct"]!=System.DBNull.Value&&dvn[0]["BuyProduct"].ToString()!="")   //这是有问题的
				{
					string[] strs=dvn[0]["BuyProduct"].ToString().Split(',','，');
					if(strs.Length==0)
					{
						strs=dvn[0]["BuyProduct"].ToString().Split(',');					
					}
					if(strs.Length==0)
					{
						BaseTextBox22.Text=dvn[0]["BuyProduct"].ToString();
					}
					TextBox[] textbox;
					textbox=new TextBox[]{BaseTextBox22,BaseTextBox23,BaseTextBox24,
											 BaseTextBox25,BaseTextBox26,BaseTextBox27,
											 BaseTextBox28,BaseTextBox29,BaseTextBox30,
											 BaseTextBox31,BaseTextBox32,BaseTextBox33};
					for(int i=0;i<strs.Length&&i<textbox.Length;i++)
					{
						textbox[i].Text=strs[i];
					}
				}
			}
			
			
			if(dvn!=null){dvn.Dispose();}
		}
		private static bool IsLocalUrl(string url)
		{
			if(url==null||url.Length==0) return false;
			string path=url.Split('?','#')[0];
			foreach(char c in path)
			{
				if(c<' '||c==':'||c=='\\') return false;
			}
			return !path.StartsWith("//");
		}
		/// <summary>
		/// Lists the categories whose ParentID equals upId, ordered by WareClassId; the old items
		/// are cleared only after the query has run.
		/// </summary>
		private void TwoClassBind(BaseListBox baselistbox,int upId)
		{
			//获取类别Sql
			string strSql="select * from HR_WareClass  where ParentID="+upId.ToString()+"order by WareClassId ";
			DataView dvn= DataSqlHelper.Instance.ExecuteDataView(strSql,"HR_WareClass");
			//清除类别菜单
			baselistbox.Items.Clear();
			baselistbox.BindList(dvn,"Name","WareClassId");
			if(dvn!=null){dvn.Dispose();}
		}
		protected void SaveButton1_Click(object sender, System.EventArgs e)
		{
			// When PromiteSql returns true for the panel values, only a message is shown and
			// nothing is written.
			if(SystemControls.SqlHelper.CommonService.Instance.PromiteSql(SystemPanel1))
			{
				RegisterMessageBox("输入信息中含有敏感字符，请重新输入！");
			}
			else
			{
				// Both rows built from the panel go to UpdateDataNoCheck at the end, so every
				// extra field must be set on dr before that call.
				DataRow dr=JalneMex.Web.Service.WebDataService.CreateNewDr(SystemPanel1);//获得修改后的值以datarow格式返回到cmnStore过程
				// BigId comes from BaseListBox1's selected item, so a selection is required or
				// SelectedItem is null. MediumId and SmallId are read from BaseTextBox19 and
				// BaseTextBox18, not from the other list boxes.
				DataRow OldDr=JalneMex.Web.Service.WebDataService.CreateOldDr(SystemPanel1);
				//绑定产品小类
				//水ID
				dr["BigId"]=BaseListBox1.SelectedItem.Value;
				//产品中类ID
				dr["MediumId"]=BaseTextBox19.Text.Trim();//设置为空
				//产品小类ID
				dr["SmallId"]=BaseTextBox18.Text.Trim();//设置为空
				TextBox[] Chk=new TextBox[12];
				int i;
				String P="";
				
				Chk[0]=BaseTextBox6;
				Chk[1]=BaseTextBox7;
				Chk[2]=BaseTextBox8;
				Chk[3]=BaseTextBox9;
				Chk[4]=BaseTextBox10;
				Chk[5]=BaseTextBox11;
				Chk[6]=BaseTextBox12;
				Chk[7]=BaseTextBox13;
				Chk[8]=BaseTextBox14;
				Chk[9]=BaseTextBox15;
				Chk[10]=BaseTextBox16;
				Chk[11]=BaseTextBox17;
				// Non-empty boxes are joined in order, each followed by a full-width comma except
				// the twelfth (index 11), and empty boxes are skipped. For example, "a" in box 0
				// and "b" in box 3 give "a，b，", while text only in the last box gives that text
				// alone.
				for (i=0;i<12;i++)
				{
					
					if(Chk[i].Text != "")
					{
						if (i!=11)
						{
							P=P+Chk[i].Text+"，";
						}
						else
						{
							P=P+Chk[i].Text;
						}
					}
				}
				dr["SaleProduct"]=P;
				//采购
				String B="";
				Chk[0]=BaseTextBox22;
				Chk[1]=BaseTextBox23;
				Chk[2]=BaseTextBox24;
				Chk[3]=BaseTextBox25;
				Chk[4]=BaseTextBox26;
				Chk[5]=BaseTextBox27;
				Chk[6]=BaseTextBox28;
				Chk[7]=BaseTextBox29;
				Chk[8]=BaseTextBox30;
				Chk[9]=BaseTextBox31;
				Chk[10]=BaseTextBox32;
				Chk[11]=BaseTextBox33;
				// BaseTextBox22 to BaseTextBox33 are joined into BuyProduct by the same rule.
				for (i=0;i<12;i++)
				{
					if(Chk[i].Text != "")
					{
						if (i!=11)
						{
							B=B+Chk[i].Text+"，";
						}
						else
						{
							B=B+Chk[i].Text;
						}
					}
				}
				dr["BuyProduct"]=B;
				//公司详细介绍
				dr["ComanyIntro"]=FCKeditor1.Value;
				//公司简介
				dr["ShortComanyIntro"]=SystemControls.SqlHelper.CommonService.Instance.GetSubString(PelviLin.PririVik_Base.FrontPage.NoHTML(FCKeditor1.Value),50);
				
				// The summary set above is the editor HTML with markup stripped by NoHTML, then
				// shortened by GetSubString to 50. The update comes before the redirect decision,
				// so the save stands on either branch.
				SystemPanel1.UpdateDataNoCheck(dr,OldDr);
				//修改完成开始进行JS跳转
				if(ContactKey(Request.QueryString.AllKeys,"ReturnPage")&&IsLocalUrl(Request.QueryString["ReturnPage"]))
				{
					// This branch runs only when ReturnPage exists and IsLocalUrl accepts it;
					// Response.Redirect ends the response, so no message is registered here.
					string Url=Request.QueryString["ReturnPage"].ToString();//创建URL链接地址
					Response.Redirect(Url);//返回到执行页面
				}
				else
				{
					RegisterMessageBox("资料更新成功！");
				}
			}
		}
	}
}
