/*
 * Builds ADO.NET DataTables and DataRows whose columns mirror a data window's child controls or a
 * grid's columns, so the values entered in a form can be passed on as rows. The private
 * CreateTable(Control) fixes the schema. CreateDataTableR, CreateOldDr and CreateNewDr each call
 * it and then fill rows using the same control filter, so every column name they index already
 * exists. The dataWindow argument must also implement IDataWindow, because its TableName and
 * PrimaryKeys are read through a cast.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using JalneMex.Common;
using JalneMex.Web.UI.WebControls.EzDataGrid;

namespace JalneMex.Web.Service
{
	public sealed class WebDataService
	{
		/// <summary>
		/// create new dataTable by datawindow
		/// </summary>
		private static System.Data.DataTable CreateTable(Control dataWindow)
		{
			System.Data.DataTable aNewDt = new DataTable();
			
			int i=0;
			int j=0;

			//生成DataTable的结构
			for (i=0;i<dataWindow.Controls.Count;i++)
			{
				if (dataWindow.Controls[i] is JalneMex.IEzControl)
				{
					// Only controls with a non-blank column name and ColumnIsShow false become
					// columns. Names are trimmed, so "Id" and " Id " on two controls collide and
					// Columns.Add throws a DuplicateNameException.
					if (((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()!="" && ((IEzControl)dataWindow.Controls[i]).ColumnIsShow ==false)
					{
                        //参数，指出是否为基表的主键
                        EzDataColumn aNew = new EzDataColumn();
						aNew.ColumnName = ((IEzControl)dataWindow.Controls[i]).ColumnName.Trim();
						aNew.ColumnType = ((IEzControl)dataWindow.Controls[i]).ColumnType;
						// A column is marked as a key when its trimmed name equals any trimmed
						// PrimaryKeys entry; the loop stops at the first match.
						for (j=0;j<((IDataWindow)dataWindow).PrimaryKeys.Count;j++)
						{
							if (((IEzControl)dataWindow.Controls[i]).ColumnName.Trim() == ((IDataWindow)dataWindow).PrimaryKeys[j].ToString().Trim())
							{
								aNew.PrimaryKey = true;
								break;
							}
						}
						aNewDt.Columns.Add(aNew);
						
					}
				}
			}
			// The table is named after the window's trimmed TableName, read through the same
			// IDataWindow cast as the keys.
			aNewDt.TableName=((IDataWindow)dataWindow).TableName.Trim();
			return aNewDt;
		}

		/// <summary>
		/// create a dataTable which have two rows 
		/// </summary>
		public static System.Data.DataTable CreateDataTableR(Control dataWindow)
		{

			System.Data.DataRow aNewDr=null;
			System.Data.DataRow aNewDrShow=null;
			int i=0;

			System.Data.DataTable aNewDt = CreateTable(dataWindow);
			// Both rows come from NewRow on the same table and are added in order: row 0 holds
			// each control's ColumnValue and row 1 its displayed ControlText.
			aNewDr = aNewDt.NewRow();
			aNewDrShow = aNewDt.NewRow();

			for (i=0;i<dataWindow.Controls.Count;i++)
			{
				if (dataWindow.Controls[i] is IEzControl && ((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()!="" && ((IEzControl)dataWindow.Controls[i]).ColumnIsShow ==false)
				{
					aNewDr[((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()] = ((IEzControl)dataWindow.Controls[i]).ColumnValue;
					aNewDrShow[((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()] = ((IEzControl)dataWindow.Controls[i]).ControlText;
				}
			}
			aNewDt.Rows.Add(aNewDr);
			aNewDt.Rows.Add(aNewDrShow);
			return aNewDt;

		}

		
		/// <summary>
		/// create  oldDataRow 
		/// </summary>
		public static System.Data.DataRow CreateOldDr(Control dataWindow)
		{
			System.Data.DataRow aOldDr = null;
			int i = 0;
			System.Data.DataTable aNewDt = CreateTable(dataWindow);
			// The row is created but never added to aNewDt, so it stays detached. It carries
			// ColumnValue, the control's stored value, whereas CreateNewDr uses ControlText.
			aOldDr = aNewDt.NewRow();
			for (i=0;i<dataWindow.Controls.Count;i++)
			{
				if (dataWindow.Controls[i] is IEzControl && ((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()!="" && ((IEzControl)dataWindow.Controls[i]).ColumnIsShow ==false)
				{
					aOldDr[((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()] = ((IEzControl)dataWindow.Controls[i]).ColumnValue;
				}
			}
			return aOldDr;

		}

		/// <summary>
		/// create newDataRow			
		/// </summary>
		public static System.Data.DataRow CreateNewDr(Control dataWindow)
		{
			System.Data.DataRow aNewDr = null;
			int i=0;
			System.Data.DataTable aNewDt = CreateTable(dataWindow);
			// Detached row filled from the current ControlText of each qualifying control.
			aNewDr = aNewDt.NewRow();
			for (i=0;i<dataWindow.Controls.Count;i++)
			{
				if (dataWindow.Controls[i] is IEzControl && ((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()!="" && ((IEzControl)dataWindow.Controls[i]).ColumnIsShow==false)
				{
					aNewDr[((IEzControl)dataWindow.Controls[i]).ColumnName.Trim()] = ((IEzControl)dataWindow.Controls[i]).ControlText;
				}
			}
			return aNewDr;

		}

		/// <summary>
		/// create a new DataTable structure by dataGrid
		/// </summary>
		public static System.Data.DataTable CreateTable(EzBaseDataGrid dataWindow)
		{
			System.Data.DataTable aNewDt = new DataTable();

			int i=0;
			int j=0;

			// Same schema rules as the control-based overload, applied to grid columns that
			// implement IBaseGridColumn. The grid itself must implement IDataWindow for the key
			// and table-name casts.
			for (i=0;i<dataWindow.Columns.Count;i++)
			{
				if (dataWindow.Columns[i] is IBaseGridColumn)
				{
					if (((IBaseGridColumn)dataWindow.Columns[i]).ColumnName.Trim()!=""&& ((IBaseGridColumn)dataWindow.Columns[i]).ColumnIsShow ==false)
					{
						EzDataColumn aNew = new EzDataColumn();						
						aNew.ColumnName = ((IBaseGridColumn)dataWindow.Columns[i]).ColumnName.Trim();
						aNew.ColumnType = ((IBaseGridColumn)dataWindow.Columns[i]).ColumnType;
						for (j=0;j<((IDataWindow)dataWindow).PrimaryKeys.Count;j++)
						{
							if (((IBaseGridColumn)dataWindow.Columns[i]).ColumnName.Trim() == ((IDataWindow)dataWindow).PrimaryKeys[j].ToString().Trim())
							{
								aNew.PrimaryKey = true;
								break;
							}
						}
						aNewDt.Columns.Add(aNew);
						
					}
				}
			}			
			aNewDt.TableName=((IDataWindow)dataWindow).TableName.Trim();			
			return aNewDt;
		}
	}
}
