/*
 * Static helpers that act on the direct children of a container control that implement IEzControl.
 * They do not descend into nested controls. Retrieve clears each such child and then copies one
 * field from the first row of a DataView into it. Reset only clears them, and SetReadOnly gives
 * all of them the same read-only flag.
 */
namespace JalneMex.Web.Service

{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using JalneMex.Common;
	/// <summary>
	/// ControlSerive 的摘要说明。
	/// </summary>
	public sealed class ControlSerive
	{
		public ControlSerive()
		{
			
		}
		/// <summary>
		/// 填充数据到控件
		/// </summary>
		/// <param name="dataWindow"></param>
		/// <param name="dv"></param>
		public static void Retrieve(System.Web.UI.Control dataWindow,DataView dv)
		{
			int i=0;
			MyConvert convert = new MyConvert();
			for(i=0;i<dataWindow.Controls.Count;i++)
			{
				if(dataWindow.Controls[i] is IEzControl)
				{
					((IEzControl)dataWindow.Controls[i]).ClearValue();
					// A child is filled only when the view has rows and its ColumnName is not
					// blank; otherwise it stays cleared. The name is trimmed, so " Price " reads
					// column "Price" of row 0, and the same string goes to both ControlText and
					// ColumnValue.
					if(dv.Count>0&&((IEzControl)dataWindow.Controls[i]).ColumnName.Trim() !="")
					{
						((IEzControl)dataWindow.Controls[i]).ControlText = convert.ToString(dv[0][((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()].ToString());
						((IEzControl)dataWindow.Controls[i]).ColumnValue = convert.ToString(dv[0][((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()].ToString());
			
					}
				}
			}
		}

		/// <summary>
		/// 重置控件
		/// </summary>
		/// <param name="dataWindow"></param>
		public static void Reset(System.Web.UI.Control dataWindow)
		{
			int i=0;
			MyConvert convert = new MyConvert();
			for(i=0;i<dataWindow.Controls.Count;i++)
			{
				if(dataWindow.Controls[i] is IEzControl)
				{
					((IEzControl)dataWindow.Controls[i]).ClearValue();
				}
			}
		}

		/// <summary>
		/// 设置控件是否只读
		/// </summary>
		/// <param name="dataWindow"></param>
		/// <param name="flag"></param>
		public static void SetReadOnly(System.Web.UI.Control dataWindow,bool flag)
		{
			int i=0;
			MyConvert convert = new MyConvert();
			for(i=0;i<dataWindow.Controls.Count;i++)
			{
				if(dataWindow.Controls[i] is IEzControl)
				{
					((IEzControl)dataWindow.Controls[i]).ControlReadOnly = flag;
				}
			}
		}

		
	}
}
