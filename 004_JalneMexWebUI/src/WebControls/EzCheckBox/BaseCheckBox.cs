using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace JalneMex.Web.UI.WebControls.EzCheckBox
{
	/// <summary>
	/// 实现一般的IEzControl，IMyControl接口，形成EzCheckBox类的基础
	/// </summary>
	public class BaseCheckBox : CheckBox,IEzControl,IMyControl
	{
		public BaseCheckBox()
		{						
		}


		#region 实体字段
		# region IEzControl成员

		/// <summary>
		/// Get or set the display text of this CheckBox.
		/// </summary>
		public string ControlText
		{
			get
			{				
				// A checked box reports ControlValue. An unchecked box reports the last text
				// stored by the setter.
				if(this.Checked )
				{
					if(ViewState["ControlValue"]!=null) return ViewState["ControlValue"].ToString();
					else return "";
				}
				else
				{
					return ViewState["ControlText"]==null?"":ViewState["ControlText"].ToString();
				}
			}
			set
			{

				// Example with ControlValue "Y": setting "Y" checks the box, while setting "N"
				// unchecks it and stores "N", which the getter then returns. Setting ControlValue
				// afterwards does not change Checked.
				if(ViewState["ControlValue"]!=null)
				{
					if(value==ViewState["ControlValue"].ToString())
					{
						this.Checked = true ;
					}
					else
					{
						this.Checked = false ;
						ViewState["ControlText"] = value;
					}
				}
				else
				{
					// With no ControlValue stored, any value leaves the box unchecked.
					this.Checked = false ;
					ViewState["ControlText"] = value ;
				}
				
			}
			
		}

		/// <summary>
		/// if this checkbox is checked,the value of checkbox;other the text of checkbox.
		/// </summary>
		public string ControlValue
		{
			get
			{
				if(ViewState["ControlValue"]!=null) 
					return ViewState["ControlValue"].ToString();
				else 
					return "";
			}
			set
			{
				ViewState["ControlValue"] = value ;
			}
			
		}

		/// <summary>
		/// Get or set the column name that is mapped to this CheckBox in the datasource.
		/// </summary>
		public string ColumnName
		{
			get
			{
				if (ViewState[("ColumnName")] == null)
				{
					return "";
				}
				return Convert.ToString(ViewState[("ColumnName")]);
			}
			set
			{
				ViewState[("ColumnName")] = value;
			}

		}

		/// <summary>
		/// Get or set the data type of this checkBox's column.The data type must be DataType.
		/// </summary>
		public DataType ColumnType
		{
			get
			{
				if (ViewState[("ColumnType")] == null)
				{
					// An unset type reads as DataType.String.
					return DataType.String;
				}
				return ((DataType)ViewState[("ColumnType")]);
			}
			set
			{
				ViewState[("ColumnType")] = value;
			}
			
		}

		/// <summary>
		/// Get or set this column value of a checkBox in the datasource(initValue=null).
		/// </summary>
		public object ColumnValue
		{
			get
			{
				if (ViewState[("ColumnValue")] == null)
				{
					return null;
				}
				return ViewState[("ColumnValue")];
			}
			set
			{
				ViewState[("ColumnValue")] = value;
			}
			
		}


		/// <summary>
		/// if this checkbox is checked or has a value that mapping the data in datasource,this property is true,
		///other is false.
		/// </summary>
		public bool ColumnIsShow
		{
			get
			{
				if (ViewState[("ColumnIsShow")] == null)
				{
					return false;
				}
				return Convert.ToBoolean(ViewState[("ColumnIsShow")]);
			}
			set
			{
				ViewState[("ColumnIsShow")] = value;
			}
		}


		/// <summary>
		/// Clear a checkbox's value.
		/// </summary>
		public void ClearValue()
		{
			// Clears the caption, the check and the stored text; ControlValue, the value that
			// checks the box, stays.
			Text = "";					
			this.Checked = false ;
			ViewState["ControlText"] = null ;
		}

		/// <summary>
		/// Set checkbox read only.
		/// </summary>
		public bool ControlReadOnly
		{
			get
			{
				if(ViewState["ControlReadOnly"]!=null)
					return (bool)ViewState["ControlReadOnly"] ;
				else
					return true ;//如果没有存储值，则表明是只读
				
			}
			set
			{
				ViewState["ControlReadOnly"] = value ;
				if(value)
				{
					this.Enabled = false ;
				}				
				else
				{
					this.Enabled = true ;
				}

			}
		}
		#endregion
		#endregion
		

	}
}
