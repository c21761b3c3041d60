/*
 * Renders a date column of a DataGrid whose DataSource is a DataView, turning each cell's value
 * into text in one of several fixed date patterns, optionally followed by the Split text and a
 * time pattern. InitializeCell gives the header its HeaderText and attaches a DataBinding handler
 * to every other cell: the edit handler for EditItem rows and the display handler for the rest.
 * Each handler finds its record by adding the grid's page offset to the item index, so the
 * DataView must hold all rows, not just the current page. The settings and the extra column
 * metadata live in ViewState and so survive postbacks.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
    /// <summary>
    /// 时间列对象
    /// </summary>
    public class DateTimeGridColumn : DataGridColumn, IBaseGridColumn
    {
        #region 数据成员

        /// <summary>
        /// Shared helper that turns the ViewState entries below into strings for the string
        /// properties.
        /// </summary>
        private JalneMex.Common.MyConvert convert = new JalneMex.Common.MyConvert();

        /// <summary>
        /// 数据列名称
        /// </summary>
        public string DataField
        {
            // Must name a column of the DataView, because both binding handlers index each row by
            // it directly.
            get { return convert.ToString(ViewState["DataField"]); }
            set {ViewState["DataField"]=value;}
        }

        /// <summary>
        /// 时间格式
        /// </summary>
        public string DateFormat
        {
            // Matched literally against six patterns in the binding handlers, for example
            // "YYYY/MM/DD" or "YY年MM月DD号"; any other text, including an unset value, goes to the
            // default branch, which differs between display cells and edit cells.
            set{ViewState["DateFormat"]=value;}
            get{ return convert.ToString(ViewState["DateFormat"]);}
        }
        /// <summary>
        /// 显示方式
        /// </summary>
        public string NowFormat
        {
            // Selects the time part, where MM means minutes and not months; a value that matches
            // none of the eight time patterns still causes Split to be appended, with no time
            // after it.
            set{ViewState["NowFormat"]=value;}
            get{ return convert.ToString(ViewState["NowFormat"]);}        
        }

        /// <summary>
        /// Separator between the date and the time, such as a single space; it is used only when
        /// NowFormat is not the empty string.
        /// </summary>
        public string Split
        {
            set { ViewState["Split"] = value; }
            get { return convert.ToString(ViewState["Split"]); }
        }

        #endregion

        #region overrite

        /// <summary>
        /// 初始化单元格
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="columnIndex"></param>
        /// <param name="itemType"></param>
        public override void InitializeCell(System.Web.UI.WebControls.TableCell cell, int columnIndex, ListItemType itemType)
        {
            base.InitializeCell(cell, columnIndex, itemType);
            // Header cells get their text at once and never bind; every other item type, including
            // footer and pager items, gets a DataBinding handler.
            switch (itemType)
            {
                case ListItemType.Header:
                    cell.Text = this.HeaderText;
                    break;
                case ListItemType.Item:
                    cell.DataBinding += new EventHandler(cell_DataBinding);                    
                    break;
                case ListItemType.AlternatingItem:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
                case ListItemType.EditItem:
                    // Edit rows use a separate handler, which differs from the display handler
                    // only in its fallback date pattern.
                    cell.DataBinding += new EventHandler(cell_EditDataBinding);
                    break;
                case ListItemType.SelectedItem:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
                // Footer and other item types also bind through the display handler, which returns
                // early when their ItemIndex is negative.
                default:
                    cell.DataBinding += new EventHandler(cell_DataBinding);
                    break;
            }
        }

        /// <summary>
        /// Writes the display text of one date cell when the grid binds; the sender is the cell,
        /// and its naming container is the DataGridItem that supplies the row index.
        /// </summary>
        private void cell_DataBinding(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.TableCell cell = (System.Web.UI.WebControls.TableCell)sender;
            // Two instances of the same helper: judge is used only for FormatDate, and
            // FuntionHandler only for FormatString.
            JalneMex.Service.JudgeFunction judge = new JalneMex.Service.JudgeFunction();
            JalneMex.Service.JudgeFunction FuntionHandler = new JalneMex.Service.JudgeFunction();

            // The explicit cast requires the grid's DataSource to be a DataView at bind time; any
            // other type throws InvalidCastException.
            DataView dv = (DataView)this.Owner.DataSource;
            // Offset of the current page within the whole view; for example, PageSize 10 on page
            // index 2 gives 20, so the item with index 3 reads dv[23].
            int row = this.Owner.PageSize * this.Owner.CurrentPageIndex;

            DataGridItem dItem = (DataGridItem)cell.NamingContainer;
            // Items with a negative index, or an index past the last view row, get no text from
            // this handler.
            if (dItem.ItemIndex < 0 || dItem.ItemIndex > dv.Count - 1)
                return;

            // A DBNull value produces an empty cell before any parsing is attempted.
            if(Convert.IsDBNull(dv[row+dItem.ItemIndex][this.DataField]))
            {
                cell.Text="";
                return;
            }
                

            // FormatDate only acts as a gate here: an empty result blanks the cell, otherwise its
            // return value is discarded and the raw field text is parsed again below.
            string strDate=judge.FormatDate(dv[row+dItem.ItemIndex][this.DataField].ToString());
            
            //日期格式字符串

            if(strDate=="")
            {
                cell.Text="";
                return;
            }

            // DateTime.Parse reads the field's string form using the current culture and throws
            // FormatException if that text is not a recognizable date.
            DateTime r = DateTime.Parse(dv[row + dItem.ItemIndex][this.DataField].ToString());
            string year,month,day,hour,minute,second;
            // The components start as unpadded numbers, such as "3" for March; each branch passes
            // the ones it prints through FormatString with a "0000" or "00" mask.
            year=r.Year.ToString();
            month=r.Month.ToString();
            day=r.Day.ToString();
            hour=r.Hour.ToString();
            minute=r.Minute.ToString();
            second=r.Second.ToString();

            // The comparison is exact and case-sensitive, so "yyyy-mm-dd" takes the default
            // branch.
            switch (DateFormat)
            {
                case "YYYY-MM-DD":
                    year=FuntionHandler.FormatString(year,"0000");
                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "-" + month + "-" + day;
                    break;
                case "YYYY年MM月DD号":
                    year=FuntionHandler.FormatString(year,"0000");
                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "年" + month + "月" + day + "号";
                    break;
                case "YYYY/MM/DD":
                    year=FuntionHandler.FormatString(year,"0000");
                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "/" + month + "/" + day;
                    break;
                case "YY-MM-DD":
                    year=FuntionHandler.FormatString(year,"0000");
                    // The two-digit year keeps characters 2 and 3 of the masked year, so a year
                    // formatted as 2024 shows as 24; this needs FormatString to return at least
                    // four characters.
                    year=year.Substring(2,2);

                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "-" + month + "-" + day;
                    break;
                case "YY年MM月DD号":
                    year=FuntionHandler.FormatString(year,"0000");
                    year=year.Substring(2,2);
                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "年" + month + "月" + day + "号";
                    break;
                case "YY/MM/DD":
                    year=FuntionHandler.FormatString(year,"0000");
                    year=year.Substring(2,2);
                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "/" + month + "/" + day;
                    break;
                // An unmatched DateFormat, including an unset one, falls back to the
                // two-digit-year YY-MM-DD layout in display cells.
                default:
                    year=FuntionHandler.FormatString(year,"0000");
                    year=year.Substring(2,2);

                    month=FuntionHandler.FormatString(month, "00");
                    day=FuntionHandler.FormatString(day, "00");
                    cell.Text = year + "-" + month + "-" + day;
                    break;
            }

            

            // Worked case: with DateFormat YYYY-MM-DD, Split set to a space and NowFormat
            // HH:MM:SS, the value 5 March 2024 09:07:04 becomes 2024-03-05 09:07:04, provided
            // FormatString pads to its mask.
            if (NowFormat != "")
            {
                cell.Text += this.Split;
                switch(NowFormat)
                {
                    case "HH:MM":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");                        
                        cell.Text = cell.Text+hour + ":" + minute;
                        break;

                    case "HH:MM:SS":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");
                        second=FuntionHandler.FormatString(second, "00");
                        cell.Text = cell.Text+hour + ":" + minute+":"+second;
                        break;

                    case "HH/MM":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");                        
                        cell.Text = cell.Text+hour + "/" + minute;
                        break;

                    case "HH-MM":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");
                        cell.Text = cell.Text+hour + "-" + minute;
                        break;

                    case "HH/MM/SS":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");
                        second=FuntionHandler.FormatString(second, "00");
                        cell.Text = cell.Text+hour + "/" + minute+"/"+second;
                        break;

                    case "HH-MM-SS":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");
                        second=FuntionHandler.FormatString(second, "00");
                        cell.Text = cell.Text+hour + "-" + minute+"-"+second;
                        break;

                    case "HH时MM分":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");
                        cell.Text = cell.Text+hour + "时" + minute+"分";
                        break;
                    case "HH时MM分SS秒":
                        hour=FuntionHandler.FormatString(hour,"00");
                        minute=FuntionHandler.FormatString(minute, "00");
                        second=FuntionHandler.FormatString(second, "00");
                        cell.Text = cell.Text+hour + "时" + minute+"分"+second+"秒";
                        break;

                }
            }
        }

        /// <summary>
        /// Fills edit rows using the same steps as the display handler, with the two helper
        /// instances swapping roles; the cell still receives plain text, and no input control is
        /// added here.
        /// </summary>
        private void cell_EditDataBinding(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.TableCell cell = (System.Web.UI.WebControls.TableCell)sender;
            JalneMex.Service.JudgeFunction judge = new JalneMex.Service.JudgeFunction();
            JalneMex.Service.JudgeFunction FuntionHandler = new JalneMex.Service.JudgeFunction();

            DataView dv = (DataView)this.Owner.DataSource;
            int row = this.Owner.PageSize * this.Owner.CurrentPageIndex;

            DataGridItem dItem = (DataGridItem)cell.NamingContainer;
            if (dItem.ItemIndex < 0 || dItem.ItemIndex > dv.Count - 1)
                return;

            if(Convert.IsDBNull(dv[row+dItem.ItemIndex][this.DataField]))
            {
                cell.Text="";
                return;
            }
                

            // As in the display handler, this only checks whether FormatDate returns an empty
            // result; the value itself is not used.
            string strDate=FuntionHandler.FormatDate(dv[row+dItem.ItemIndex][this.DataField].ToString());

            //日期格式字符串
            if(strDate=="")
            {
                cell.Text="";
                return;
            }
            DateTime r = DateTime.Parse(dv[row + dItem.ItemIndex][this.DataField].ToString());
            string year,month,day,hour,minute,second;
            year=r.Year.ToString();
            month=r.Month.ToString();
            day=r.Day.ToString();
            hour=r.Hour.ToString();
            minute=r.Minute.ToString();
            second=r.Second.ToString();
            switch (DateFormat)
            {
                case "YYYY-MM-DD":
                    year=judge.FormatString(year,"0000");
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "-" + month + "-" + day;
                    break;
                case "YYYY年MM月DD号":
                    year=judge.FormatString(year,"0000");
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "年" + month + "月" + day + "号";
                    break;
                case "YYYY/MM/DD":
                    year=judge.FormatString(year,"0000");
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "/" + month + "/" + day;
                    break;
                case "YY-MM-DD":
                    year=judge.FormatString(year,"0000");
                    year=year.Substring(2,2);
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "-" + month + "-" + day;
                    break;
                case "YY年MM月DD号":
                    year=judge.FormatString(year,"0000");
                    year=year.Substring(2,2);
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "年" + month + "月" + day + "号";
                    break;
                case "YY/MM/DD":
                    year=judge.FormatString(year,"0000");
                    year=year.Substring(2,2);
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "/" + month + "/" + day;
                    break;
                // Here the fallback keeps the four-digit year, unlike the display handler's
                // two-digit default.
                default:
                    year=judge.FormatString(year,"0000");
                    month=judge.FormatString(month, "00");
                    day=judge.FormatString(day, "00");
                    cell.Text = year + "-" + month + "-" + day;
                    break;
            }



            if (NowFormat != "")
            {
                cell.Text += this.Split;
                switch(NowFormat)
                {
                    case "HH:MM":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");                        
                        cell.Text = cell.Text+hour + ":" + minute;
                        break;

                    case "HH:MM:SS":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");
                        second=judge.FormatString(second, "00");
                        cell.Text = cell.Text+hour + ":" + minute+":"+second;
                        break;

                    case "HH/MM":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");                        
                        cell.Text = cell.Text+hour + "/" + minute;
                        break;

                    case "HH-MM":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");
                        cell.Text = cell.Text+hour + "-" + minute;
                        break;

                    case "HH/MM/SS":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");
                        second=judge.FormatString(second, "00");
                        cell.Text = cell.Text+hour + "/" + minute+"/"+second;
                        break;

                    case "HH-MM-SS":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");
                        second=judge.FormatString(second, "00");
                        cell.Text = cell.Text+hour + "-" + minute+"-"+second;
                        break;

                    case "HH时MM分":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");
                        cell.Text = cell.Text+hour + "时" + minute+"分";
                        break;
                    case "HH时MM分SS秒":
                        hour=judge.FormatString(hour,"00");
                        minute=judge.FormatString(minute, "00");
                        second=judge.FormatString(second, "00");
                        cell.Text = cell.Text+hour + "时" + minute+"分"+second+"秒";
                        break;

                }

            }

        }

        /// <summary>
        /// Reads as the empty string when it has never been set.
        /// </summary>
        public string ColumnName
        {
            set { ViewState["ColumnName"] = value; }
            get
            {
                if (ViewState["ColumnName"] == null)
                    return "";
                return ViewState["ColumnName"].ToString();
            }
        }

        public JalneMex.DataType ColumnType
        {
            set { ViewState["ColumnType"] = value; }
            get
            {
                // A column whose type was never set reports DataType.STR.
                if (ViewState["ColumnType"] == null)
                    return JalneMex.DataType.STR;
                return (JalneMex.DataType)ViewState["ColumnType"];
            }
        }

        public object ColumnValue
        {
            set { ViewState["ColumnValue"] = value; }
            get
            {
                if (ViewState["ColumnValue"] == null)
                    return null;
                return ViewState["ColumnValue"];
            }
        }

        public bool ColumnIsShow
        {
            set { ViewState["ColumnIsShow"] = value; }
            get
            {
                // An unset value means hidden: the getter returns false until a value is assigned,
                // and the stored value is then unboxed as bool.
                if (ViewState["ColumnIsShow"] == null)
                    return false;
                return (bool)ViewState["ColumnIsShow"];
            }
        }

        #endregion


    }
}
