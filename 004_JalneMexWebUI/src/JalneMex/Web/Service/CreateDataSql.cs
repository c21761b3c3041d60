/*
 * Builds SQL text for saving a DataRow: insert, update and delete statements, plus Count(*)
 * queries that test whether a key is already taken. Each public method first collects the columns
 * flagged PrimaryKey, then joins per-column fragments with commas or " and ". The private Format
 * helpers turn a value into SQL text by its DataType. Strings pass through
 * JudgeFunction.ReplaceChar and are quoted, dates have their single quotes doubled and are quoted,
 * and numbers are checked by FormatNumberValue and left unquoted. Where an old row is taken, it
 * supplies the key values of the row as it was before editing.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using JalneMex.Common;
using JalneMex.Service;

namespace JalneMex.Web.Service
{
	/// <summary>
	/// CreateDataSql 的摘要说明。
	/// </summary>
	public sealed class CreateDataSql
	{
		public CreateDataSql()
		{
		}

		/// <summary>
		/// 作用:得到检查是否主键重复的Sql
		/// </summary>
		/// <param name="dr">要保存的DataRow</param>
		/// <returns>Sql语句</returns>
		public static string CheckPrimary(System.Data.DataRow dr)
		{
			string strSql="";
			string tableName="";
			string conditionSql="";
			System.Collections.ArrayList primaryKeyList=new ArrayList();
			int i=0;
			//得到主键,如果没有则返回为空
			for(i=0;i<dr.Table.Columns.Count;i++)
			{
				// Every column is cast to EzDataColumn, so a table holding a plain DataColumn
				// makes this throw InvalidCastException.
				EzDataColumn dc=(EzDataColumn)dr.Table.Columns[i];
				if(dc.PrimaryKey)
				{
					primaryKeyList.Add(dc.ColumnName.Trim());
				}
			}
			// With no key column there is nothing to test, so null is returned instead of SQL, and
			// callers must check for it.
			if(primaryKeyList.Count>0)
			{
				tableName=dr.Table.TableName.Trim();					
				for(i=0;i<primaryKeyList.Count;i++)
				{
					if(i==0)
					{
						// The first key opens the condition with no leading " and ", and later
						// keys are appended after one; e.g. numeric keys A=1 and B=2 give "A=1 and
						// B=2".
						conditionSql=FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),dr[primaryKeyList[i].ToString()].ToString());
					}
					else
					{
						conditionSql=conditionSql+" and "+FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),dr[primaryKeyList[i].ToString()].ToString());
					}
				}
				// A count above zero means a stored row already holds these key values.
				strSql="Select Count(*) from "+tableName+" where "+conditionSql;
				return strSql;
			}
			else
				return null;			
		}

		/// <summary>
		/// 作用:得到检查是否主键重复的Sql
		/// </summary>
		/// <param name="dr">要保存的DataRow</param>
		/// <returns>Sql语句</returns>
		public static string CheckUpdateSql(System.Data.DataRow dr,System.Data.DataRow oldDr)
		{
			string strSql="";
			string tableName="";
			string conditionSql="";
			string oldConditionSql="";
			System.Collections.ArrayList primaryKeyList=new ArrayList();
			int i=0;
			//得到主键,如果没有则返回为空
			for(i=0;i<dr.Table.Columns.Count;i++)
			{
				EzDataColumn dc=(EzDataColumn)dr.Table.Columns[i];
				if(dc.PrimaryKey)
				{
					primaryKeyList.Add(dc.ColumnName.Trim());
				}
			}
			if(primaryKeyList.Count>0)
			{
				tableName=dr.Table.TableName.Trim();					
				// Two conditions are built side by side: conditionSql matches the new key values,
				// and oldConditionSql matches the values the row had before editing.
				for(i=0;i<primaryKeyList.Count;i++)
				{
					if(i==0)
					{
						conditionSql=FormatUpdateConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),dr[primaryKeyList[i].ToString()].ToString(),oldDr[primaryKeyList[i].ToString()].ToString());
						oldConditionSql=FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),oldDr[primaryKeyList[i].ToString()].ToString());
					}
					else
					{
						conditionSql=conditionSql+" and "+FormatUpdateConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),dr[primaryKeyList[i].ToString()].ToString(),oldDr[primaryKeyList[i].ToString()].ToString());
						oldConditionSql=oldConditionSql+" and "+FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),oldDr[primaryKeyList[i].ToString()].ToString());
					}
				}
				// The "and not (...)" part leaves out the row being edited, so only other rows
				// count; e.g. changing key Id from 5 to 7 gives "Select Count(*) from T where
				// (Id=7) and not (Id=5)".
				strSql="Select Count(*) from "+tableName+" where "+conditionSql+" and not ("+oldConditionSql+")";
				return strSql;
			}
			else
				return null;			
		}

		/// <summary>
		/// 作用:格式化连接条件语句
		/// </summary>
		/// <param name="dataType">数据数据</param>
		/// <param name="columnName">列名称</param>
		/// <param name="columnValue">列的值</param>
		/// <returns>Sql连接条件语句</returns>
		private static string FormatConditionSql(DataType dataType,string columnName,string columnValue)
		{
			string strSql="";
			JudgeFunction judge=new JudgeFunction();
			//根据数据类型格式化Sql语句
			switch(dataType)
			{
				case DataType.StringType:
					strSql=columnName+"='"+judge.ReplaceChar(columnValue)+"'";
					break;
				case DataType.DateTimeType:
					// Dates match by calendar day through DateDiff(day, ...)=0, so a differing
					// time of day in either value still matches.
					strSql="DateDiff(day, "+columnName.Trim()+", '"+FormatDateValue(columnValue)+"')=0";
					break;
				case DataType.NumberType:
					strSql=columnName+"="+FormatNumberValue(columnValue);
					break;
			}
			return strSql;
		}

		/// <summary>
		/// 作用：得到响应的insert语句
		/// </summary>
		/// <param name="dr">插入的数据行</param>
		/// <returns>insert语句</returns>
		public static string MakeInsertSql(System.Data.DataRow dr)
		{
			string strSql="";
			int index=0;
			//得到语句的前部分,如:insert into Users(Column1
			for(index=0;index<dr.Table.Columns.Count;index++)
			{
				EzDataColumn dc=(EzDataColumn)dr.Table.Columns[index];
				if(index==0)
				{
					strSql="insert into "+dr.Table.TableName.Trim()+"("+dc.ColumnName.Trim();
				}
				else if(index<dr.Table.Columns.Count-1)
				{
					strSql=strSql+","+dc.ColumnName.Trim();
				}
				else
				{
					strSql=strSql+","+dc.ColumnName.Trim()+")";
				}
			}
			
			//得到语句的前部分,如:insert into Users(Column1) Values(
			for(index=0;index<dr.Table.Columns.Count;index++)
			{
				EzDataColumn dc=(EzDataColumn)dr.Table.Columns[index];
				if(index==0)
				{
					strSql=strSql+" Values("+FormatInsertSql(dc.ColumnType,dr[dc.ColumnName.Trim()].ToString());
				}
				else if(index<dr.Table.Columns.Count-1)
				{
					strSql=strSql+","+FormatInsertSql(dc.ColumnType,dr[dc.ColumnName.Trim()].ToString());
				}
				else
				{
					strSql=strSql+","+FormatInsertSql(dc.ColumnType,dr[dc.ColumnName.Trim()].ToString())+")";
				}
			}
			return strSql;		
		}

		/// <summary>
		/// 作用:根据数据类型格式化insert语句的值
		/// </summary>
		/// <param name="dataType">数据类型</param>
		/// <param name="columnValue">值</param>
		/// <returns>格式化后的语句</returns>
		private static string FormatInsertSql(DataType dataType,string columnValue)
		{
			string strSql="";
			JudgeFunction judge=new JudgeFunction();
			//根据数据类型格式化Sql语句
			switch(dataType)
			{
				case DataType.StringType:
					strSql="'"+judge.ReplaceChar(columnValue)+"'";
					break;
				case DataType.DateTimeType:
					strSql="'"+FormatDateValue(columnValue)+"'";
					break;
				case DataType.NumberType:
					//如果数据库为int为或float,而前台放的是" ",则format为null
					if(columnValue=="")
						strSql="NULL";
					else
						strSql=FormatNumberValue(columnValue);
					break;
			}
			return strSql;
		}

		/// <summary>
		/// 作用：得到实际的Update语句
		/// </summary>
		/// <param name="dr">更新的数据行</param>
		/// <returns>Update语句</returns>
		public static string MakeUpdateSql(System.Data.DataRow dr,System.Data.DataRow oldDr)
		{
			string strSql="";
			string conditionSql="";
			int i=0;
			System.Collections.ArrayList primaryKeyList=new ArrayList();
			//得到主键,如果没有则返回为空
			for(i=0;i<dr.Table.Columns.Count;i++)
			{
				EzDataColumn dc=(EzDataColumn)dr.Table.Columns[i];
				if(dc.PrimaryKey)
				{
					primaryKeyList.Add(dc.ColumnName.Trim());
				}
			}
			// Without key columns no WHERE clause could locate the row, so null is returned.
			if(primaryKeyList.Count>0)
			{
				//拼凑出条语句
				strSql="update "+dr.Table.TableName.Trim()+" set ";
				// Every column, key columns included, goes into the SET list with the new row's
				// values, so a changed key value is written too.
				for(i=0;i<dr.Table.Columns.Count;i++)
				{
					EzDataColumn dc=(EzDataColumn)dr.Table.Columns[i];
					if(i==0)
					{
						strSql=strSql+FormatUpdateSql(dc.ColumnType,dc.ColumnName.Trim(),dr[dc.ColumnName.Trim()].ToString());
					}
					else 
					{
						strSql=strSql+","+FormatUpdateSql(dc.ColumnType,dc.ColumnName.Trim(),dr[dc.ColumnName.Trim()].ToString());
					}
				}
	
				// The WHERE clause takes key values from oldDr, locating the row as stored before
				// the edit; e.g. Id changed from 5 to 7 gives "update T set Id=7,... where Id=5".
				for(i=0;i<primaryKeyList.Count;i++)
				{
					if(i==0)
					{
						conditionSql=FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),oldDr[primaryKeyList[i].ToString()].ToString());
					}
					else
					{
						conditionSql=conditionSql+" and "+FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),oldDr[primaryKeyList[i].ToString()].ToString());
					}
				}
				strSql=strSql+" where "+conditionSql;
				return strSql;
			}
			else
				return null;
		}

		/// <summary>
		/// 作用:格式化Update语句中相应的项目
		/// </summary>
		/// <param name="dataType">数据类型</param>
		/// <param name="columnName">列名称</param>
		/// <param name="columnValue">列的值</param>
		/// <returns>Update语句中的字段名和相应的值</returns>
		private static string FormatUpdateSql(DataType dataType,string columnName,string columnValue)
		{
			string strSql="";
			JudgeFunction judge=new JudgeFunction();
			//根据数据类型格式化Sql语句
			switch(dataType)
			{
				case DataType.StringType:
					strSql=columnName+"='"+judge.ReplaceChar(columnValue)+"'";
					break;
				case DataType.DateTimeType:
					strSql=columnName+"='"+FormatDateValue(columnValue)+"'";
					break;
				case DataType.NumberType:
					// The value is trimmed before the empty test, so blank or space-only numbers
					// give "column=NULL".
					if(columnValue.Trim()!="")
						strSql=columnName+"="+FormatNumberValue(columnValue);
					else
						strSql=columnName+"=NULL";
					break;
			}
			return strSql;
		}
		/// <summary>
		/// 作用:格式化查询条件
		/// </summary>
		/// <param name="dataType">数据类型</param>
		/// <param name="columnName">列名称</param>
		/// <param name="columnValue">列的值</param>
		/// <returns>Condition子句</returns>
		private static string FormatUpdateConditionSql(DataType dataType,string columnName,string columnValue,string oldColumnValue)
		{
			string strSql="";
			JudgeFunction judge=new JudgeFunction();
			//根据数据类型格式化Sql语句
			switch(dataType)
			{
				case DataType.StringType:
					strSql="("+columnName+"='"+judge.ReplaceChar(columnValue.Trim())+"')";
					break;
				case DataType.DateTimeType:
					strSql="(DateDiff(day, "+columnName.Trim()+", '"+FormatDateValue(columnValue)+"')=0)";
					break;
				case DataType.NumberType:
					strSql="("+columnName.Trim()+"="+FormatNumberValue(columnValue)+")";
					break;
			}
			return strSql;
		}

		/// <summary>
		/// 作用:格式化日期值,转义其中的单引号
		/// </summary>
		private static string FormatDateValue(string columnValue)
		{
			// Doubling each single quote keeps the value inside one SQL string literal, e.g. a'b
			// becomes a''b.
			return columnValue.Trim().Replace("'","''");
		}

		/// <summary>
		/// 作用:格式化数值,不是数值时抛出异常
		/// </summary>
		private static string FormatNumberValue(string columnValue)
		{
			string value=columnValue.Trim();
			double number;
			// Empty text passes unchecked and comes back empty. Other text must parse as a finite
			// double in invariant culture, so "1.5" and "1e3" pass, while "1,5", "NaN" and
			// "Infinity" throw FormatException. The trimmed text is returned, not the parsed
			// number.
			if(value.Length>0 && (!double.TryParse(value,NumberStyles.Float,CultureInfo.InvariantCulture,out number) || double.IsNaN(number) || double.IsInfinity(number)))
				throw new FormatException("数值格式不正确:"+value);
			return value;
		}
		public static string MakeDeleteSql(System.Data.DataRow dr)
		{
			string strSql="";
			string conditionSql="";
			int i=0;
			System.Collections.ArrayList primaryKeyList=new ArrayList();
			//得到主键
			for(i=0;i<dr.Table.Columns.Count;i++)
			{
				EzDataColumn dc=(EzDataColumn)dr.Table.Columns[i];
				if(dc.PrimaryKey)
				{
					primaryKeyList.Add(dc.ColumnName.Trim());
				}
			}
			for(i=0;i<primaryKeyList.Count;i++)
			{
				if(i==0)
				{
					// Key values come from dr itself, so the row passed in must still hold the key
					// values that are stored.
					conditionSql=FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),dr[primaryKeyList[i].ToString()].ToString());
				}
				else
				{
					conditionSql=conditionSql+" and "+FormatConditionSql(((EzDataColumn)dr.Table.Columns[primaryKeyList[i].ToString()]).ColumnType,primaryKeyList[i].ToString(),dr[primaryKeyList[i].ToString()].ToString());
				}
			}		
			// e.g. numeric keys A=1 and B=2 on table T give "delete T where A=1 and B=2".
			strSql="delete "+dr.Table.TableName.Trim()+" where "+conditionSql.Trim();
			return strSql;
		}
	}
}
