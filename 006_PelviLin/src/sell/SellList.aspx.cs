/*
 * Lists trade posts (rows of HR_WareInfor joined to HR_CompanyInfor) for one information type
 * picked by the ClassId query value, with a category drill-down, filter controls and a promoted
 * block. On a first request Page_Load maps ClassId to ClassName, writes the base WHERE text into
 * FindCondition, then calls ClassBind, which appends category and keyword clauses to that text,
 * and only then GridDataBind with the extended condition. GridDataBind fills the grid and the
 * promoted Repeater, then calls FormatData to rewrite each grid row. Filter changes, the save
 * button and paging go through CompanyFilter, which layers the current selections on FindCondition
 * and rebinds the grid. Type, level and keyword values are kept across postbacks in
 * ViewState-backed properties.
 */
using PelviLin.PririVik_Base;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.sell
{
  /// <summary>
  /// Page code-behind. Query values ClassId, KeyWord, BigId, MediumId and SmallId drive both the
  /// SQL text and the links it builds. Links are formed as
  /// "~/Sell/{ClassId}/{BigId}/{MediumId}/{SmallId}" plus HRhtml, down to the depth in use.
  /// </summary>
  public class SellList : FrontPage
  {
    //控件申述区
    protected UserControl.Ad Ad18;
    protected UserControl.Ad Ad19;
    protected UserControl.Ad Ad20;
    protected UserControl.Ad Ad21;
    /// <summary>
    /// BaseDropDownList1 to 4 filter by province, city, days since update and post type.
    /// CompanyFilter treats the value "0" in each of them as "no filter".
    /// </summary>
    protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList1;
    protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList2;
    protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList3;
    protected JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList BaseDropDownList4;
    protected JalneMex.Web.UI.WebControls.EzTextBox.BaseTextBox BaseTextBox1;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected JalneMex.Web.UI.WebControls.EzDataGrid.EzBaseDataGrid EzBaseDataGrid1;
    protected Include.Footer Footer1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Include.Header Header1;
    protected System.Web.UI.WebControls.HyperLink HyperLink4;
    protected System.Web.UI.WebControls.HyperLink HyperLink7;
    protected System.Web.UI.WebControls.HyperLink HyperLink8;
    protected System.Web.UI.WebControls.HyperLink HyperLink9;
    protected System.Web.UI.WebControls.ImageButton ImageButton3;
    protected System.Web.UI.WebControls.ImageButton ImageButton4;
    protected System.Web.UI.WebControls.Label Label12;
    protected System.Web.UI.WebControls.Label Label13;
    protected System.Web.UI.WebControls.Label Label17;
    protected System.Web.UI.WebControls.Label Label18;
    protected System.Web.UI.WebControls.Label Label19;
    protected System.Web.UI.WebControls.Panel Panel3;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected Quatalin.SystemManage.Controls.SaveButton SaveButton1;

    /// <summary>
    /// 大类参数，自定义产品分类列表
    /// </summary>
    public int BigId
    {
      get
      {
        // Falls back to 1 when ViewState has no entry. The setter only stores ints, so the parse
        // gets a number written by this page.
        return this.ViewState["BigId"] == null ? 1 : int.Parse(this.ViewState["BigId"].ToString());
      }
      set
      {
        this.ViewState["BigId"] = value;
      }
    }
    /// <summary>
    /// 信息类型编号
    /// </summary>
    public int ClassId
    {
      get
      {
        // Falls back to 1, which Page_Load maps to the same type as ClassName's default.
        return this.ViewState["ClassId"] == null ? 1 : int.Parse(this.ViewState["ClassId"].ToString());
      }
      set
      {
        this.ViewState["ClassId"] = value;
      }
    }
    /// <summary>
    /// 信息类型名称
    /// </summary>
    public string ClassName
    {
      get
      {
        // Defaults to "供应", the name Page_Load gives ClassId 1. The value is pasted
        // unquoted-escaped into SQL literals, so it must stay one of the fixed names set in
        // Page_Load.
        return this.ViewState["ClassName"] == null ? "供应" : this.ViewState["ClassName"].ToString();
      }
      set
      {
        this.ViewState["ClassName"] = value;
      }
    }
    /// <summary>
    /// 关键字词，自定义供求搜索
    /// </summary>
    public string KeyWord
    {
      get
      {
        // Empty when no KeyWord query value has been read yet. ClassBind and FormatData refill it
        // from the query string each time they run.
        return this.ViewState["KeyWord"] == null ? "" : this.ViewState["KeyWord"].ToString();
      }
      set
      {
        this.ViewState["KeyWord"] = value;
      }
    }
    /// <summary>
    /// 中类参数，自定义产品分类列表
    /// </summary>
    public int MediumId
    {
      get
      {
        // Same default and parsing rule as BigId. ClassBind's SmallId branch reads it to rebuild
        // the middle breadcrumb.
        return this.ViewState["MediumId"] == null ? 1 : int.Parse(this.ViewState["MediumId"].ToString());
      }
      set
      {
        this.ViewState["MediumId"] = value;
      }
    }
    /// <summary>
    /// Left empty unless ClassBind finds a category level. It then holds the deepest category name
    /// followed by " - ".
    /// </summary>
    protected string SeoClass = "";

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private static string SqlSafe(string value)
    {
      // Doubles each single quote so the value stays inside a quoted SQL literal; for example
      // O'Neil becomes O''Neil. A null becomes an empty string.
      return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// The grid is filtered first, while BaseDropDownList2 still holds its old selection. The city
    /// list is then rebound to the children of the chosen province, with a "0" placeholder item
    /// first.
    /// </summary>
    protected void BaseDropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.CompanyFilter();
      this.CountryBind1(this.BaseDropDownList2, int.Parse(this.BaseDropDownList1.SelectedValue), "请选择城市");
    }
    protected void BaseDropDownList2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.CompanyFilter();
    }
    protected void BaseDropDownList3_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      this.CompanyFilter();
    }
    protected void BaseDropDownList4_SelectedIndexChanged1(object sender, System.EventArgs e)
    {
      this.CompanyFilter();
    }
    /// <summary>
    /// 检查权限
    /// </summary>
    private void CheckRight(string WareId)
    {
      // Builds the enquiry target for the ware id from the grid row. Every branch below that fires
      // ends in a redirect.
      string jumpPage = "/Enquiry/" + WareId.ToString() + this.HRhtml;
      string currentpage = this.Request.Url.ToString();
      //currentpage的查询信息去除，下条语句为.net2.0写法  
      string currentpage1 = this.Request.Url.ToString();
      // Split always returns at least one element, so arr2[0] is the URL with any query string
      // removed. The length test is therefore always true.
      string[] arr2 = currentpage1.Split('?');
      if (arr2.Length > 0)
      {
        currentpage = arr2[0];
      }
      // SellMessge picks the access level: "0" lets anyone through, "1" needs a signed-in user,
      // and "2" needs member type "2". Response.Redirect with one argument ends the request, so at
      // most one branch acts.
      if (this.SellMessge == "0")// 全体
      {
        this.Session["returnpage"] = currentpage;
        this.Response.Redirect(jumpPage);
      }
      if (this.SellMessge == "1") //登录
      {
        // Anonymous users are sent to the sign-in page. returnpage and openpage record where to
        // come back and what to open, and Right records which level was required.
        if (this.Session["FrontUserId"] == null) // 尚未登录
        {
          this.Session["returnpage"] = currentpage;
          this.Session["openpage"] = jumpPage;
          this.Session["Right"] = "1";
          this.Response.Redirect(this.signin);
        }
        else // 已经登录
        {
          this.Session["returnpage"] = currentpage;
          this.Response.Redirect(jumpPage);
        }
      }
      if (this.SellMessge == "2")//认证
      {
        // At this level an empty FrontUserId string also counts as not signed in.
        if (this.Session["FrontUserId"] == null ||
          this.Session["FrontUserId"].ToString() == "")
        // 尚未登录
        {
          this.Session["returnpage"] = currentpage;
          this.Session["openpage"] = jumpPage;
          this.Session["Right"] = "2";
          this.Response.Redirect(this.signin);
        }
        else // 已经登录
        {
          // Signed-in users whose member type isn't "2" go to the trust application page instead
          // of the enquiry.
          if (this.Session["FrontMemberType"].ToString() != "2")
          {
            this.Session["returnpage"] = currentpage;
            this.Response.Redirect("/Member/Apply_Trust.aspx");
          }
          else
          {
            this.Response.Redirect(jumpPage);
          }
        }
      }
    }
    /// <summary> 
    /// 按条件加载分类列表
    /// </summary>
    private void ClassBind()
    {
      // Starts from the top-level classes (ParentID=0). Each level parameter found in the query
      // replaces str, and the branches run Big, Medium, Small, so the deepest level present
      // decides which classes are listed. Label13 is overwritten the same way, so it ends up
      // showing the count for the deepest level.
      string str = "";
      System.Data.DataView dv = new System.Data.DataView();
      System.Data.DataView dvClass;
      str = "select  * from HR_WareClass where ParentID=0  order by ClassSort";
      // A keyword narrows FindCondition to posts whose title, key field or short content contains
      // it. It also sets Label13 to the count of matching posts in states 3 and 4, without a type
      // filter.
      if (this.ContactKey(Request.QueryString.AllKeys, "KeyWord"))
      {
        this.KeyWord = this.Request.QueryString["KeyWord"].ToString();
        string safeKey = SqlSafe(this.KeyWord);
        FindCondition = FindCondition + " and ( HR_WareInfor.WareTitle like '%" + safeKey + "%' or HR_WareInfor.WareKey like '%" + safeKey + "%' or  HR_WareInfor.ShortContent like '%" + safeKey + "%')";
        dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4)  and ( HR_WareInfor.WareTitle like '%" + safeKey + "%' or HR_WareInfor.WareKey like '%" + safeKey + "%' or  HR_WareInfor.ShortContent like '%" + safeKey + "%')", "HR_WareInfor");
        Label13.Text = dv[0]["count1"].ToString();

      }
      // With BigId the list shows that class's children. The grid is limited to the class, and
      // breadcrumb HyperLink7, Label12 and SeoClass take its name from HR_WareClass. If no row has
      // that id, dv[0] throws.
      if (this.ContactKey(Request.QueryString.AllKeys, "BigId"))
      {
        this.BigId = int.Parse(this.Request.QueryString["BigId"].ToString());
        str = "select  * from HR_WareClass where ParentID=" + this.BigId.ToString() + " order by ClassSort";
        FindCondition = FindCondition + " and HR_WareInfor.BigId=" + this.BigId.ToString();
        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + this.BigId.ToString(), "HR_WareClass");

        HyperLink7.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + this.HRhtml;
        HyperLink7.Text = dv[0]["Name"].ToString();

        Label12.Text = dv[0]["Name"].ToString();
        this.SeoClass = dv[0]["Name"].ToString() + " - ";

        dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and BigId=" + this.BigId.ToString(), "HR_WareInfor");
        Label13.Text = dv[0]["count1"].ToString();
      }
      // This branch reads this.BigId for the first breadcrumb link. That property holds the query
      // value only when BigId was also in the query (set in the branch above); otherwise it holds
      // ViewState or the default 1.
      if (this.ContactKey(Request.QueryString.AllKeys, "MediumId"))
      {
        this.MediumId = int.Parse(this.Request.QueryString["MediumId"].ToString());
        str = "select  * from HR_WareClass where ParentID=" + this.MediumId.ToString() + " order by ClassSort";
        FindCondition = FindCondition + " and HR_WareInfor.MediumId=" + this.MediumId.ToString();

        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + this.BigId.ToString(), "HR_WareClass");
        HyperLink7.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + this.HRhtml;
        HyperLink7.Text = dv[0]["Name"].ToString();

        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + this.MediumId.ToString(), "HR_WareClass");
        HyperLink8.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + this.HRhtml;
        HyperLink8.Text = dv[0]["Name"].ToString();

        Label12.Text = dv[0]["Name"].ToString();
        this.SeoClass = dv[0]["Name"].ToString() + " - ";

        dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where  State in(3,4) and  WareStyle='" + this.ClassName + "' and MediumId=" + this.MediumId.ToString(), "HR_WareInfor");
        Label13.Text = dv[0]["count1"].ToString();

      }
      // With SmallId, str selects the one class with that id, so the list shows a single entry.
      // All three breadcrumb links are filled, and the middle ones come from the BigId and
      // MediumId properties.
      if (this.ContactKey(Request.QueryString.AllKeys, "SmallId"))
      {
        int SmallId = int.Parse(this.Request.QueryString["SmallId"].ToString());
        str = "select  * from HR_WareClass where WareClassId=" + SmallId.ToString()+ " order by ClassSort";
        FindCondition = FindCondition + " and HR_WareInfor.SmallId=" + SmallId.ToString();

        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + this.BigId.ToString(), "HR_WareClass");
        HyperLink7.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + this.HRhtml;
        HyperLink7.Text = dv[0]["Name"].ToString();

        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + this.MediumId.ToString(), "HR_WareClass");
        HyperLink8.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + this.HRhtml;
        HyperLink8.Text = dv[0]["Name"].ToString();

        dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareClass where WareClassId=" + SmallId.ToString(), "HR_WareClass");
        HyperLink9.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + "/" + SmallId + this.HRhtml;
        HyperLink9.Text = dv[0]["Name"].ToString();

        Label12.Text = dv[0]["Name"].ToString();
        this.SeoClass = dv[0]["Name"].ToString() + " - ";

        dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and SmallId=" + SmallId.ToString(), "HR_WareInfor");
        Label13.Text = dv[0]["count1"].ToString();

      }
      // dvClass rows match DataList1 items one to one after DataBind, so dvClass[i] below is the
      // class behind item i.
      dvClass = DataSqlHelper.Instance.ExecuteDataView(str, "HR_WareClass");
      DataList1.DataSource = dvClass;
      DataList1.DataBind();
      int i = 0;

      for (i = 0; i < DataList1.Items.Count; i++)
      {
        string StrValue = "";
        //找到控件
        System.Web.UI.WebControls.HyperLink HyperLink1 = (System.Web.UI.WebControls.HyperLink)DataList1.Items[i].FindControl("HyperLink1");
        System.Web.UI.WebControls.HyperLink HyperLink2 = (System.Web.UI.WebControls.HyperLink)DataList1.Items[i].FindControl("HyperLink2");


        // The default count for each listed class counts live posts of the current type whose
        // BigId is that class and whose end date isn't past. The ifs below replace it, and the
        // last matching key wins; for example, a query holding both BigId and MediumId counts by
        // SmallId.
        StrValue = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and BigId=" + dvClass[i]["WareClassId"].ToString() + "  and enddate>='" + System.DateTime.Now.ToString() + "'";
        HyperLink1.NavigateUrl = "~/Sell/" + this.ClassId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
        HyperLink2.NavigateUrl = "~/Sell/" + this.ClassId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
        // With a keyword, the per-class count also requires the keyword in title, key field or
        // short content.
        if (this.ContactKey(Request.QueryString.AllKeys, "KeyWord"))
        {
          this.KeyWord = this.Request.QueryString["KeyWord"].ToString();
          string safeKey = SqlSafe(this.KeyWord);

          FindCondition = FindCondition + " and ( HR_WareInfor.WareTitle like '%" + safeKey + "%' or HR_WareInfor.WareKey like '%" + safeKey + "%' or  HR_WareInfor.ShortContent like '%" + safeKey + "%')";
          StrValue = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and BigId=" + dvClass[i]["WareClassId"].ToString() + " and ( HR_WareInfor.WareTitle like '%" + safeKey + "%' or HR_WareInfor.WareKey like '%" + safeKey + "%' or  HR_WareInfor.ShortContent like '%" + safeKey + "%')  and enddate>='" + System.DateTime.Now.ToString() + "'";

          HyperLink1.NavigateUrl = "~/Sell/" + this.ClassId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
          HyperLink2.NavigateUrl = "~/Sell/" + this.ClassId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
        }
        if (this.ContactKey(Request.QueryString.AllKeys, "BigId"))
        {
          // Under a BigId, the listed classes are middle-level, so they are counted by MediumId
          // and linked one level deeper.
          StrValue = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and MediumId=" + dvClass[i]["WareClassId"].ToString() + "  and enddate>='" + System.DateTime.Now.ToString() + "'";

          HyperLink1.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
          HyperLink2.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
        }
        if (this.ContactKey(Request.QueryString.AllKeys, "MediumId"))
        {
          // Under a MediumId, the listed classes are small classes, counted by SmallId and linked
          // with the full three-level path.
          StrValue = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and SmallId=" + dvClass[i]["WareClassId"].ToString() + "  and enddate>='" + System.DateTime.Now.ToString() + "'";

          HyperLink1.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
          HyperLink2.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
        }
        if (this.ContactKey(Request.QueryString.AllKeys, "SmallId"))
        {
          // The SmallId case uses the same count and link shape as MediumId, applied to the single
          // class selected in str.
          StrValue = "select  count(*) from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and SmallId=" + dvClass[i]["WareClassId"].ToString() + "  and enddate>='" + System.DateTime.Now.ToString() + "'";

          HyperLink1.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
          HyperLink2.NavigateUrl = "~/Sell/" + this.ClassId + "/" + this.BigId + "/" + this.MediumId + "/" + dvClass[i]["WareClassId"].ToString() + this.HRhtml;
        }

        dv = DataSqlHelper.Instance.ExecuteDataView(StrValue, "HR_WareClass");


        // The count text "(n)" replaces HyperLink2's text only when n isn't "0". A zero count
        // leaves the link text as the markup defines it.
        if (dv[0][0].ToString() != "0")
        {
          HyperLink2.Text = "(" + dv[0][0].ToString() + ")";

        }
      }
      // dv may still be the empty view created at the start when no query ran, so both are checked
      // and disposed here.
      if (dvClass != null) dvClass.Dispose();
      if (dv != null) dv.Dispose();
    }
    /// <summary> 
    /// 企业筛选
    /// </summary>
    private void CompanyFilter()
    {
      // Starts from FindCondition, so whatever Page_Load and ClassBind put there stays in force,
      // and each non-"0" selection adds one AND clause. The result goes straight to GridDataBind.
      string StrValue;
      string sql = this.FindCondition;
      // The type filter matches WareType by substring and repeats the WareStyle test for the
      // current ClassName.
      if (this.BaseDropDownList4.SelectedItem.Value != "0")
      {
        string value5;
        value5 = SqlSafe(BaseDropDownList4.SelectedItem.Value);
        StrValue = sql + " and HR_WareInfor.WareType like '%" + value5 + "%' and HR_WareInfor.WareStyle='" + this.ClassName + "'";
        sql = StrValue;
      }
      // Province and city values are parsed to int before being concatenated, so a non-numeric
      // value throws FormatException instead of reaching the SQL.
      if (this.BaseDropDownList1.SelectedItem.Value != "0")
      {
        sql = sql + " and HR_CompanyInfor.ProvinceID=" + int.Parse(BaseDropDownList1.SelectedItem.Value).ToString();
      }
      if (this.BaseDropDownList2.SelectedItem.Value != "0")
      {
        sql = sql + " and HR_CompanyInfor.CityID=" + int.Parse(BaseDropDownList2.SelectedItem.Value).ToString();
      }
      // Keeps posts updated within the chosen number of days. The value is compared as a quoted
      // literal against datediff's day count; for example "7" keeps posts updated at most 7 days
      // ago.
      if (this.BaseDropDownList3.SelectedItem.Value != "0")
      {
        sql = sql + " and datediff(day,HR_WareInfor.UpdateDate,getdate())<='" + SqlSafe(BaseDropDownList3.SelectedItem.Value.ToString()) + "'";
      }
      // The free-text box searches title and short content only. The KeyWord query path in
      // ClassBind also searches WareKey.
      if (this.BaseTextBox1.Text.Trim() != "")
      {
        string keyWords = SqlSafe(BaseTextBox1.Text);
        StrValue = sql + " and (HR_WareInfor.WareTitle like '%" + keyWords + "%' or HR_WareInfor.ShortContent like '%" + keyWords + "%')";

        sql = StrValue;
      }
      this.GridDataBind(sql);
    }
    /// <summary>
    ///产品对比
    /// </summary>
    private void Compare()
    {
      // Collects the ware id in Label11 from each checked grid row and joins them with commas. For
      // example, ids 12 and 40 give "12,40" and a redirect to Compare.aspx?WareIdS=12,40. When
      // nothing is checked, dd stays empty and the page does not redirect.
      int i = 0;
      System.Collections.ArrayList alist = new System.Collections.ArrayList();
      if (alist == null)
      {
        alist = new System.Collections.ArrayList();
      }
      for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
      {
        System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)EzBaseDataGrid1.Items[i].FindControl("CheckBox1");
        if (CheckBox1.Checked == true)
        {
          System.Web.UI.WebControls.Label Label11 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label11");
          alist.Add(Label11.Text.ToString());
        }
      }
      string dd = "";
      for (int j = 0; j < alist.Count; j++)
      {

        if (j == 0)
        {
          dd = alist[j].ToString();
        }
        else
        {
          dd = dd + "," + alist[j].ToString();
        }
      }
      if (dd != "")
      {

        this.Response.Redirect("~/Sell/Compare.aspx?WareIdS=" + dd);
      }

    }
    /// <summary>
    /// 国家类绑定
    /// </summary>
    private void CountryBind1(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown, int upId, string first)
    {

      // Binds the areas whose ParentID is upId, showing Name and using Id as the value. The
      // leading item carries the value "0", which CompanyFilter reads as no filter; upId 1 is used
      // for the province list.
      System.Data.DataView dv = new System.Data.DataView();
      dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_AreaInfor where ParentID=" + upId.ToString(), "HR_AreaInfor");
      dropDown.BindList(dv, "Name", "Id", new System.Web.UI.WebControls.ListItem(first, "0"));
      if (dv != null) dv.Dispose();
    }
    /// <summary>
    /// ItemIndex is the row's position in the current page of EzBaseDataGrid1.Items, so it indexes
    /// the same row the command came from.
    /// </summary>
    protected void EzBaseDataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
      int rowIndex = e.Item.ItemIndex; //行号

      // "Ask" passes the row's ware id to CheckRight, which redirects according to the access
      // level.
      if (e.CommandName == "Ask")
      {
        System.Web.UI.WebControls.Label Label11 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[rowIndex].FindControl("Label11");
        this.CheckRight(Label11.Text.ToString());
      }
      // "Tel" sends the user to the contact page named by the row's Label21 text.
      if (e.CommandName == "Tel")
      {
        System.Web.UI.WebControls.Label Label21 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[rowIndex].FindControl("Label21");
        System.Web.UI.WebControls.Label Label14 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[rowIndex].FindControl("Label14");
        this.Response.Redirect("~/Contact/" + Label21.Text.Trim() + this.HRhtml);
      }
    }
    /// <summary>
    /// CompanyFilter rebinds the grid first, then ClassBind refills the category list and
    /// breadcrumbs. Clauses that ClassBind appends to FindCondition here come after the filter has
    /// already read it.
    /// </summary>
    protected void EzBaseDataGrid1_PageNavigate(object sender, System.EventArgs e)
    {
      this.CompanyFilter();
      this.ClassBind();
    }
    /// <summary>
    /// 格式化信息格式
    /// </summary>
    private void FormatData()
    {
      // Post-processes every bound grid row, so it must run after EzBaseDataGrid1.DataBind. Each
      // row is looked up by control id, and each row also runs one SQL query for the member years.
      int i = 0;
      JalneMex.Service.JudgeFunction tt = new JalneMex.Service.JudgeFunction();
      for (i = 0; i < this.EzBaseDataGrid1.Items.Count; i++)
      {
        //文字处理
        System.Web.UI.WebControls.Label Label4 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label4");
        // The short content is stripped of HTML via NoHTML and then cut to 30 by GetSubString.
        // Title text is cut to 20 below.
        Label4.Text = SystemControls.SqlHelper.CommonService.Instance.GetSubString(PririVik_Base.FrontPage.NoHTML(Label4.Text),30);

        string wareKey = Label4.Text.ToString();
        System.Web.UI.WebControls.Label Label24 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label24");
        System.Web.UI.WebControls.Label Label25 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label25");
        System.Web.UI.WebControls.Label Label20 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label20");
        System.Web.UI.WebControls.HyperLink HyperLink1 = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink1");

        //生成信息标题
        HyperLink1.Text = SystemControls.SqlHelper.CommonService.Instance.GetSubString(HyperLink1.Text, 20);
        // The keyword is HTML-encoded before ReplaceColor gets it, so it is matched against
        // already-rendered text.
        if (this.ContactKey(Request.QueryString.AllKeys, "KeyWord"))
        {
          this.KeyWord = this.Request.QueryString["KeyWord"].ToString();
          if (this.KeyWord != "")
          {
            string encodedKey = this.Server.HtmlEncode(this.KeyWord);
            Label4.Text = this.ReplaceColor(Label4.Text, encodedKey);
            HyperLink1.Text = this.ReplaceColor(HyperLink1.Text, encodedKey);
          }
        }
        System.Web.UI.WebControls.Label Label7 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label7");
        // A real price gets a "/" appended so the unit can follow. An empty price or "价格面议" hides
        // Label20 instead.
        if (Label7.Text.ToString() != "价格面议" && Label7.Text.ToString()!="")
        {
          Label7.Text = Label7.Text + "/";
        }
        else
        {
          Label20.Visible = false;
        }

        System.Web.UI.WebControls.Label Label2 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label2");
        System.Web.UI.WebControls.Label Label1 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label1");
        System.Web.UI.WebControls.Label Label21 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label21");
        System.Web.UI.WebControls.Label Label15 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label15");
        System.Web.UI.WebControls.Label Label9 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label9");
        System.Web.UI.WebControls.HyperLink HyperLink3 = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink3");
        //首先采购咨询点击链接地址
        if (Label9.Text.Trim() != "")
        {

          HyperLink3.NavigateUrl = "http://wpa.qq.com/msgrd?V=1&Uin=" + Label9.Text.ToString() + "&Site=" + this.SiteName2 + "&Menu=yes";
          HyperLink3.ImageUrl = "http://wpa.qq.com/pa?p=1:" + Label9.Text.ToString() + ":8' alt='点击交流'>";
        }
        else
        {
          HyperLink3.Text = "在线留言";
          if (this.TwoConfirm == "1")//二级域名
          {
            HyperLink3.NavigateUrl = "http://" + Label21.Text.ToString() + this.TwoBack + "/Guestbook/" + Label21.Text.ToString() + this.HRhtml;
          }
          else
          {
            HyperLink3.NavigateUrl = "~/Guestbook/" + Label21.Text.ToString() + this.HRhtml;
          }
        }

        System.Web.UI.WebControls.Label Label11 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label11");
        // The title links to the SellDetail page by default. Some type branches below replace this
        // with BuyDetail.
        HyperLink1.NavigateUrl = "~/SellDetail/" + Label11.Text.Trim() + this.HRhtml;
        //图示处理
        if (Label2.Text.Trim() != "")
        {
          Label1.Text = "<a href='/SellDetail/" + Label11.Text.Trim() +this.HRhtml+ "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label2.Text.Trim() + "' ></a>";
        }
        else
        {
          Label1.Text = "<a href='/SellDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 border=0></a>";
        }

        // The badge in Label24 follows ClassName. For "加工", "代理" and "服务", Label25 tells the
        // offering side from the seeking side. Seeking rows switch both the title link and the
        // image link to BuyDetail.
        if (this.ClassName == "供应")
        {

          Label24.Text = "【供应】";
        }
        if (this.ClassName == "求购")
        {

          Label24.Text = "【求购】";
        }
        if (this.ClassName == "合作")
        {
          Label24.Text = "【合作】";
        }
        if (this.ClassName == "加工")
        {
          if (Label25.Text == "提供加工")
          {
            Label24.Text = "【提供】";
          }
          else
          {
            Label24.Text = "【寻求】";
            HyperLink1.NavigateUrl = "~/BuyDetail/" + Label11.Text.Trim() + this.HRhtml;
            //图示处理
            if (Label2.Text.Trim() != "")
            {
              Label1.Text = "<a href='/BuyDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label2.Text.Trim() + "' ></a>";
            }
            else
            {
              Label1.Text = "<a href='/BuyDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 border=0></a>";
            }

          }
        }
        if (this.ClassName == "代理")
        {

          if (Label25.Text == "诚招代理加盟")
          {
            Label24.Text = "【诚招】";
          }
          else
          {
            Label24.Text = "【愿做】";
            HyperLink1.NavigateUrl = "~/BuyDetail/" + Label11.Text.Trim() + this.HRhtml;
            //图示处理
            if (Label2.Text.Trim() != "")
            {
              Label1.Text = "<a href='/BuyDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label2.Text.Trim() + "'></a>";
            }
            else
            {
              Label1.Text = "<a href='/BuyDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 border=0></a>";
            }

          }
        }
        if (this.ClassName == "服务")
        {
          if (Label25.Text == "提供服务")
          {
            Label24.Text = "【提供】";
          }
          else
          {
            Label24.Text = "【寻求】";
            HyperLink1.NavigateUrl = "~/BuyDetail/" + Label11.Text.Trim() + this.HRhtml;

            //图示处理
            if (Label2.Text.Trim() != "")
            {
              Label1.Text = "<a href='/BuyDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Label2.Text.Trim() + "''></a>";
            }
            else
            {
              Label1.Text = "<a href='/BuyDetail/" + Label11.Text.Trim() + this.HRhtml + "' target='_blank'><image src='/images/nopic3.gif' width=100 height=100 border=0></a>";
            }

          }
        }

        //公司信息
        System.Web.UI.WebControls.HyperLink HyperLink2 = (System.Web.UI.WebControls.HyperLink)EzBaseDataGrid1.Items[i].FindControl("HyperLink2");
        System.Web.UI.WebControls.Label Label14 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label14");
        // The company link goes to the poster's subdomain when TwoConfirm is "1". Otherwise it
        // goes to a site-relative page named by Label21.
        if (this.TwoConfirm == "1")//二级域名
        {
          HyperLink2.NavigateUrl = "http://" + Label21.Text.ToString() + this.TwoBack;
        }
        else
        {
          HyperLink2.NavigateUrl = "~/" + Label21.Text.ToString() + this.HRhtml;
        }

        System.Web.UI.WebControls.Label Label16 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label16");
        System.Web.UI.WebControls.Label Label6 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label6");
        System.Web.UI.WebControls.Label Label26 = (System.Web.UI.WebControls.Label)EzBaseDataGrid1.Items[i].FindControl("Label26");
        System.Data.DataView dv = new System.Data.DataView();

        // datediff(year) counts calendar-year boundaries crossed, and 1 is added. A start date two
        // calendar years back gives 3, shown as "第3年". Label15 must hold a numeric user id, and a
        // user with no HR_CompanyUser row makes dv[0] throw.
        dv = DataSqlHelper.Instance.ExecuteDataView("select datediff(year,HR_CompanyUser.BeginDate,getdate())+1 as years from HR_CompanyUser where UserId=" + Label15.Text.ToString(), "HR_CompanyUser");
        Label26.Text = "第" + dv[0]["years"].ToString() + "年";


        System.Web.UI.WebControls.Panel Panel2 = (System.Web.UI.WebControls.Panel)EzBaseDataGrid1.Items[i].FindControl("Panel2");
        // Member type "2" shows HighMember followed by "会员". Any other value shows "普通会员" and
        // switches Panel2 to the icon_normal style.
        if (Label16.Text.ToString() == "2")
        {
          Label6.Text = this.HighMember + "会员";

        }
        else
        {
          Label6.Text = "普通会员";
          Panel2.CssClass = "icon_normal";
        }
      }
    }
    /// <summary>
    /// 数据绑定
    /// </summary>
    private void GridDataBind(string condition)
    {
      // The condition passed in must start with "where" and include the join between the two
      // tables. FindCondition, as Page_Load builds it, does both, because the FROM clause is a
      // plain comma join.
      string sql = "";
      string TopType = "";
      //置顶等级
      string downType = " order by   MemberType desc,HR_WareInfor.Updatedate  desc";
      // The promoted level follows the deepest category key in the query, because later ifs
      // overwrite earlier ones. Big gives "1", Medium "2" and Small "3". With no category key, no
      // promoted query runs.
      if (this.ContactKey(Request.QueryString.AllKeys, "BigId"))
      {
        TopType = "1";
      }
      if (this.ContactKey(Request.QueryString.AllKeys, "MediumId"))
      {
        TopType = "2";
      }
      if (this.ContactKey(Request.QueryString.AllKeys, "SmallId"))
      {
        TopType = "3";
      }
      //主要信息
      sql = "select HR_WareInfor.ImageName1,HR_WareInfor.IsTop,HR_WareInfor.KeyPriceLevel,HR_WareInfor.WareTitle,HR_WareInfor.UpdateDate,HR_WareInfor.ShortContent,HR_WareInfor.Price,HR_WareInfor.Units,HR_WareInfor.SmallOrderNum,HR_WareInfor.WareId,HR_WareInfor.UserId,HR_WareInfor.WareType,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName,(select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,(select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as TrustLevel,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as UserName,(select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType, (select qq from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as qq,(select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName, (select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName from HR_WareInfor,HR_CompanyInfor " + condition + downType;
      System.Data.DataView dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");
      this.EzBaseDataGrid1.DataSource = dv;
      this.EzBaseDataGrid1.DataBind();
      //焦点信息
      if (TopType != "")
      {
        // Promoted rows use the same filter, plus IsTop non-zero and KeyPriceLevel equal to the
        // current level, and are sorted by KeyPrice, highest first.
        sql = "select HR_WareInfor.ImageName1,HR_WareInfor.IsTop,HR_WareInfor.KeyPriceLevel,HR_WareInfor.WareTitle,HR_WareInfor.UpdateDate,HR_WareInfor.ShortContent,HR_WareInfor.Price,HR_WareInfor.Units,HR_WareInfor.SmallOrderNum,HR_WareInfor.WareId,HR_WareInfor.UserId,HR_WareInfor.WareType,(select CompanyName from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as CompanyName,(select Template from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as Template,(select TrustLevel from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as TrustLevel,(select UserName from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as UserName,(select MemberType from HR_CompanyUser where HR_CompanyUser.UserId=HR_WareInfor.UserId) as MemberType, (select qq from HR_CompanyInfor where HR_CompanyInfor.UserId=HR_WareInfor.UserId) as qq,(select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.CityID) as CityName, (select name from HR_AreaInfor where  HR_AreaInfor.Id=HR_CompanyInfor.ProvinceID) as ProvinceName from HR_WareInfor,HR_CompanyInfor "
        + condition + " and HR_WareInfor.IsTop!=0  and HR_WareInfor.KeyPriceLevel=" + TopType + " order by HR_WareInfor.KeyPrice desc";
        dv = DataSqlHelper.Instance.ExecuteDataView(sql, "HR_WareInfor");
        // Panel3 is made visible only when promoted rows exist. It is never hidden here, so its
        // visibility otherwise stays as the markup or an earlier bind left it.
        if (dv.Count > 0)
        {
          this.Panel3.Visible = true;
          Repeater1.DataSource = dv;
          Repeater1.DataBind();
          int i = 0;
          JalneMex.Service.JudgeFunction tt = new JalneMex.Service.JudgeFunction();
          for (i = 0; i < this.Repeater1.Items.Count; i++)
          {
            System.Web.UI.WebControls.Literal Literal1 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal1");
            System.Web.UI.WebControls.Literal Literal2 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal2");
            System.Web.UI.WebControls.Literal Literal6 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal6");
            System.Web.UI.WebControls.Literal Literal4 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal4");
            System.Web.UI.WebControls.Literal Literal7 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal7");
            System.Web.UI.WebControls.HyperLink HyperLink5 = (System.Web.UI.WebControls.HyperLink)Repeater1.Items[i].FindControl("HyperLink5");
            System.Web.UI.WebControls.HyperLink HyperLink6 = (System.Web.UI.WebControls.HyperLink)Repeater1.Items[i].FindControl("HyperLink6");
            System.Web.UI.WebControls.Literal Literal5 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal5");
            System.Web.UI.WebControls.HyperLink HyperLink10 = (System.Web.UI.WebControls.HyperLink)Repeater1.Items[i].FindControl("HyperLink10");
            System.Web.UI.WebControls.Literal Literal8 = (System.Web.UI.WebControls.Literal)Repeater1.Items[i].FindControl("Literal8");
            // Literal6 values "1" to "6" pick the matching rank image. Any other value leaves
            // Literal1 as bound.
            switch (Literal6.Text.ToString())
            {
              case "1":
                Literal1.Text = "<img src='/skin/default/images/top01.gif' width='32' height='42' />";
                break;

              case "2":
                Literal1.Text = "<img src='/skin/default/images/top02.gif' width='32' height='42' />";
                break;

              case "3":
                Literal1.Text = "<img src='/skin/default/images/top03.gif' width='32' height='42' />";
                break;
              case "4":
                Literal1.Text = "<img src='/skin/default/images/top04.gif' width='32' height='42' />";
                break;

              case "5":
                Literal1.Text = "<img src='/skin/default/images/top05.gif' width='32' height='42' />";
                break;

              case "6":
                Literal1.Text = "<img src='/skin/default/images/top06.gif' width='32' height='42' />";
                break;


            }
            // A non-empty Literal2 means the post has an image, named in Literal4 and shown in a
            // 100 by 60 box. Otherwise a fixed promotion image is used.
            if (Literal2.Text.Trim() != "")
            {
              Literal2.Text = "<a href='/SellDetail/" + Literal7.Text.Trim() +HRhtml+"' target='_blank'><image border=0 src='/UploadFiles/WareCut/" + Literal4.Text.Trim() + "' onload='javascript:DrawImage(this,100,60);' ></a>";
            }
            else
            {
              Literal2.Text = "<a href='/SellDetail/" + Literal7.Text.Trim()+HRhtml +"' target='_blank'><image src='/skin/default/images/jingjia.gif' width=100 height=60 border=0></a>";
            }
            // The chat or guestbook link follows the same rules as Label9 in FormatData, using
            // Literal5 and Literal8.
            if (Literal5.Text.Trim() != "")
            {
              HyperLink10.NavigateUrl = "http://wpa.qq.com/msgrd?V=1&Uin=" + Literal5.Text.ToString()+ "&Site=" + this.SiteName2 + "&Menu=yes";
              HyperLink10.ImageUrl = "http://wpa.qq.com/pa?p=1:" + Literal5.Text.ToString() + ":8' alt='点击交流'>";

            }
            else
            {
              HyperLink10.Text = "在线留言";
              if (this.TwoConfirm == "1")//二级域名
              {
                HyperLink10.NavigateUrl = "http://" + Literal8.Text.ToString() + this.TwoBack + "/Guestbook/" + Literal8.Text.ToString() + this.HRhtml;
              }
              else
              {
                HyperLink10.NavigateUrl = "~/Guestbook/" + Literal8.Text.ToString() + this.HRhtml;
              }
            }

            HyperLink5.NavigateUrl = "~/SellDetail/" + Literal7.Text.Trim() + HRhtml;
            if (this.TwoConfirm == "1")//二级域名
            {
              HyperLink6.NavigateUrl = "http://" + Literal8.Text.ToString() + this.TwoBack;

            }
            else
            {
              HyperLink6.NavigateUrl = "~/" + Literal8.Text.ToString() + this.HRhtml;
            }
          }
        }
      }

      if (dv != null) dv.Dispose();
      // FormatData runs after both binds but rewrites only grid rows. Repeater rows are finished
      // in the loop above.
      this.FormatData();
    }
    protected void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      this.Compare();
    }
    protected void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      this.Compare();
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {

      //处理查询条件,如果没有查询条件则加载供求主页
      if (Request.QueryString.Count == 0)
      {
        Context.Server.Transfer("Sell.aspx");
      }
      else
      {
        // Everything here runs only on the first request. Postbacks rely on ViewState and the
        // event handlers, which call CompanyFilter or ClassBind themselves.
        if (!this.Page.IsPostBack)
        {
          System.Web.UI.WebControls.DropDownList DropDownList1 = (System.Web.UI.WebControls.DropDownList)Header1.FindControl("DropDownList1");
          if (this.ContactKey(Request.QueryString.AllKeys, "ClassId"))//处理信息类型
          {
            this.ClassId = int.Parse(this.Request.QueryString["ClassId"].ToString());
            // Each type sets ClassName, the header search selection and script, the type link and
            // an SEO code. Types 4 to 6 also show and bind the post-type filter. Type 2 sets only
            // the name and SEO code. A ClassId outside 1 to 6 keeps ClassName as it was, "供应" on a
            // fresh page.
            switch (this.ClassId)
            {
              case 1:
                this.ClassName = "供应";
                DropDownList1.SelectedValue = "Sell";
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Sell);</script>");
                this.HyperLink4.NavigateUrl = "/Sell/1" + this.HRhtml;
                this.SeoQuery("2");
                break;
              case 2:
                this.ClassName = "求购";

                this.SeoQuery("3");
                break;
              case 3:
                this.ClassName = "合作";
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Cooperation);</script>");
                DropDownList1.SelectedValue = "Cooperation";
                this.HyperLink4.NavigateUrl = "/Sell/3" + this.HRhtml;
                this.SeoQuery("6");
                break;
              case 4:
                this.ClassName = "加工";
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Processing);</script>");
                DropDownList1.SelectedValue = "Processing";
                this.HyperLink4.NavigateUrl = "/Sell/4" + this.HRhtml;
                this.BaseDropDownList4.Visible = true;
                this.WareTypeBind(this.BaseDropDownList4, 4, "请选择类型");
                this.SeoQuery("5");
                break;
              case 5:
                this.ClassName = "代理";
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Proxy);</script>");
                DropDownList1.SelectedValue = "Proxy";
                this.HyperLink4.NavigateUrl = "/Sell/5" + this.HRhtml;
                this.BaseDropDownList4.Visible = true;
                this.WareTypeBind(this.BaseDropDownList4, 5, "请选择类型");
                this.SeoQuery("4");
                break;
              case 6:
                this.ClassName = "服务";
                this.ClientScript.RegisterStartupScript(this.GetType(), "qjp", "<script>Change(Service);</script>");
                DropDownList1.SelectedValue = "Service";
                this.HyperLink4.NavigateUrl = "/Sell/6" + this.HRhtml;
                this.BaseDropDownList4.Visible = true;
                this.WareTypeBind(this.BaseDropDownList4, 6, "请选择类型");
                this.SeoQuery("7");
                break;
            }
            // For "求购" none of the query, count or list binding below happens.
            if (this.ClassName != "求购")
            {
              //查询
              System.Data.DataView dv;

              // This is the base condition that every later filter extends: posts in states 3 or
              // 4, joined to their company, of this type, and not yet past their end date.
              FindCondition = "where HR_WareInfor.State in(3,4) and  HR_CompanyInfor.userId=HR_WareInfor.UserId and HR_WareInfor.WareStyle='" + this.ClassName + "'  and enddate>='" + System.DateTime.Now.ToString() + "'";
              dv = DataSqlHelper.Instance.ExecuteDataView("select count(*) as count1 from HR_WareInfor where State in(3,4) and  WareStyle='" + this.ClassName + "' and enddate>='" + System.DateTime.Now.ToString() + "'", "HR_WareInfor");
              this.Label13.Text = dv[0]["count1"].ToString();
              // ClassBind must run before GridDataBind. It appends the keyword and category
              // clauses to FindCondition, so the grid built next is narrowed by them. It also
              // replaces the Label13 total set just above when a keyword or level is present.
              this.ClassBind();
              this.GridDataBind(FindCondition);
              // The province list is bound from areas under parent 1. The city list stays unbound
              // until a province is picked.
              this.CountryBind1(this.BaseDropDownList1, 1, "请选择省份");
              this.Label17.Text = this.ClassName;
              this.Label18.Text = this.ClassName;
              this.Label19.Text = this.ClassName;
              if (dv != null) dv.Dispose();
            }
          }
        }

      }
    }
    /// <summary>
    /// Re-applies all filter controls, including the free-text box, and rebinds the grid.
    /// </summary>
    protected void SaveButton1_Click(object sender, System.EventArgs e)
    {
      this.CompanyFilter();
    }
    /// <summary>
    /// Binds the HR_WareStyle rows with the given id, using the WareStyle column as both text and
    /// value. CompanyFilter therefore matches WareType against that text, with "0" from the first
    /// item meaning no type filter.
    /// </summary>
    private void WareTypeBind(JalneMex.Web.UI.WebControls.EzDropDownList.BaseDropDownList dropDown, int upId, string first)
    {
      System.Data.DataView dv = new System.Data.DataView();
      dv = DataSqlHelper.Instance.ExecuteDataView("select * from HR_WareStyle where WareStyleId=" + upId.ToString(), "HR_WareStyle");
      dropDown.BindList(dv, "WareStyle", "WareStyle", new System.Web.UI.WebControls.ListItem(first, "0"));
      if (dv != null) dv.Dispose();
    }
  }
}
