/*
 * A shared page base that derives from the library BasePage, turns on IsRefuseRightKey for every
 * page built on it, keeps a search condition in view state so it survives postbacks, and supplies
 * empty virtual handlers for add, find, save, back and grid events that derived pages override as
 * needed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using JalneMex.Web.UI.EzPage;
using JalneMex.Web.UI.WebControls;
using JalneMex.Web.UI;
using JalneMex.Service;

public class BasePage : JalneMex.Web.UI.EzPage.BasePage
{
    public BasePage()
    {
        IsRefuseRightKey = true;
    }

    /// <summary>
    /// Stored in ViewState, so the value round-trips with the page across postbacks but starts
    /// empty on a fresh request; reads go through MyConvert.Instance.ToString rather than a direct
    /// cast.
    /// </summary>
    public string FindCondition {
        get { return MyConvert.Instance.ToString(ViewState["FindCondition"]); }
        set { ViewState["FindCondition"] = value; }
    }

    protected virtual void AddDataEvent(object sender, EventArgs e) { }

    protected virtual void BackButton_Click(object sender, EventArgs e) { }

    protected virtual void BasePage_WebStateChanged(object sender) { }

    public virtual void DataBind(string condition) { }

    protected virtual void FindDataEvent(object sender, EventArgs e) { }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
    }

    protected override void OnPreRender(System.EventArgs e)
    {
        base.OnPreRender(e);
    }

    protected virtual void RichDataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) { }

    protected virtual void RichDataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) { }

    protected virtual void RichDataGrid1_PageNavigate(object sender, EventArgs e) { }

    protected virtual void RichDataGrid1_SelectedIndexChanged(object sender, EventArgs e) { }

    protected virtual void SaveButton_Click(object sender, EventArgs e) { }
}
