/*
 * Extends the ASP.NET DataGrid with its own pager row, a go-to-page box and configurable command
 * columns. DataBind first clamps CurrentPageIndex to the last page the bound DataView can fill.
 * OnItemCreated then replaces each pager row's cell with first, previous, next and last links, a
 * page-number box and a Go button. The handlers for these change CurrentPageIndex and raise
 * PageNavigate, leaving rebinding to subscribers. CreateButtons turns ButtonItems into edit or
 * button columns through EzDataGridService, and OnPreRender registers a delete-confirmation
 * script; table name, primary keys and a DataTable live in ViewState.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Common;
using JalneMex.Service;
using System.Security.Cryptography;
using System.Security;
using System.Security.Policy;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
    [PersistChildren(false)]
    [ToolboxData("<{0}:EzBaseDataGrid runat=server></{0}:EzBaseDataGrid>")]
    public class EzBaseDataGrid : System.Web.UI.WebControls.DataGrid, IDataWindow, IMyControl
    {
        /// <summary>
        /// Raised after a pager link or a Go button has set CurrentPageIndex; the grid does not
        /// rebind here, so a handler has to call DataBind to show the new page.
        /// </summary>
        public event PageNavigateHandler PageNavigate;
        /// <summary>
        /// Two go-to-page boxes alternate between pager rows; tb pairs with the button whose ID is
        /// Go and tb1 with Go1, and button_Click reads the box that matches the clicked button.
        /// </summary>
        TextBox tb = new TextBox();
        TextBox tb1 = new TextBox();
        /// <summary>
        /// Flips each time a pager row with more than one page is built: false picks tb and becomes
        /// true, and true picks tb1 and becomes false.
        /// </summary>
        bool flag = false;
        JalneMex.Common.MyConvert convert=new JalneMex.Common.MyConvert();

        /// <summary>
        /// 指定特殊按钮列
        /// </summary>
        [Description("指定特殊按钮列"),
        MergableProperty(false), PersistenceMode(PersistenceMode.InnerDefaultProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Editor(typeof(System.ComponentModel.Design.CollectionEditor),typeof(System.Drawing.Design.UITypeEditor))]                       
        public CommandItemCollection ButtonItems
        {
            get
            {
                // The collection is held in a field, not in ViewState, so its entries have to be
                // supplied again on each request, from markup or code.
                return buttonItems;
            }
        }


        /// <summary>
        /// 图片路径
        /// </summary>
        [Bindable(true), Browsable(true), Description("图片路径")]
        public string ImageDirectory
        {
            get
            {
                // An unset value gives an empty string, so image paths then consist of CommandText
                // alone.
                if (ViewState["ImageDirectory"] != null)
                    return ViewState["ImageDirectory"].ToString();
                else
                    return "";
            }
            set
            {
                ViewState["ImageDirectory"] = value;
            }
        }


        /// <summary>
        /// 删除提示文本
        /// </summary>
        [Description("删除提示文本")]
        [Bindable(true), Browsable(true)]
        public string DeleteCheckText
        {
            get
            {
                // Falls back to a built-in confirmation text when nothing was set; OnPreRender
                // hands this text to the delete script.
                if (ViewState["DeleteCheckText"] == null)
                    return "确认删除当前选择列？";
                else
                    return ViewState["DeleteCheckText"].ToString();
            }
            set
            {
                ViewState["DeleteCheckText"] = value;
            }
        }
        #region 私有成员

        private CommandItemCollection buttonItems = new CommandItemCollection();

        /// <summary>
        /// Builds the command columns and the delete-confirmation script; one instance serves the
        /// grid for its lifetime.
        /// </summary>
        private EzDataGridService dataGridService = new EzDataGridService();
        #endregion
        #region 重载方法
        /// <summary>
        /// A null DataSource returns before base.DataBind, so the rows from the previous binding
        /// stay. Any other DataSource must be a DataView, or the cast throws InvalidCastException.
        /// </summary>
        public override void DataBind()
        {
            if (DataSource == null) return;
            DataView dv = (DataView)DataSource;
            int i = 0;
            int j = 0; int k = 0;
            // The count comes from dv.Count, the rows left after the view's filter.
            // With PageSize 20: 45 rows give j=2, k=5, last index 2; 40 rows give
            // j=2, k=0, last index 1.
            j = dv.Count / PageSize;
            k = dv.Count - j * PageSize;
            if (k > 0)
            {
                i = j;
            }
            if (k == 0)
            {
                i = j - 1;
            }
            // Without this step an empty view would give j-1 = -1.
            if (dv.Count == 0)
            {
                i = 0;
            }
            // Pulling the index back after the data has shrunk keeps base.DataBind from rejecting
            // an index past the last page. For example, index 4 with 45 rows at PageSize 20
            // becomes 2.
            if (CurrentPageIndex > i)
                CurrentPageIndex = i;

            base.DataBind();
        }
        protected override void OnItemCreated(DataGridItemEventArgs e)
        {
            base.OnItemCreated(e);
            // Only the pager row is rebuilt; its single cell is emptied so the grid's own page
            // links give way to the controls added below.
            if (e.Item.ItemType == ListItemType.Pager)
            {
                TableCell tc = (TableCell)e.Item.Controls[0];
                tc.Controls.Clear();
                // With one page or none, the cell stays empty and no links, box or button are
                // created.
                if (PageCount>1)
                {
                    int i = 0;
                    // anchors and anchorsID are parallel arrays, and the ID set on each link is
                    // the value linkButton_Click switches on.
                    string[] anchors = {"首&nbsp;&nbsp;页","上一页","下一页","末&nbsp;&nbsp;页"};
                    string[] anchorsID = {"begin","up","next","end"};
                    tc.Height = Unit.Pixel(20);
                    Label l = new Label();
                    l.Text = "&nbsp;&nbsp;";
                    tc.Controls.Add(l);
                    Label lbl = new Label();
                    // Shows CurrentPageIndex plus one, so index 0 reads as page 1 of PageCount.
                    lbl.Text = "总共&nbsp;<font color=red>" + PageCount.ToString() + "</font>&nbsp;页";
                    lbl.Text += "&nbsp;当前是第&nbsp;<font color=red>" + (CurrentPageIndex + 1).ToString() + "</font>&nbsp;页&nbsp;&nbsp;";
                    tc.Controls.Add(lbl);
                   
                    for (i = 0; i < anchors.Length; i++)
                    {
                        Label lb1 = new Label();
                        lb1.Text = "[";
                        tc.Controls.Add(lb1);
                        LinkButton lkbtn = new LinkButton();
                        lkbtn.Text = anchors[i];
                        lkbtn.ID = anchorsID[i];
                        // The Click handler is attached here, each time the pager row is created.
                        lkbtn.Click +=new EventHandler(linkButton_Click);
                        tc.Controls.Add(lkbtn);

                        // On the last page next and end are disabled, and on the first page begin
                        // and up; with two pages, each page disables one pair.
                        if (CurrentPageIndex == PageCount-1)
                        {
                            if ((anchorsID[i] == "next")||(anchorsID[i]=="end"))
                            {
                                lkbtn.Enabled = false;
                            }
                        }
                        if (CurrentPageIndex == 0)
                        {
                            if ((anchorsID[i] == "begin")||(anchorsID[i]=="up"))
                            {
                                lkbtn.Enabled=false;
                            }
                        }
                        if(PageCount==0)
                        {
                            lkbtn.Enabled = false;
                        }
                        Label lblll = new Label();
                        lblll.Text = "]";
                        tc.Controls.Add(lblll);
                        if (i<anchors.Length-1)
                        {
                            Label lblll1 = new Label();
                            lblll1.Text = "&nbsp;&nbsp;";
                            tc.Controls.Add(lblll1);
                        }
                    }
                    Label lbllll = new Label();
                    lbllll.Text = "&nbsp;&nbsp;&nbsp;转到第";
                    // The InputPage style is written inline into the label, once per pager row.
                    lbllll.Text += "<style>";
                    lbllll.Text += ".InputPage{color:Red;BORDER-TOP: black 0px solid; BORDER-right: black 0px solid;BORDER-left: black 0px solid;BORDER-bottom: black 1px solid;BACKGROUND-COLOR: transparent;font-size:12px}";
                    lbllll.Text += "</style>";
                    tc.Controls.Add(lbllll);
                    // Both boxes get the ID PageNum; they stay apart because each pager row is a
                    // DataGridItem, which is its own naming container.
                    if (flag)
                    {
                        tb.ID = "PageNum";
                        tb.Width = Unit.Point(19);
                        tb.MaxLength = 3;
                        tb.CssClass = "InputPage";
                        tc.Controls.Add(tb);
                        flag = false;
                    }
                    else
                    {
                        tb1.ID = "PageNum";
                        tb1.Width = Unit.Point(19);
                        tb1.MaxLength = 3;
                        tb1.CssClass = "InputPage";
                        tc.Controls.Add(tb1);
                        flag = true;
                    }
                    Label l2 = new Label();
                    l2.Text = "页&nbsp;&nbsp;";
                    l2.Text += "<style>";
                    l2.Text += ".GoButton{cursor:hand;BORDER-TOP: black 1px solid; BORDER-right: black 1px solid;BORDER-left: black 1px solid;BORDER-bottom: black 1px solid;BACKGROUND-COLOR: transparent}";
                    l2.Text += "</style>";
                    tc.Controls.Add(l2);
                    Button button = new Button();
                    // flag was already flipped above, so true here means tb1 was just added
                    // (button Go1) and false means tb was added (button Go).
                    if (flag)
                    {
                        button.ID = "Go1";
                    }
                    else
                    {
                        button.ID = "Go";
                    }
                    button.Text = "Go";
                    button.Click += new EventHandler(button_Click);
                    button.CssClass = "modhead GoButton";
                    button.Height = Unit.Pixel(20);
                    button.Font.Size = FontUnit.Point(10);
                    button.BorderStyle = BorderStyle.Solid;
                    button.BorderColor = Color.Black;
                    tc.Controls.Add(button);
                    Label l3 = new Label();
                    l3.Text = "&nbsp;&nbsp;";
                    tc.Controls.Add(l3);

                } 
                   
            }
        }
        /// <summary>
        /// Maps the link ID to a new index: begin gives 0, end gives PageCount-1, and up and next
        /// step by one from the current index. Because OnItemCreated disables those links on the
        /// first and last page, the steps are not offered there.
        /// </summary>
        private void linkButton_Click(object sender, EventArgs e)
        {   
            LinkButton myImgBtn = (LinkButton)sender;
            string id = myImgBtn.ID.Trim();
            switch (id)
            {
                case "begin":
                    this.CurrentPageIndex = 0;
                    break;
                case "end":
                    this.CurrentPageIndex = this.PageCount - 1;
                    myImgBtn.Enabled = false;
                    break;
                case "up":
                    this.CurrentPageIndex -= 1;
                    break;
                case "next":
                    this.CurrentPageIndex += 1;
                    break;
            }
            // Raised with the clicked link as sender, after the index has changed.
            if (PageNavigate != null)
            PageNavigate(sender, e);
        }
        /// <summary>
        /// Reads the box paired with the clicked button, checks it with JudgeFunction.CheckNumber
        /// and turns the typed one-based page into an index. With PageCount 5, "3" gives 2, "7"
        /// gives 4 (the last page) and "0" gives 0. A failed check registers an alert script and
        /// returns without raising PageNavigate.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            JudgeFunction jf = new JudgeFunction();
            if (bt.ID.Trim() == "Go")
            {
                if (!jf.CheckNumber(tb.Text.Trim()))
                {
                    Page.RegisterStartupScript("", "<script language='javascript'>alert('输入数字!');</script>");
                    return;
                }
                if (int.Parse(tb.Text.Trim()) - 1 < this.PageCount)
                {
                    if (int.Parse(tb.Text.Trim()) > 0)
                    {
                        CurrentPageIndex = int.Parse(tb.Text.Trim()) - 1;
                    }
                    else
                    {
                        CurrentPageIndex = 0;
                    }
                }
                else
                {
                    CurrentPageIndex = this.PageCount - 1;
                }
            }
            else
            {
                // Same mapping as above, applied to tb1 when Go1 was clicked.
                if (!jf.CheckNumber(tb1.Text.Trim()))
                {
                    Page.RegisterStartupScript("", "<script language='javascript'>alert('输入数字!');</script>");
                    return;
                }
                if (int.Parse(tb1.Text.Trim()) - 1 < this.PageCount)
                {
                    if (int.Parse(tb1.Text.Trim()) > 0)
                    {
                        CurrentPageIndex = int.Parse(tb1.Text.Trim()) - 1;
                    }
                    else
                    {
                        CurrentPageIndex = 0;
                    }
                }
                else
                {
                    CurrentPageIndex = this.PageCount - 1;
                }
            }
            if (PageNavigate != null)
                PageNavigate(sender, e);
        }
        /// <summary>
        /// Registers the script built from DeleteCheckText under the key DataGridDeleteCheck when
        /// ButtonItems holds a Delete entry, once per page. A second grid on the same page finds
        /// the key already registered and adds nothing. Without a Page nothing happens, not even
        /// base.OnPreRender.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (this.Page == null)
                return;
            if (buttonItems.Count > 0)
            {
                for (int i = 0; i < buttonItems.Count; i++)
                {
                    if (buttonItems[i].CommandName == ButtonCommandName.Delete)
                    {
                        if (!this.Page.IsClientScriptBlockRegistered("DataGridDeleteCheck"))
                        {
                            this.Page.RegisterClientScriptBlock("DataGridDeleteCheck", dataGridService.CreateDeleteJs(DeleteCheckText??""));
                            break;
                        }
                    }
                }
            }
            base.OnPreRender(e);
        }
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 创建操作栏按钮
        /// </summary>
        public virtual void CreateButtons()
        {
            // Appends one column per ButtonItems entry, in collection order, after any existing
            // columns. Edit entries become an EditCommandColumn and every other command a
            // ButtonColumn carrying CommandName.ToString(); calling this again appends the whole
            // set again.
            if (buttonItems.Count == 0) 
            return;
            int i = 0;
            for (i = 0; i < buttonItems.Count; i++)
            {
                // The cast requires each entry to be a ButtonCommandItem.
                ButtonCommandItem c = (ButtonCommandItem)buttonItems[i];
                if (c.CommandName == ButtonCommandName.Edit)
                {
                    EditCommandColumn ed = CreateEditColumn(c);
                    Columns.Add(ed);
                }
                else
                {
                    ButtonColumn bd = CreateButtonColumn(c);
                    Columns.Add(bd);
                }
            }
        }
        /// <summary>
        /// With ShowImage, the image path is ImageDirectory joined directly to CommandText, so
        /// "images/" and "edit.gif" give "images/edit.gif" and ImageDirectory needs its own
        /// trailing separator. InforText is passed only in the image case.
        /// </summary>
        private EditCommandColumn CreateEditColumn(ButtonCommandItem commandItem)
        {
            if (commandItem.ShowImage)
                return dataGridService.CreateImageEditColumn(commandItem.HeaderText, ImageDirectory+commandItem.CommandText, commandItem.InforText, commandItem.ClientClickJs);
            else
                return dataGridService.CreateEditColumn(commandItem.HeaderText, commandItem.CommandText, commandItem.ClientClickJs);
        }
        /// <summary>
        /// Makes the same image-or-text choice as CreateEditColumn, and also passes the command
        /// name as text for the column's command.
        /// </summary>
        private ButtonColumn CreateButtonColumn(ButtonCommandItem commandItem)
        {
            if (commandItem.ShowImage)
                return dataGridService.CreateImageButtonColumn(commandItem.HeaderText, ImageDirectory + commandItem.CommandText,commandItem.InforText, commandItem.CommandName.ToString(), commandItem.ClientClickJs);
            else
                return dataGridService.CreateButtonColumn(commandItem.HeaderText, commandItem.CommandText, commandItem.CommandName.ToString(), commandItem.ClientClickJs);
        }
        #endregion

	#region IDataWindow 成员
        public string TableName
        {
            get
            {
                // Empty string when unset.
                if(ViewState["TableName"]!=null)
                    return ViewState["TableName"].ToString();
                else
                    return "";
            }
            set
            {
                ViewState["TableName"] = value;
            }
        }
        /// <summary>
        /// Null until set, either directly or through CreatePrimaryKeys; the list is stored in
        /// ViewState, so it comes back on postback.
        /// </summary>
        public System.Collections.ArrayList PrimaryKeys
        {
            get
            {
                return (ArrayList)ViewState["PrimaryKeys"];
            }
            set
            {
                ViewState["PrimaryKeys"] = value;
            }
        }
        /// <summary>
        /// The whole DataTable is held in ViewState, so it is serialized into the page's view state
        /// and restored on postback; null when unset.
        /// </summary>
        public DataTable Dt
        {
            get
            {
                if (ViewState["DataSource"] != null)
                    return (DataTable)ViewState["DataSource"];
                else
                    return null;
                
            }
            set
            {
                ViewState["DataSource"] = value;
            }
        }
        public void Retrieve()
        {}
        public void Reset()
        { }
        public void SetReadOnly(bool flag)
        { }
        /// <summary>
        /// Replaces PrimaryKeys with a new list of the given names in argument order; no arguments
        /// give an empty list, not null.
        /// </summary>
        public void CreatePrimaryKeys(params string[]  key)
        {
            int i = 0;
           ArrayList al=new ArrayList();
            for (i = 0; i < key.Length; i++)
            {
              al.Add(key[i]);
            }
            this.PrimaryKeys=al;
        }

        #endregion
	}
}
