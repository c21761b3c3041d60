/*
 * Builds DataGrid button and edit columns whose header and cell content are raw HTML strings
 * joined by concatenation, plus a script block that defines the DeleteCheck confirm function.
 * Columns made with the command name Delete call DeleteCheck() in their onclick, so a page using
 * them must also emit the string from CreateDeleteJs, or the click raises a script error. Every
 * column gets the same centered, 5 percent wide layout. The class holds no state, so one instance
 * can build any number of columns.
 */
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	public class EzDataGridService
	{
		public EzDataGridService()
		{
		}
        /// <param name="headerText">列标题信息</param>
        /// <param name="deleteText">显示信息</param>
        /// <param name="commandName">点击按钮的方法代号,删除为Delete</param>
        /// <param name="clientClickJs">删除时弹出询问信息</param>
        /// <returns>返回生成的删除按钮列</returns>
        public ButtonColumn CreateButtonColumn(string headerText,string deleteText,string commandName,string clientClickJs)
        {
            ButtonColumn buttonColumn=new ButtonColumn();

            // The header is wrapped in a one-cell nowrap table so the bold 12px title stays on one
            // line; headerText is inserted as it is, without encoding.
            buttonColumn.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'><b>" + headerText + "</b></font></td></tr></table>";

            // Only the exact string Delete adds the confirm step; any other command name skips it.
            if (commandName == "Delete")
            {
                if (clientClickJs != "")
                {
                    // clientClickJs follows 'return ', so it must be a single expression, and with
                    // the default link button a false result stops the postback. Example:
                    // deleteText Remove and clientClickJs check() give <span
                    // onclick='javascript:if (!DeleteCheck()) return false; return
                    // check();'>Remove</span>, and a cancelled confirm returns before check()
                    // runs.
                    buttonColumn.Text = "<span onclick='javascript:if (!DeleteCheck()) return false; return " + clientClickJs + ";'>" + deleteText + "</span>";
                }
                else
                {
                    buttonColumn.Text = "<span onclick='javascript:return DeleteCheck();'>" + deleteText + "</span>";
                }
            }
            else
            {
                if (clientClickJs != "")
                {
                    buttonColumn.Text = "<span onclick='javascript:return " + clientClickJs + ";'>" + deleteText + "</span>";
                }
                else
                {
                    // With neither script nor confirm the text is used bare, so a click posts back
                    // directly.
                    buttonColumn.Text = deleteText;
                }
            }

            // Item and header both get 5 percent so the narrow column lines up in every row.
            buttonColumn.ItemStyle.Width = Unit.Percentage(5);
            buttonColumn.HeaderStyle.Width = Unit.Percentage(5);
            buttonColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            buttonColumn.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            buttonColumn.ItemStyle.VerticalAlign = VerticalAlign.Middle;
            buttonColumn.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            // The grid passes this name in its ItemCommand event; the name Delete also makes the
            // DataGrid raise DeleteCommand, where the page's delete handler runs.
            buttonColumn.CommandName = commandName;

            return buttonColumn;
        }
        /// <param name="headerText">列标题信息</param>
        /// <param name="imagePath">图片路径</param>
        /// <param name="inforText">提示信息</param>
        /// <param name="commandName">点击按钮的方法代号,删除为Delete</param>
        /// <param name="clientClickJs">删除时弹出询问信息</param>
        /// <returns>返回生成的删除按钮列</returns>
        public ButtonColumn CreateImageButtonColumn(string headerText, string imagePath, string inforText, string commandName, string clientClickJs)
        {
            // Same branching as CreateButtonColumn, but the cell shows an image whose alt text is
            // inforText and whose onclick carries the confirm and the client script.
            ButtonColumn buttonColumn = new ButtonColumn();

            buttonColumn.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'><b>" + headerText + "</b></font></td></tr></table>";

            if (commandName == "Delete")
            {
                if (clientClickJs != "")
                {
                    buttonColumn.Text = "<IMG  alt='" + inforText + "' onclick='javascript:if (!DeleteCheck()) return false; return " + clientClickJs + ";' Src='" + imagePath + "' border=0>";
                }
                else
                {
                    buttonColumn.Text = "<IMG  alt='" + inforText + "' onclick='javascript:return DeleteCheck();' Src='" + imagePath + "' border=0>";
                }
            }
            else
            {
                if (clientClickJs != "")
                {
                    buttonColumn.Text = "<IMG  alt='" + inforText + "' onclick='javascript:return " + clientClickJs + ";' Src='" + imagePath + "' border=0>";
                }
                else
                {
                    // Without script the image has no onclick, so a click posts back at once.
                    buttonColumn.Text = "<IMG  alt='" + inforText + "' Src='" + imagePath + "' border=0>";
                }
            }

            buttonColumn.ItemStyle.Width = Unit.Percentage(5);
            buttonColumn.HeaderStyle.Width = Unit.Percentage(5);
            buttonColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            buttonColumn.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            buttonColumn.ItemStyle.VerticalAlign = VerticalAlign.Middle;
            buttonColumn.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            buttonColumn.CommandName = commandName;

            return buttonColumn;
        }
        /// <param name="inforText">提示信息</param>
        /// <returns>删除的脚本</returns>
        public string CreateDeleteJs(string inforText)
        {
            string value = "";

            // Defines DeleteCheck(), which returns the result of a confirm dialog showing
            // inforText; the message sits inside a single-quoted script string, as in
            // confirm('Delete this row?').
            value = "<script language='javascript'>";
            value += "function DeleteCheck()";
            value += "{";
            value += "if (confirm('" + inforText + "'))";
            value += "{";
            value += "return true;";
            value += "}";
            value += "else";
            value += "{";
            value += "return false;";
            value += "}";
            value += "}";
            value += "</script>";            
            return value;
        }
        /// <param name="headerText">列标题信息</param>
        /// <param name="editText">显示信息</param>
        /// <param name="clientClickJs">编辑时执行的操作</param>
        /// <returns>返回生成的编辑按钮列</returns>
        public EditCommandColumn  CreateEditColumn(string headerText,string editText,string clientClickJs)
        {
            // No CommandName is needed because EditCommandColumn issues Edit, Update and Cancel itself.
            EditCommandColumn editColumn = new EditCommandColumn();
            // Update and Cancel labels are fixed; only the Edit text comes from the caller.
            editColumn.UpdateText = "更新";
            editColumn.CancelText = "取消";

            editColumn.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'><b>" + headerText + "</b></font></td></tr></table>";

            // The script wraps only the Edit link, so a false result stops the switch into edit
            // mode, while Update and Cancel stay plain.
            if (clientClickJs != "")
            {
                editColumn.EditText = "<span onclick='javascript:return " + clientClickJs + ";'>" + editText + "</span>";
            }
            else
            {
                editColumn.EditText = editText;
            }           
            editColumn.HeaderStyle.Width = Unit.Percentage(5);
            editColumn.ItemStyle.Width = Unit.Percentage(5);
            editColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            editColumn.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            editColumn.ItemStyle.VerticalAlign = VerticalAlign.Middle;
            editColumn.HeaderStyle.VerticalAlign = VerticalAlign.Middle;

            return editColumn;
        }
        /// <param name="headerText">列标题信息</param>
        /// <param name="imagePath">图片路径</param>
        /// <param name="inforText">提示信息</param>
        /// <param name="clientClickJs">编辑时执行的操作</param>
        /// <returns>返回生成的编辑按钮列</returns>
        public EditCommandColumn CreateImageEditColumn(string headerText, string imagePath, string inforText, string clientClickJs)
        {
            // Image variant of CreateEditColumn: the Edit link becomes an image, while Update and
            // Cancel stay the fixed text labels.
            EditCommandColumn editColumn = new EditCommandColumn();
            editColumn.UpdateText = "更新";
            editColumn.CancelText = "取消";

            editColumn.HeaderText = "<TABLE cellSpacing='0'><TBODY><TR><TD noWrap align='center'><font style='font-size:12px'><b>" + headerText + "</b></font></td></tr></table>";

            if (clientClickJs != "")
            {
                editColumn.EditText = "<IMG  alt='" + inforText + "' onclick='javascript:return " + clientClickJs + ";' Src='" + imagePath + "' border=0>";
            }
            else
            {
                editColumn.EditText = "<IMG alt='" + inforText + "' Src='" + imagePath + "' border=0>";
            }
            editColumn.HeaderStyle.Width = Unit.Percentage(5);
            editColumn.ItemStyle.Width = Unit.Percentage(5);
            editColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            editColumn.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            editColumn.ItemStyle.VerticalAlign = VerticalAlign.Middle;
            editColumn.HeaderStyle.VerticalAlign = VerticalAlign.Middle;

            return editColumn;
        }
        
	}
}
