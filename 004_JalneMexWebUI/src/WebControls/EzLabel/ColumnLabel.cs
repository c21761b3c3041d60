/*
 * Label that holds a data column's name, type, value and flags in ViewState for the IEzControl
 * helpers. It hides itself at init, so it carries data without rendering. Unset values read as
 * follows: ColumnName and ControlValue are empty, the type is String, ColumnValue is null,
 * ColumnIsShow is false and ControlReadOnly is true.
 */
namespace JalneMex.Web.UI.WebControls.EzLabel
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	/// <summary>
	///		ColumnLabel 的摘要说明。
	/// </summary>
	public class ColumnLabel : System.Web.UI.WebControls.Label ,IEzControl,IMyControl
	{
		public ColumnLabel():base()
		{

		}


		#region IEzControl 成员

		public string ControlText
		{
			get
			{
				return this.Text ;
			}
			set 
			{
				this.Text = value ;
			}
		}

		public string ControlValue
		{
			get
			{
				if(ViewState["ControlValue"] !=null)
					return ViewState["ControlValue"].ToString();
				return "";
			}
			set 
			{
				ViewState["ControlValue"] = value ;
			}
		}

		public string ColumnName
		{
			get
			{
				if(ViewState["ColumnName"] !=null)
					return ViewState["ColumnName"].ToString();
				return "";
			}
			set 
			{
				ViewState["ColumnName"] = value ;
			}
		}

		public DataType ColumnType
		{
			get
			{
				if(ViewState["ColumnType"] !=null)
					return (DataType)ViewState["ColumnType"];
				return DataType.String;
			}
			set 
			{
				ViewState["ColumnType"] = value;
			}
		}

		public Object ColumnValue
		{
			get
			{
				if(ViewState["ColumnValue"] !=null)
					return ViewState["ColumnValue"];
				return null;
			}
			set 
			{
				ViewState["ColumnValue"] = value ;
			}
		}

		public bool ColumnIsShow
		{
			get
			{
				if(ViewState["ColumnIsShow"] !=null)
					return(bool) ViewState["ColumnIsShow"];
				return false;
			}
			set 
			{
				ViewState["ColumnIsShow"]= value ;
			}
		}

		public void ClearValue()
		{
			// Clears only Text; ControlValue and ColumnValue keep their values.
			this.Text = "";

		}
		#endregion

		#region IMyControl 成员

		public bool ControlReadOnly
		{
			get
			{
				if(ViewState["ControlReadOnly"] !=null)
					return(bool) ViewState["ControlReadOnly"];
				return true;
			}
			// Storing the flag changes nothing else on the label.
			set 
			{
				ViewState["ControlReadOnly"] = value;
			}
		}

		#endregion

		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			// This is set after base init, so any Visible value given in markup before init is
			// overridden.
			this.Visible = false ;
		}
	}
}
