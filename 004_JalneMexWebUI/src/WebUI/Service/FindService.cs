/*
 * Builds a WHERE-style condition string from the search controls inside a find window.
 * CreateFilter walks the window's child controls. For each control that implements IEzFindControl,
 * it joins the control's preset FilterCondition and, when the user typed something, a comparison
 * built by the helper matching its ColumnType. The helpers escape or quote the typed text through
 * SqlText and SqlNumber, and ConnectFilter joins the non-blank parts with " and ". The operator
 * text comes from GetFilterExpression.GetExpression, so its spelling is decided there.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using JalneMex.Common;
using JalneMex;

namespace WebUI.Service
{
	public sealed class FindService
	{

		/// <summary>
		/// Private constructor: the class is used only through its static methods.
		/// </summary>
		private FindService()
		{
		}

		/// <summary>
		/// create mdi find window 's filtercondition
		/// </summary>
		public static string CreateFilter(Control dataWindow)
		{
			int i=0;
			string sCondition="";

			for (i=0;i<dataWindow.Controls.Count;i++)
			{
				// A find control is also cast to IEzControl for ColumnType, ColumnName and
				// ControlText, so it must implement both interfaces.
				if (dataWindow.Controls[i] is IEzFindControl)
				{
					// Column types other than the three listed add nothing, not even the control's
					// own FilterCondition.
					switch (((IEzControl)dataWindow.Controls[i]).ColumnType)
					{
						case DataType.AlphabetType :
							// The preset FilterCondition is added even when the box is empty. The
							// typed comparison follows only when the trimmed text is non-blank.
							sCondition = ConnectFilter(sCondition,((IEzFindControl)dataWindow.Controls[i]).FilterCondition);
							if (((IEzControl)dataWindow.Controls[i]).ControlText.Trim() !="")
								sCondition = ConnectFilter(sCondition,MakeFilterFromString(dataWindow.Controls[i]));
							break;
						case DataType.DateTimeType :
							sCondition = ConnectFilter(sCondition,((IEzFindControl)dataWindow.Controls[i]).FilterCondition);
							if (((IEzControl)dataWindow.Controls[i]).ControlText.Trim() !="")
								sCondition = ConnectFilter(sCondition,MakeFilterFromDateTime(dataWindow.Controls[i]));
							break;
						case DataType.NumberType :
							sCondition = ConnectFilter(sCondition,((IEzFindControl)dataWindow.Controls[i]).FilterCondition);
							if (((IEzControl)dataWindow.Controls[i]).ControlText.Trim() !="")
								sCondition = ConnectFilter(sCondition,MakeFilterFromInt(dataWindow.Controls[i]));					
							break;
					}
				}
			}
			return sCondition;
		}
		private static string MakeFilterFromString(Control control)
		{
			string sFilter="";
			// Each case writes the column, the operator and the quoted text, separated by spaces.
			// The Blurry variants add % wildcards: RightBlurry before the text, LeftBlurry after
			// it, and Blurry on both sides, so Blurry with O'Neil gives '%O''Neil%'. Expressions
			// not listed return an empty string, which ConnectFilter then skips.
			switch (((IEzFindControl)control).FindExpression)
			{
				case FilterExpression.Equal:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + " " +GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+ " '"+SqlText(((IEzControl)control).ControlText)+"'";
					break;
				case FilterExpression.NotEqual:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + " " +GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+ " '"+SqlText(((IEzControl)control).ControlText)+"'";
					break;
				case FilterExpression.RightBlurry:					
					sFilter = sFilter + ((IEzControl)control).ColumnName +" "+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + " '%"+SqlText(((IEzControl)control).ControlText)+"'";
					break;
				case FilterExpression.LeftBlurry:					
					sFilter = sFilter +((IEzControl)control).ColumnName +" "+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + " '"+SqlText(((IEzControl)control).ControlText)+"%'";
					break;			
				case FilterExpression.Blurry:					
					sFilter = sFilter + ((IEzControl)control).ColumnName +" "+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + " '%"+SqlText(((IEzControl)control).ControlText)+"%'";
					break;
			}
			return sFilter;
		}

		private static string MakeFilterFromInt(Control control)
		{
			string sFilter="";
			// Unlike the text case, there are no spaces around the operator, and the value comes
			// from SqlNumber. Any expression outside the six comparisons, such as the Blurry ones,
			// returns an empty string.
			switch (((IEzFindControl)control).FindExpression)
			{
				case FilterExpression.Equal:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+SqlNumber(((IEzControl)control).ControlText);
					break;
				case FilterExpression.NotEqual:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+SqlNumber(((IEzControl)control).ControlText);
					break;
				case FilterExpression.Greater:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+SqlNumber(((IEzControl)control).ControlText);
					break;			
				case FilterExpression.GreaterOrEqual:					
					sFilter = sFilter +((IEzControl)control).ColumnName + GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+SqlNumber(((IEzControl)control).ControlText);
					break;			
				case FilterExpression.Less:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+SqlNumber(((IEzControl)control).ControlText);
					break;
				case FilterExpression.LessOrEqual:					
					sFilter = sFilter + ((IEzControl)control).ColumnName + GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression)+SqlNumber(((IEzControl)control).ControlText);
					break;
			}
			return sFilter;
		}
		/// <summary>
		/// Compares whole days: the day difference from 'text' to column, op 0, so Equal matches any time on
		/// the given date. Expressions not listed yield an empty string.
		/// </summary>
		private static string MakeFilterFromDateTime(Control control)
		{
			string sFilter="";
			switch (((IEzFindControl)control).FindExpression)
			{
				// Equal and NotEqual put the column first; the other four put the typed date
				// first. DateDiff(day, a, b) counts day boundaries from a to b, so in those four
				// the result is positive when the column's date falls after the typed date.
				case FilterExpression.Equal:					
					sFilter = sFilter + "DateDiff(day," + ((IEzControl)control).ColumnName + ",'" + SqlText(((IEzControl)control).ControlText) + "')"
						+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + "0";
					break;
				case FilterExpression.NotEqual:					
					sFilter = sFilter + "DateDiff(day," + ((IEzControl)control).ColumnName + ",'" + SqlText(((IEzControl)control).ControlText) + "')"
						+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + "0";
					break;
				case FilterExpression.Greater:					
					sFilter = sFilter + "DateDiff(day,'" + SqlText(((IEzControl)control).ControlText) + "'," + ((IEzControl)control).ColumnName + ")"
						+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + "0";
					break;			
				case FilterExpression.GreaterOrEqual:					
					sFilter = sFilter + "DateDiff(day,'" + SqlText(((IEzControl)control).ControlText) + "'," + ((IEzControl)control).ColumnName + ")"
						+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + "0";
					break;			
				case FilterExpression.Less:					
					sFilter = sFilter + "DateDiff(day,'" + SqlText(((IEzControl)control).ControlText) + "'," + ((IEzControl)control).ColumnName + ")"
						+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + "0";
					break;
				case FilterExpression.LessOrEqual:					
					sFilter = sFilter + "DateDiff(day,'" + SqlText(((IEzControl)control).ControlText) + "'," + ((IEzControl)control).ColumnName + ")"
						+ GetFilterExpression.GetExpression(((IEzFindControl)control).FindExpression) + "0";
					break;
			}
			return sFilter;
		}

		/// <summary>
		/// escape single quotes for a sql string literal
		/// </summary>
		private static string SqlText(string text)
		{
			if (text == null)
				return "";
			// Doubles every single quote so the text stays inside one literal, e.g. O'Neil becomes
			// O''Neil.
			return text.Replace("'","''");
		}

		/// <summary>
		/// keep a valid number as it is, otherwise write it as a quoted literal
		/// </summary>
		private static string SqlNumber(string text)
		{
			decimal number;
			// Parsing uses the invariant culture with NumberStyles.Float, which allows a sign, a
			// decimal point and an exponent but no thousands separator. So "12.5" and "-3e2" pass
			// through unchanged, while "1,000" becomes '1,000'.
			if (text != null && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return text;
			return "'" + SqlText(text) + "'";
		}

		/// <summary>
		/// Concatenate filter
		/// </summary>
		private static string ConnectFilter(string condition,string parm)
		{
			// Blank parts are dropped and the rest are trimmed before joining. For example,
			// condition "A=1" with parm " B=2 " gives "A=1 and B=2", while an empty condition just
			// takes "B=2".
			if (parm.Trim() != "")
			{
				if (condition != "")
				{
					condition = condition + " and "+ parm.Trim();
				}
				else
					condition = parm.Trim();
				return condition;
			}
			else
				return condition;
		}

	}
}
