/*
 * Treats a panel of BaseRadioButton children as one field: the checked child's ControlValue is the
 * group's text. Every operation scans only the direct Controls collection and skips anything that
 * is not a BaseRadioButton. Reading picks the first checked child, writing checks those whose
 * value matches and unchecks the rest, and the read-only flag is stored in ViewState and pushed to
 * the children's Enabled state when it is set.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalneMex;

namespace JalneMex.Web.UI.WebControls.EzRadioButton
{
	/// <summary>
	/// 单选按钮组控件,包含单选按钮控件
	/// </summary>
	public class BaseRadioButtonGroup : Panel, IEzControl,IMyControl
	{
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public BaseRadioButtonGroup()
		{
			
		}

		#region IEzControl 成员
		//字段的输入值、验证不能直接用于控件内部
		/// <summary>
		/// 控件输入值定义
		/// </summary>
		public string ControlText
		{
			get
			{
				//返回控件包含的子控件的值
				for( int i = 0; i < this.Controls.Count;i++)
				{
					if( this.Controls[i] is BaseRadioButton)
					{
						// The scan stops at the first checked child, so if several are checked,
						// the earliest in Controls wins; with none checked the result is "".
						if( ((BaseRadioButton)this.Controls[i]).Checked )
						{
							return ((BaseRadioButton)this.Controls[i]).ControlValue;
						}
					}
				}
				return "";
			}
			set
			{
				//写控件的值,遍历子控件根据其值为其赋值
				for( int i = 0; i < this.Controls.Count;i++)
				{
					if( this.Controls[i] is BaseRadioButton)
					{
						// Every child whose ControlValue equals the new value is checked, so
						// duplicate values leave more than one checked. A value that matches none
						// unchecks all.
						if( ((BaseRadioButton)this.Controls[i]).ControlValue  == value)
						{
							((BaseRadioButton)this.Controls[i]).Checked = true;
						}
						else
							((BaseRadioButton)this.Controls[i]).Checked = false;
					}
				}
			}
		}
		/// <summary>
		/// 在控件组里即多个对象的取值是不同的
		/// </summary>
		public string ControlValue
		{
			get
			{
				if( this.ViewState["ControlValue"] !=null )
					return this.ViewState["ControlValue"].ToString();
				else
					return "";
			}
			set
			{
				this.ViewState["ControlValue"] = value;
			}
		}
		/// <summary>
		/// 控件与字段对照的字段名
		/// </summary>
		public string ColumnName
		{
			get
			{
				if( this.ViewState["ColumnName"] != null )
					return this.ViewState["ColumnName"].ToString();
				else
					return "";
			}
			set
			{
				this.ViewState["ColumnName"] = value;
			}
		}
		/// <summary>
		/// 控件与字段对照的字段类型
		/// </summary>
		public DataType ColumnType
		{
			get
			{
				if( this.ViewState ["ColumnType"] != null)
					return (DataType)this.ViewState ["ColumnType"];
				else
					return DataType.None ;
			}
			set
			{
				this.ViewState ["ColumnType"] = value;
			}
		}
		/// <summary>
		/// 控件与字段对应的值
		/// </summary>
		public object ColumnValue
		{
			get
			{
				if( this.ViewState ["ColumnValue"] != null)
					return this.ViewState ["ColumnValue"];
				else
					return null;
			}
			set
			{
				this.ViewState ["ColumnValue"] = value;
			}
		}
		/// <summary>
		/// 控件是否显示的标识
		/// </summary>
		public bool ColumnIsShow
		{
			get
			{
				if( this.ViewState ["ColumnIsShow"] != null)
					return (bool)this.ViewState ["ColumnIsShow"];
				else
					return false;
			}
			set
			{
				this.ViewState ["ColumnIsShow"] = value;
			}
		}

		/// <summary>
		/// 清除控件的值
		/// </summary>
		public void ClearValue()
		{
			//清除控件集的值
			for( int i = 0; i < this.Controls.Count;i++)
			{
				// Only direct BaseRadioButton children are unchecked; ViewState entries such as
				// ControlValue are left unchanged.
				if( this.Controls[i] is BaseRadioButton)
				{
					((BaseRadioButton)this.Controls[i]).Checked = false;
				}
			}
		}

		/// <summary>
		/// 控件只读属性
		/// </summary>
		public bool ControlReadOnly
		{
			get
			{
				// Unlike the other flags here, this defaults to true when never set. The getter
				// reads only ViewState, not the children's actual Enabled state.
				if( this.ViewState ["ControlReadOnly"] != null)
					return (bool)this.ViewState ["ControlReadOnly"];
				else
					return true;
			}
			set
			{
				this.ViewState ["ControlReadOnly"] = value;
				//设置子控件的可用属性
				for( int i = 0; i < this.Controls.Count;i++)
				{
					// Enabled is set to the inverse of the flag on the children present at the
					// time of the call; buttons added afterwards keep their own state.
					if( this.Controls[i] is BaseRadioButton)
					{
						((BaseRadioButton)this.Controls[i]).Enabled = !value;
					}
				}
			}
		}
		
		
		#endregion


	}
}
