/*
 * Exercises the JalneMex web-form library without a web server. Small builders put search and data
 * controls into panels and hand them to FindService.CreateFilter or to WebDataService and
 * CreateDataSql, and the SQL that comes back is compared exactly, spacing included. Other tests
 * use small subclasses to call protected members, so they can drive controls through view state or
 * pre-render. Fake requests are routed through EzHttpHandlerFactory and the bytes each handler
 * writes are read back. The class is in the "process-wide state" collection, so it never runs in
 * parallel with other tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex;
using JalneMex.Common;
using JalneMex.Service;
using JalneMex.Web.Service;
using JalneMex.Web.UI.HttpHanlder;
using JalneMex.Web.UI.WebControls.EzCheckBox;
using JalneMex.Web.UI.WebControls.EzDataGrid;
using JalneMex.Web.UI.WebControls.EzDateTimeControl;
using JalneMex.Web.UI.WebControls.EzLabel;
using JalneMex.Web.UI.WebControls.EzPanel;
using JalneMex.Web.UI.WebControls.EzTextBox;
using JalneMex.Web.UI.WebControls.EzUploadFile;
using JalneMex.XML;
using WebUI.Service;
using Xunit;

// 002's core types at work in 004 (find conditions, insert/update SQL, date controls, resource handlers) and 005 (XML reading).
[Collection("process-wide state")]
public class JalneMexTests
{
	/// <summary>
	/// Each property set here feeds the expected filter text; a box whose text is blank adds no
	/// column condition, as FindServiceDefaultsConditionsAndBlanks shows.
	/// </summary>
	static FindBaseTextBox Find(string column, DataType type, FilterExpression exp, string text)
	{
		FindBaseTextBox box = new FindBaseTextBox();
		box.ColumnName = column;
		box.ColumnType = type;
		box.FindExpression = exp;
		box.ControlText = text;
		return box;
	}

	/// <summary>
	/// CreateFilter works on a container's children, so the controls go into a throwaway Panel;
	/// their conditions come back joined with " and " in child order.
	/// </summary>
	static string Where(params Control[] controls)
	{
		Panel panel = new Panel();
		foreach (Control c in controls)
			panel.Controls.Add(c);
		return FindService.CreateFilter(panel);
	}

	/// <summary>
	/// Single quotes in the text are doubled (O'Neil becomes 'O''Neil'), string operators are
	/// padded with two spaces on each side, and each blurry kind puts % where the expected value
	/// shows. Greater has no string form here, so the box adds nothing and the filter is empty.
	/// </summary>
	[Theory]
	[InlineData(FilterExpression.Equal, "Name  =  'O''Neil'")]
	[InlineData(FilterExpression.NotEqual, "Name  <>  'O''Neil'")]
	[InlineData(FilterExpression.LeftBlurry, "Name  like  'O''Neil%'")]
	[InlineData(FilterExpression.RightBlurry, "Name  like  '%O''Neil'")]
	[InlineData(FilterExpression.Blurry, "Name  like  '%O''Neil%'")]
	[InlineData(FilterExpression.Greater, "")]
	public void FindServiceStringFilters(FilterExpression exp, string where)
	{
		Assert.Equal(where, Where(Find("Name", DataType.String, exp, "O'Neil")));
	}

	/// <summary>
	/// NumberType text is written bare (12.5) while Number text is quoted ('1,5'), and every
	/// operator is padded with one space on each side.
	/// </summary>
	[Theory]
	[InlineData(FilterExpression.Equal, " = ")]
	[InlineData(FilterExpression.NotEqual, " <> ")]
	[InlineData(FilterExpression.Greater, " > ")]
	[InlineData(FilterExpression.GreaterOrEqual, " >= ")]
	[InlineData(FilterExpression.Less, " < ")]
	[InlineData(FilterExpression.LessOrEqual, " <= ")]
	public void FindServiceNumberAndDateFilters(FilterExpression exp, string op)
	{
		// The date box is built by hand because Find makes only text boxes; its unpadded 2020-1-2
		// comes out as 2020-01-02 inside DateDiff(day,...).
		FindDateTimeSelectControl date = new FindDateTimeSelectControl();
		date.ColumnName = "AddDate";
		date.ColumnType = DataType.DateTimeType;
		date.FindExpression = exp;
		date.ControlText = "2020-1-2";
		// Ordering compares the column with the date as with numbers: Greater is AddDate after 2020-01-02.
		string days = exp == FilterExpression.Equal || exp == FilterExpression.NotEqual ? "AddDate,'2020-01-02'" : "'2020-01-02',AddDate";
		Assert.Equal("Price" + op + "12.5 and Qty" + op + "'1,5' and DateDiff(day," + days + ")" + op + "0",
			Where(Find("Price", DataType.NumberType, exp, "12.5"), Find("Qty", DataType.Number, exp, "1,5"), date));
	}

	/// <summary>
	/// A box with no FindExpression defaults to a like with % on both sides. A plain TextBox is
	/// skipped. A box holding only a space adds no column test but still contributes its
	/// FilterCondition.
	/// </summary>
	[Fact]
	public void FindServiceDefaultsConditionsAndBlanks()
	{
		FindBaseTextBox byDefault = new FindBaseTextBox();
		byDefault.ColumnName = "Title";
		byDefault.ControlText = "pump";
		FindBaseTextBox blank = Find("Memo", DataType.STR, FilterExpression.Equal, " ");
		blank.FilterCondition = "State=1";
		Assert.Equal("Title  like  '%pump%' and State=1", Where(byDefault, new TextBox(), blank));
	}

	/// <summary>
	/// Builds one HR_Ware row keyed on ID. The extra Shown box has ColumnIsShow set and is left out
	/// of both generated column lists, as the expected SQL shows.
	/// </summary>
	static BasePanel Panel(string id, string name, string price, string date)
	{
		BasePanel panel = new BasePanel();
		panel.TableName = "HR_Ware";
		panel.PrimaryKeys = new ArrayList(new[] { "ID" });
		panel.Controls.Add(Box("ID", DataType.NumberType, id));
		panel.Controls.Add(Box("Name", DataType.StringType, name));
		panel.Controls.Add(Box("Price", DataType.Number, price));
		panel.Controls.Add(Box("AddDate", DataType.DateTime, date));
		BaseTextBox shown = Box("Shown", DataType.String, "x");
		shown.ColumnIsShow = true;
		panel.Controls.Add(shown);
		return panel;
	}

	/// <summary>
	/// ControlText and ColumnValue get the same text, so a row built by CreateNewDr or by
	/// CreateOldDr carries these values whichever of the two it reads.
	/// </summary>
	static BaseTextBox Box(string column, DataType type, string text)
	{
		BaseTextBox box = new BaseTextBox();
		box.ColumnName = column;
		box.ColumnType = type;
		box.ControlText = text;
		box.ColumnValue = text;
		return box;
	}

	/// <summary>
	/// An empty Price becomes NULL and the apostrophe is doubled. The update takes its new values
	/// from the changed panel and its where ID=7 from the old row. A number column holding "1;drop"
	/// makes MakeInsertSql throw FormatException.
	/// </summary>
	[Fact]
	public void InsertAndUpdateSqlFromPanelRow()
	{
		BasePanel panel = Panel("7", "Bob's pump", "", "2020-01-02");
		Assert.Equal("insert into HR_Ware(ID,Name,Price,AddDate) Values(7,'Bob''s pump',NULL,'2020-01-02')",
			CreateDataSql.MakeInsertSql(WebDataService.CreateNewDr(panel)));
		System.Data.DataRow old = WebDataService.CreateOldDr(panel);
		BasePanel changed = Panel("8", "pump", "3.5", "2020-01-03");
		Assert.Equal("update HR_Ware set ID=8,Name='pump',Price=3.5,AddDate='2020-01-03' where ID=7",
			CreateDataSql.MakeUpdateSql(WebDataService.CreateNewDr(changed), old));
		Assert.Throws<FormatException>(() => CreateDataSql.MakeInsertSql(WebDataService.CreateNewDr(Panel("7", "a", "1;drop", ""))));
	}

	/// <summary>
	/// MyReadXml needs DocumentPath set and GetInstanceXmlDc called before any lookup. Attribute
	/// values and inner text come back trimmed (" First " gives First), GetXmlNodeList indexes from
	/// 0, and a lookup with no match gives null.
	/// </summary>
	[Fact]
	public void ReadXmlNodeAttributeAndChildren()
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, "<Root><Page Name='a' Title=' First '><Item>one</Item><Item> two </Item></Page><Page Name='b'/></Root>");
		MyReadXml xml = new MyReadXml();
		xml.DocumentPath = path;
		xml.GetInstanceXmlDc();
		System.Xml.XmlNode page = xml.GetXmlNode("Page", "Name", "a");
		Assert.Equal("First", xml.GetPropertyValue(page, "Title"));
		Assert.Equal("b", xml.GetPropertyValue(xml.GetXmlNodeList("Page")[1], "Name"));
		System.Xml.XmlNodeList items = xml.GetChildNode(page);
		Assert.Equal(2, items.Count);
		Assert.Equal("two", xml.GetNodeInnerText(items[1]));
		Assert.Null(xml.GetXmlNode("Page", "Name", "c"));
		File.Delete(path);
	}

	/// <summary>
	/// FormatDate drops the time and returns an empty string both for text that is not a date and
	/// for 1900-1-1; CheckNumber accepts only whole numbers, so 20.5 fails.
	/// </summary>
	[Fact]
	public void JudgeFunctionFormatsAndChecks()
	{
		JudgeFunction judge = new JudgeFunction();
		Assert.Equal("2020-01-02", judge.FormatDate("2020-1-2 13:00"));
		Assert.Equal("", judge.FormatDate("not a date"));
		Assert.Equal("", judge.FormatDate("1900-1-1"));
		Assert.Equal("07", judge.FormatString("7", "00"));
		Assert.Equal("it''s", judge.ReplaceChar("it's"));
		Assert.Equal("&lt;b&gt;", judge.ReplaceHtmlEncode("<b>"));
		Assert.True(judge.CheckNumber("2020"));
		Assert.False(judge.CheckNumber("20.5"));
	}

	/// <summary>
	/// Setting ControlText formats Text with DateFormat, and with TimeFormat as well for the label,
	/// while ControlValue keeps the raw string; text that is not a date is shown as it is.
	/// </summary>
	[Fact]
	public void DateTextBoxAndDateLabelFormatTheirText()
	{
		DateTextBox box = new DateTextBox();
		box.DateFormat = "yyyy/MM/dd";
		box.ControlText = "2020-1-2 13:05:00";
		Assert.Equal("2020/01/02", box.Text);
		Assert.Equal("2020-1-2 13:05:00", box.ControlValue);
		DateLabel label = new DateLabel();
		label.DateFormat = "yyyy-MM-dd";
		label.TimeFormat = "HH:mm";
		label.ControlText = "2020-1-2 13:05:00";
		Assert.Equal("2020-01-02 13:05", label.Text);
		label.ControlText = "soon";
		Assert.Equal("soon", label.Text);
	}

	/// <summary>
	/// The rendered text area opens with a line break before the HTML-encoded text, so the text
	/// sits after that first newline and comes back as a&lt;b.
	/// </summary>
	[Fact]
	public void MultiLineTextComesBackAsItWasInsideAPanel()
	{
		Panel panel = new Panel();
		MuliteTextBox box = new MuliteTextBox();
		box.TextMode = TextBoxMode.MultiLine;
		box.Text = "a<b";
		panel.Controls.Add(box);
		StringWriter html = new StringWriter();
		panel.RenderControl(new HtmlTextWriter(html));
		Assert.Contains(">" + Environment.NewLine + "a&lt;b</textarea>", html.ToString());
	}

	/// <summary>
	/// Exposes the protected InstanceDataGrid; the layout file and table id are read from the
	/// DocumentPath and TableName view-state keys, so those are set before the call.
	/// </summary>
	class Grid : JalneMex.Web.UI.WebControls.EzDataGrid.MyDataGrid
	{
		public void Build(string layout) { ViewState["DocumentPath"] = layout; ViewState["TableName"] = "Notes"; InstanceDataGrid(); }
	}

	/// <summary>
	/// A column with ColumnStyle Mulite and ColumnIsShow False must still be bound to Memo: after
	/// DataBind, the first cell holds the field's text.
	/// </summary>
	[Fact]
	public void GridLayoutBuildsAMultiLineColumnThatShowsItsField()
	{
		string layout = Path.GetTempFileName();
		File.WriteAllText(layout, "<DataViewConfig><Table Id=\"Notes\" PageSize=\"10\" ShowEdit=\"False\" ShowSelect=\"False\" ShowDelete=\"False\" AllowSorting=\"False\" ShowNo=\"False\"><Buttons /><Columns>"
			+ "<Column ColumnName=\"Memo\" ColumnStyle=\"Mulite\" ColumnType=\"String\" ColumnIsShow=\"False\" ColumnCaption=\"备注\" ColumnLength=\"\" ColumnAlign=\"left\" Visible=\"True\" /></Columns></Table></DataViewConfig>");
		Grid grid = new Grid();
		grid.Build(layout);
		System.Data.DataTable notes = new System.Data.DataTable();
		notes.Columns.Add("Memo");
		notes.Rows.Add("第一行");
		grid.DataSource = notes.DefaultView;
		grid.DataBind();
		Assert.Equal("第一行", grid.Items[0].Cells[0].Text);
		File.Delete(layout);
	}

	/// <summary>
	/// Both collections start tracking before the change, so SaveViewState carries the renamed
	/// second button and LoadViewState applies it by position to an identical collection.
	/// CreateEditColumn, given only a caption and an edit text, still supplies its own update and
	/// cancel texts.
	/// </summary>
	[Fact]
	public void GridButtonsComeBackInPlaceAndAnEditedRowCanBeSavedOrLeft()
	{
		CommandItemCollection sent = new CommandItemCollection(), back = new CommandItemCollection();
		foreach (CommandItemCollection items in new[] { sent, back })
		{
			items.Add(new ButtonCommandItem { CommandText = "编辑", CommandName = ButtonCommandName.Edit });
			items.Add(new ButtonCommandItem { CommandText = "删除", CommandName = ButtonCommandName.Delete });
			items.TrackViewState();
		}
		sent[1].CommandText = "移除";
		back.LoadViewState(sent.SaveViewState());
		Assert.Equal(2, back.Count);
		Assert.Equal("移除", back[1].CommandText);

		EditCommandColumn edit = new EzDataGridService().CreateEditColumn("操作", "编辑", "");
		Assert.Equal("更新", edit.UpdateText);
		Assert.Equal("取消", edit.CancelText);
	}

	/// <summary>
	/// Reset clears both the check box's Checked state and its ControlText, even after both were
	/// set to 1.
	/// </summary>
	[Fact]
	public void ResetPanelUnchecksItsCheckBox()
	{
		BasePanel panel = new BasePanel();
		BaseCheckBox box = new BaseCheckBox();
		panel.Controls.Add(box);
		box.ControlValue = "1";
		box.ControlText = "1";
		panel.Reset();
		Assert.False(box.Checked);
		Assert.Equal("", box.ControlText);
	}

	/// <summary>
	/// Opens the protected view-state members so the test can save state from one instance and load
	/// it into another.
	/// </summary>
	class Upload : MuliteUploadFile
	{
		public object Save() { TrackViewState(); return SaveViewState(); }
		public void Load(object state) { LoadViewState(state); }
	}

	/// <summary>
	/// The state goes through ObjectStateFormatter as a page's would between requests, so Count
	/// must survive serialisation as well as Save and Load.
	/// </summary>
	[Fact]
	public void MultiUploadKeepsItsFileCountThroughViewState()
	{
		Upload sent = new Upload();
		sent.Count = 3;
		ObjectStateFormatter formatter = new ObjectStateFormatter();
		Upload back = new Upload();
		back.Load(formatter.Deserialize(formatter.Serialize(sent.Save())));
		Assert.Equal(3, back.Count);
	}

	// Collects what a handler sends, as the web server would receive it.
	class Request : System.Web.Hosting.SimpleWorkerRequest
	{
		public readonly MemoryStream Sent = new MemoryStream();
		public Request(string query) : base("/", "/tmp", "EzWebResource.axd", query, TextWriter.Null) { }
		public override void SendResponseFromMemory(byte[] data, int length) { Sent.Write(data, 0, length); }
	}

	/// <summary>
	/// Runs one GET through the factory and returns what was sent, decoded as UTF-8. Flush pushes
	/// buffered output into Request.Sent. If a handler ends the response with a thread abort, the
	/// abort is reset so the test can go on.
	/// </summary>
	static string Answer(string query, out IHttpHandler handler)
	{
		Request request = new Request(query);
		HttpContext context = new HttpContext(request);
		handler = new EzHttpHandlerFactory().GetHandler(context, "GET", "/EzWebResource.axd", "");
		try
		{
			handler.ProcessRequest(context);
			context.Response.Flush();
		}
		catch (System.Threading.ThreadAbortException)
		{
			System.Threading.Thread.ResetAbort();
		}
		return System.Text.Encoding.UTF8.GetString(request.Sent.ToArray());
	}

	// Takes what a control registers on its page, as the page would render it in its form.
	class ScriptPage : Page
	{
		public string Scripts = "";
		public override void RegisterClientScriptBlock(string key, string script) { Scripts += script; }
	}

	/// <summary>
	/// Raises OnPreRender directly, since that is when the panel registers its script with its
	/// page.
	/// </summary>
	class Scrolling : ScrollingPanel
	{
		public void PreRender() { OnPreRender(EventArgs.Empty); }
	}

	/// <summary>
	/// The panel is added to the page first because it registers its script through its Page.
	/// </summary>
	[Fact]
	public void ScrollingPanelRegistersItsScript()
	{
		ScriptPage page = new ScriptPage();
		Scrolling panel = new Scrolling();
		panel.ID = "Box";
		page.Controls.Add(panel);
		panel.PreRender();
		Assert.Contains("function MetaBuilders_ScrollingPanel_Init()", page.Scripts);
	}

	/// <summary>
	/// Each FactoryType picks a handler: both images come back as GIF data, CheckNumber as a
	/// component script, DateTime as an EzCalendarPage, and MessageBox as an EzMessageBox. An
	/// unknown type returns null, so that call needs no worker request.
	/// </summary>
	[Fact]
	public void HandlerFactoryAnswersEachFactoryType()
	{
		IHttpHandler handler;
		Assert.StartsWith("GIF89a", Answer("FactoryType=Image&ImageName=datetime", out handler));
		Assert.StartsWith("GIF89a", Answer("FactoryType=Image&ImageName=SelectUpDown", out handler));
		Assert.Contains("PUBLIC:COMPONENT", Answer("FactoryType=CheckNumber", out handler));
		Assert.Contains("EzDateTimeField", Answer("FactoryType=DateTime", out handler));
		Assert.IsType<EzCalendarPage>(handler);
		Answer("FactoryType=MessageBox", out handler);
		Assert.IsType<JalneMex.Web.UI.WebControls.EzDialogWindow.EzMessageBox>(handler);
		Assert.Null(new EzHttpHandlerFactory().GetHandler(new HttpContext(new HttpRequest("", "http://127.0.0.1/", "FactoryType=Other"), new HttpResponse(TextWriter.Null)), "GET", "", ""));
	}
}
