/*
 * A DataGrid column that shows a numeric field as formatted money or percent text. InitializeCell
 * hooks a data-binding handler to each cell. When the grid binds, that handler finds the row in
 * the grid's DataView by DataSetIndex. It then passes the field's text to InstanceMoney or
 * InstancePercent, chosen by EditStyle, and these pick a layout by Format. Format, DataField,
 * EditStyle and Unit live in ViewState, and edit rows get the same read-only text as display rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalneMex.Common ;
using JalneMex.Service ;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	public class EditMaskColumn : DataGridColumn ,IBaseGridColumn
	{
		private MyConvert convert = new MyConvert() ;


		public string Format
		{
			get
			{
				return convert.ToString(this.ViewState["Format"]);
			}
			set
			{
				this.ViewState["Format"] = value ;
			}
		}

		public string DataField
		{
			get
			{
				return convert.ToString(this.ViewState["DataField"]);
			}
			set
			{
				 this.ViewState["DataField"] = value ;
			}
		}

		public string EditStyle
		{
			get
			{
				return convert.ToString(this.ViewState["EditStyle"]);
			}
			set
			{
				this.ViewState["EditStyle"] = value ;
			}
		}

		public string Unit
		{
			get
			{
				return convert.ToString(this.ViewState["Unit"]);
			}
			set
			{
				this.ViewState["Unit"] = value ;
			}
		}
		
		public EditMaskColumn()
		{
		}

		public override void InitializeCell(TableCell cell, int columnIndex, ListItemType itemType) 
		{
			base.InitializeCell(cell, columnIndex, itemType);
			// Only the header sets its text directly. Every other item type binds later, and
			// footer, pager and separator cells fall to default, where the handler's guard stops
			// them.
			switch (itemType) 
			{
				case System.Web.UI.WebControls.ListItemType.Header:
					cell.Text = this.HeaderText;
					break;
				case System.Web.UI.WebControls.ListItemType.Item:
					cell.DataBinding += new EventHandler(cell_DataBinding);
					break;
				case System.Web.UI.WebControls.ListItemType.AlternatingItem:
					cell.DataBinding += new EventHandler(cell_DataBinding);
					break;
				case System.Web.UI.WebControls.ListItemType.EditItem:
					cell.DataBinding += new EventHandler(cell_EditDataBinding);
					break;
					//以上为扩展列编辑控件的四种形式需要的代码，分别为颁布表头、普通行、非编辑状态交替行和编辑状态的行
					//以下为扩展列选中行（ListItemType.SelectedItem）和尾注（ListItemType.Footer）等其他模式所需要的代码。
				case System.Web.UI.WebControls.ListItemType.SelectedItem:
					cell.DataBinding += new EventHandler(cell_DataBinding);
					break;
				default: 
					cell.DataBinding += new EventHandler(cell_DataBinding);
					break;
			}
		}

		private void cell_DataBinding(object sender, EventArgs e) 
		{
			// Get the DataGridCell object out of the sender.
			TableCell cell = (TableCell)sender;
			JudgeFunction judgeRole = new JudgeFunction();
			// The grid's DataSource must be a DataView, or this cast throws. It is set because
			// DataBinding fires inside the grid's DataBind.
			DataView data = (DataView)Owner.DataSource ;
			// Header, footer and pager items have ItemIndex -1, and the guard below returns for
			// them. It also returns when DataSetIndex lies past the end of the view.
			DataGridItem item = (DataGridItem)cell.NamingContainer;
			//生成单元格控制代码 
			if (item.ItemIndex < 0 || item.DataSetIndex > data.Count - 1 )
				return ;
			if (Convert.IsDBNull(data[item.DataSetIndex][DataField]))
			{
				cell.Text = "" ;
			}
			else
			{
				// An EditStyle other than Money or Percent sets no text, so a non-null value then
				// shows as an empty cell.
				switch (EditStyle)
				{
					case "Money":
						cell.Text = this.InstanceMoney(data[item.DataSetIndex][DataField].ToString());
						break;
					case "Percent":
						cell.Text = this.InstancePercent(data[item.DataSetIndex][DataField].ToString());
						break;
				}
			}
		}

		/// <summary>
		/// Repeats the display handler's steps, so an edit row shows formatted text and offers no
		/// input control.
		/// </summary>
		private void cell_EditDataBinding(object sender, EventArgs e) 
		{
			// Get the DataGridCell object out of the sender.
			TableCell cell = (TableCell)sender;
			JudgeFunction judgeRole = new JudgeFunction();
			DataView data = (DataView)Owner.DataSource ;
			DataGridItem item = (DataGridItem)cell.NamingContainer;
			if (item.ItemIndex < 0 || item.DataSetIndex > data.Count - 1)
				return ;
			//生成编辑模式下单元格控制代码 
			if (Convert.IsDBNull(data[item.DataSetIndex][DataField]))
			{
				cell.Text = "" ;
			}
			else
			{
				switch (EditStyle)
				{
					case "Money":
						cell.Text = this.InstanceMoney(data[item.DataSetIndex][DataField].ToString());
						break;
					case "Percent":
						cell.Text = this.InstancePercent(data[item.DataSetIndex][DataField].ToString());					
						break;
				}
			}
		}


		/// <summary>
		/// Format 1 and 2 group the digits, while 3 and 4 keep the raw text; 1 and 3 put Unit after
		/// the value, and 2 and 4 put it before. For example, "-1234567.5" with Format 2 and Unit
		/// "$" gives "$-1,234,567.5". Any other Format returns an empty string, and an exception
		/// returns the fixed fallback text.
		/// </summary>
		private string InstanceMoney(string parm)
		{
			try
			{
				string money = "";
				switch (this.Format)
				{
					case "1":
						money  = HttpUtility.HtmlEncode(this.CreateMoney(parm));
						money += this.Unit;
						break;
					case "2":
						money = HttpUtility.HtmlEncode(this.CreateMoney(parm));
						money = this.Unit + money;
						break;
					case "3":
						money  = HttpUtility.HtmlEncode(parm);
						money += this.Unit;
						break;
					case "4":
						money = HttpUtility.HtmlEncode(parm);
						money = this.Unit + money;
						break;
				}

				return money ;
				
			}
			catch
			{
				return "不合法";
			}
		}

		/// <summary>
		/// Format 1 treats the value as a fraction, so "0.25" becomes 25 and then "25%". Format 2
		/// appends the sign as is, so "25" gives "25%". Any other Format returns an empty string,
		/// and text that double.Parse rejects returns the fallback.
		/// </summary>
		private string InstancePercent(string parm)
		{
			try
			{
				string percent = "";
				double pValue = 0;

				pValue  = double.Parse(parm);
				switch (this.Format)
				{
					case "1":
						pValue  = pValue * 100 ;
						percent = pValue.ToString() + "%";
						break;
					case "2":
						percent = pValue.ToString() + "%";
						break;
				}				

				return percent ;
				
			}
			catch
			{
				return "不合法";
			}
		}

		/// <summary>
		/// Splits off the sign and the decimal part, then takes three digits at a time from the
		/// right. For "-1234567.5", the sign is "-", the decimal part is ".5" and "1234567" is
		/// left. The loop takes "567" and then "234", and the remaining "1" is put in front, giving
		/// "-1,234,567.5". Three or fewer digits pass through unchanged, and the decimal part is
		/// never rounded.
		/// </summary>
		private string CreateMoney(string parm)
		{
			string moneyValue = "" ;
			string sign = "" ;
			string decimalPart = "" ;
			if (parm.StartsWith("-"))
			{
				sign = "-";
				parm = parm.Substring(1);
			}
			int pointIndex = parm.IndexOf('.');
			if (pointIndex >= 0)
			{
				decimalPart = parm.Substring(pointIndex);
				parm = parm.Substring(0, pointIndex);
			}
			if (parm.Length > 3 )
			{
				while (parm.Length > 3)
				{
					string midValue = parm.Substring(parm.Length - 3 , 3);
					parm = parm.Substring(0, parm.Length - 3 );
					if (moneyValue == "")
					{
						moneyValue = midValue;
					}
					else
					{
						moneyValue = midValue + "," + moneyValue ;
					}
				}
				moneyValue = parm + "," + moneyValue;
			}
			else
				moneyValue = parm ;

			return sign + moneyValue + decimalPart ;
		}
		#region IBaseGridColumn 成员

		/// <summary>
		/// All four IBaseGridColumn members are kept in ViewState. A missing entry reads as "",
		/// DataType.STRING, null and false respectively.
		/// </summary>
		public string ColumnName
		{
			get
			{
				if (this.ViewState["ColumnName"]!=null)
					return this.ViewState["ColumnName"].ToString();
				return "" ;
			}
			set
			{
				this.ViewState["ColumnName"] = value ;
			}
		}

		public DataType ColumnType
		{
			get
			{
				if (this.ViewState["ColumnType"]!=null)
					return (DataType)this.ViewState["ColumnType"];
				return DataType.STRING;
			}
			set
			{
				this.ViewState["ColumnType"] = value ;
			}
		}

		public object ColumnValue
		{
			get
			{
				if (this.ViewState["ColumnValue"]!=null)
					return this.ViewState["ColumnValue"];
				return null;
			}
			set
			{
				this.ViewState["ColumnValue"] = value ;
			}
		}

		public bool ColumnIsShow
		{
			get
			{
				if (this.ViewState["ColumnIsShow"]!=null)
					return (bool)this.ViewState["ColumnIsShow"];
				return false ;
			}
			set
			{
				this.ViewState["ColumnIsShow"] = value ;
			}
		}

		#endregion
	}
}
