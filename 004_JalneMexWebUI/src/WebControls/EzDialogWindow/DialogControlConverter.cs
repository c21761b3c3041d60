/*
 * Gives the design-time property grid a sorted drop-down of the IDs of the container's controls
 * that derive from DialogWindowBase, while still allowing any other text to be typed in.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace JalneMex.Web.UI.WebControls.EzDialogWindow
{
	public class DialogControlConverter : StringConverter
	{
		//是否支持值的列出	
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		//不限于列表值;也可以输入
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}

		//使用GetStandardValues返回标准的键值对供选择
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Without a design context or container there is nothing to list, so null is returned.
			if (context == null || context.Container == null) 
			{
				return null;
			}
			object[] array = this.GetControls(context.Container);
			if (array != null) 
			{
				return new StandardValuesCollection(array);
			}
			return null;
		}
		/// <summary>
		/// 增添列表值
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		private object[] GetControls(IContainer container)
		{
			ArrayList list = new ArrayList();
			foreach (IComponent component in container.Components) 
			{
				Control control = component as Control;
				// Pages and controls with a null or empty ID are skipped, since only an ID can be
				// offered as a choice.
				if ((((control != null) && !(control is Page)) && ((control.ID != null) && (control.ID.Length != 0))) && this.IncludeControl(control))
				{
					list.Add(control.ID);
				}
			}
			// Comparer.Default sorts the ID strings so the drop-down lists them in order.
			list.Sort(Comparer.Default);
			return list.ToArray();
		}
		private bool IncludeControl(Control serverControl)
		{
			return (serverControl is DialogWindowBase);
		}
	}
}
