/*
 * A RadioButton that implements IEzControl and IMyControl through view-state properties, and ties
 * its checked state to ControlValue. Assigning ControlText checks the button when the new text
 * equals ControlValue and unchecks it otherwise. Setting ControlReadOnly stores the flag and also
 * turns Enabled off or on.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JalneMex.Service;

namespace JalneMex.Web.UI.WebControls.EzRadioButton
{
    public class BaseRadioButton : RadioButton,IEzControl,IMyControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseRadioButton()
        { 
        }

      #region 成员 IWebControl
      /// <summary>
      /// 控件的文本
      /// </summary>
      public string ControlText
      {
         get
         {
            return this.Text;
            
         }
         // The comparison uses ControlValue as it is at assignment time, so ControlValue must be
         // set first; e.g. ControlValue "M" then ControlText "M" checks the button, and
         // ControlText "F" unchecks it. A null text never matches, because ControlValue returns ""
         // when unset.
         set
         {
            this.Text =value;
				//打开选择
			if (value==ControlValue)
			{
				this.Checked=true;
			}
			else
			{
				this.Checked=false;
			}
         }
      }
      /// <summary>
      /// 控件被创建传过的参数
      /// </summary>
      public string ControlValue
      {
         get
         {
				// Returns an empty string, never null, until a value is set.
				if(ViewState["ControlValue"]!=null)
					return ViewState["ControlValue"].ToString();
				else
					return "";
         }
         set
         {
            ViewState["ControlValue"]=value;
         }
      }
		/// <summary>
		/// 作用:保存的数据列名称
		/// </summary>
		public string ColumnName
		{
			get
			{
				if(ViewState["ColumnName"]!=null)
					return ViewState["ColumnName"].ToString();
				else
					return "";
			}
			set
			{
				ViewState["ColumnName"]=value;
			}
		}
       /// <summary>
      /// 行字段类型
      /// </summary>
      public DataType ColumnType
      {
         get
         {
            // Defaults to StringType until a type is set.
            if(ViewState["ColumnType"]!=null)
               return (DataType)ViewState["ColumnType"];
            else
               return DataType.StringType;
         }
         set
         {
            ViewState["ColumnType"]=value;
         }
      }
      /// <summary>
      /// 毎个控件的值
      /// </summary>
      public object ColumnValue
      {
         get
         {
            if(ViewState["ColumnValue"]!=null)
               return ViewState["ColumnValue"];
            else
               return null;
         }
         set
         {
            ViewState["ColumnValue"]=value;
         }
      }
      /// <summary>
      /// 用于控件显示或不显示
      /// </summary>
      public bool ColumnIsShow
      {
         get
         {
            // Defaults to false until set.
            if(ViewState["ColumnIsShow"]!=null)
               return (bool)ViewState["ColumnIsShow"];
            else
               return false;
         }
         set
         {
            ViewState["ColumnIsShow"]=value;
         }
      }
      /// <summary>
      /// 清除控件的值
      /// </summary>
      public void ClearValue()
      {
         // Clears Text only; Checked and the view-state values stay unchanged.
         Text="";
      }
      /// <summary>
      /// 是否只能读控件的值
      /// </summary>
      public bool ControlReadOnly
      {
         get
         {
            // Defaults to true, but that default does not touch Enabled; only an explicit set
            // changes Enabled.
            if(ViewState["ControlReadOnly"]!=null)
               return (bool)ViewState["ControlReadOnly"];
            else
               return true;
         }
         set
         {
				//打开或关闭控件
				ViewState["ControlReadOnly"]=value;
				// true disables the button and false enables it again.
				Enabled=!value;
         }
      }
      #endregion
    }
}
