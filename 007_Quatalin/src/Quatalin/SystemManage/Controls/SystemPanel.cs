using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JalneMex.Web.UI.WebControls.EzPanel;
using Quatalin.SystemManage.SqlHelper;

namespace Quatalin.SystemManage.Controls
{
	/// <summary>
	/// 系统控件容器类\n
	/// 继承字 JalneMex.Web.UI.WebControls.EzPanel.BasePanel \n
	/// 各种操作数据，检验数据的完整性和数据检索的方法。
	/// </summary>
	[ToolboxData("<{0}:SystemPanel runat=server></{0}:SystemPanel>")]
	public class SystemPanel : JalneMex.Web.UI.WebControls.EzPanel.BasePanel
	{
		/// <summary>
		/// Static, so one lock is shared by every SystemPanel instance in the process.
		/// </summary>
		private static readonly object maxNoLock = new object();

		#region 重载 OnInit(EventArgs e)
		/// <summary>
		/// 重载 OnInit(EventArgs e)
		/// </summary>
		/// <param name="e">
		/// OKOK 引发的事件参数 
		/// 创建时间：2008-9-25 13:35:25 
		/// </param>
	    protected override void OnInit(EventArgs e)
	    {
		    base.OnInit(e);

		    // Fills the parent container in both directions.
		    this.Width=Unit.Percentage(100);
		    this.Height=Unit.Percentage(100);
	    }
		#endregion
		#region 运用SQL语句方法实现数据的无限级删除
        /// <summary>
        /// 运用SQL语句方法实现数据的无限级删除
        /// </summary>
		/// <param name="dr">
        /// 删除的那一行类型为DataRow参数 
        /// 创建时间：2008-9-25 13:37:18 
        /// </param>
		public void DeleteData(DataRow dr)
		{
			string sqlStr = "";

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
                sqlStr = JalneMex.Web.Service.CreateDataSql.MakeDeleteSql(dr);

				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);
			
				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				// Any failure inside the transaction is rethrown as a plain Exception carrying the
				// original text and stack trace, so callers cannot catch it as MyException.
				throw new Exception(e1.ToString());
			}			
		}
		#endregion
		#region 根据指定的表和相应条件进行无限级删除的方法
        /// <summary>
        /// 根据指定的表和相应条件进行无限级删除的方法
        /// </summary>
		/// <param name="dr">
        /// 删除的那一行类型为DataRow类型参数 
        /// 创建时间：2008-9-25 13:38:27 
        /// </param>
		/// <param name="condition">
        /// 指定的删除条件字符串参数 
        /// 创建时间：2008-9-25 13:38:42 
        /// </param>
		public void DeleteData(DataRow dr,string condition)
		{			
			string sqlStr = "";			

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				// The condition is appended verbatim, so it must supply its own WHERE keyword; an
				// empty condition deletes every row of the table.
				sqlStr = "delete " + dr.Table.TableName + " " + condition;
				
				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);
			
				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				throw new Exception(e1.ToString());
			}			
		}
		#endregion
		#region 根据指定的表和相应条件删除父子级的方法
        /// <summary>
        /// 根据指定的表和相应条件删除父子级的方法
        /// </summary>
		/// <param name="tableName">
        /// 指定的数据表字符串参数 
        /// 创建时间：2008-9-25 13:42:17 
        /// </param>
		/// <param name="condition">
        /// 指定的删除条件字符串参数 
        /// 创建时间：2008-9-25 13:42:36 
        /// </param>
		public void DeleteData(string tableName,string condition)
		{
			string sqlStr = "";			

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			try
			{
				// The same verbatim rule applies here: an empty condition removes every row of the
				// table.
				sqlStr = "delete " + tableName + " " + condition;
				
				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);
			
				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				throw new Exception(e1.ToString());
			}
		}
		#endregion
		#region 取得最大数列号
        /// <summary>
        /// 取得最大数列号
        /// </summary>
		/// <param name="columnName">
        /// 数据列名 
        /// 创建时间：2008-9-25 13:35:42 
        /// </param>
		/// <param name="tableName">
        /// 表名 
        /// 创建时间：2008-9-25 13:36:01 
        /// </param>
		/// <returns>
		/// OKOK 返回的Int值 
		/// 创建时间：2008-9-25 13:36:23 
        /// </returns>
		public int GetMaxNo(string columnName,string tableName)
		{			
      return DataSqlHelper.Instance.GetMaxNo(columnName,tableName);
		}
		#endregion
		#region 保存数据(主键是系统自动编号)，要检验主键是否唯一性
        /// <summary>
        /// 保存数据(主键是系统自动编号)，要检验主键是否唯一性
        /// </summary>
		/// <param name="dr">
        /// <pre></pre> 
        /// 创建时间：2008-9-25 13:44:01 
        /// </param>
		public void SaveDataNoMaxNo(DataRow dr)
		{
			string sqlStr = "";		
			DataView dv = new DataView();

            sqlStr = JalneMex.Web.Service.CreateDataSql.CheckPrimary(dr);
			dv = DataSqlHelper.Instance.ExecuteDataView(sqlStr);

			// The check query's first cell is read as a count. An empty result passes, and a
			// non-numeric cell makes int.Parse throw.
			if(dv.Count>0 && int.Parse(dv[0][0].ToString())>0)
			{
				// Duplicates are rejected before any transaction is opened, so there is nothing to
				// roll back.
				throw new MyException("数据添加重复！");
			}

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			try
			{				
				//保存
                sqlStr = JalneMex.Web.Service.CreateDataSql.MakeInsertSql(dr);
				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);

				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				throw new Exception(e1.ToString());
			}		
		}
		#endregion		
		#region 保存数据(使用指定表的主键为指定列的最大值）
        /// <summary>
        /// 保存数据(使用指定表的主键为指定列的最大值）
        /// </summary>
		/// <param name="dr">
        /// <pre></pre> 
        /// 创建时间：2008-9-25 13:45:07 
        /// </param>
		/// <param name="columnName">
        /// 指定的列字符串参数 
        /// 创建时间：2008-9-25 13:45:25 
        /// </param>
		public void SaveDataUseMaxNo(DataRow dr,string columnName)
		{
			string sqlStr = "";		
			DataView dv = new DataView();

			// Number allocation, duplicate check and insert all run under one lock, so two saves
			// in this process cannot take the same number. An exception still releases the lock.
			lock(maxNoLock)
			{
			int no = 0;
			// The new key is the current maximum plus one; for example, a maximum of 41 gives 42.
			// It is written into the row before the SQL is built.
			no = GetMaxNo(columnName,dr.Table.TableName) + 1;
			dr[columnName] = no;

            sqlStr = JalneMex.Web.Service.CreateDataSql.CheckPrimary(dr);
			// Unlike the other duplicate checks, this one passes the table name to the query.
			dv = DataSqlHelper.Instance.ExecuteDataView(sqlStr,dr.Table.TableName);

			if(dv.Count>0 && int.Parse(dv[0][0].ToString())>0)
			{
				throw new MyException("数据添加重复！");
			}

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			try
			{				
				//保存
                sqlStr = JalneMex.Web.Service.CreateDataSql.MakeInsertSql(dr);
				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);

				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				throw new Exception(e1.ToString());
			}		
			}
		}

		#endregion
		#region 根据条件返回查询结果
        /// <summary>
        /// 根据条件返回查询结果
        /// </summary>
		/// <param name="condition">
        /// 指定查询条件字符串参数 
        /// 创建时间：2008-9-25 13:47:02 
        /// </param>
		/// <returns>
		/// OKOK 返回的DataView类型
		/// 创建时间：2008-9-25 13:47:16 
        /// </returns>
		public DataView SelectDataFromCondition(string condition)
		{
			string sqlStr = "";
		
			// The condition is appended verbatim and must include WHERE; an empty condition
			// returns every row of this panel's table.
			sqlStr = "select * from "+this.TableName+" "+condition+" ";

			return DataSqlHelper.Instance.ExecuteDataView(sqlStr,this.TableName);
		}
        /// <summary>
        /// 根据条件返回查询结果,并按sortCondition排序
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="sortCondition">排序条件</param>
        /// <returns></returns>
        public DataView SelectDataFromCondition(string condition, string sortCondition)
		{
			string sqlStr = "";

			// sortCondition is appended as-is, so it must contain its own ORDER BY.
			sqlStr = "select * from " + this.TableName + " " + condition + " " + sortCondition;

			return DataSqlHelper.Instance.ExecuteDataView(sqlStr, this.TableName);
		}
		
        /// <summary>
        /// 根据条件返回查询结果，并按排序条件排序
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="tableName">表</param>
        /// <param name="sortCondition">排序条件</param>
        /// <returns></returns>
		public DataView SelectDataFromCondition(string condition,string tableName,string sortCondition)
		{
			string sqlStr = "";

			sqlStr = "select * from "+tableName+" " + condition + " " + sortCondition;

			return DataSqlHelper.Instance.ExecuteDataView(sqlStr,tableName);
		}
		#endregion		
		#region 修改数据(检验双主键是否唯一性);
        /// <summary>
        /// 修改数据(检验双主键是否唯一性)
        /// </summary>
		/// <param name="dr">
        /// <pre></pre> 
        /// 创建时间：2008-9-25 13:48:04 
        /// </param>
		/// <param name="oldDr">
        /// <pre></pre> 
        /// 创建时间：2008-9-25 13:48:17 
        /// </param>
		public void UpdateDataCheck(DataRow dr,DataRow oldDr)
		{
			//不能修改主键
			string sqlStr = "";		
			DataView dv = new DataView();

            // The check SQL is built from both the new and the old row, because the old row
            // locates the record being changed.
            sqlStr = JalneMex.Web.Service.CreateDataSql.CheckUpdateSql(dr, oldDr);
			dv = DataSqlHelper.Instance.ExecuteDataView(sqlStr);

			if(dv.Count>0 && int.Parse(dv[0][0].ToString())>0)
			{
				throw new MyException("数据添加重复！");
			}

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			try
			{				
				//修改
                sqlStr = JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr, oldDr);
				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);

				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				throw new Exception(e1.ToString());
			}		
		}
		#endregion
		#region 修改数据(不检验双主键是否唯一性);
        /// <summary>
        /// 修改数据(不检验双主键是否唯一性)
        /// </summary>
		/// <param name="dr">
        /// <pre></pre> 
        /// 创建时间：2008-9-25 13:49:09 
        /// </param>
		/// <param name="oldDr">
        /// <pre></pre> 
        /// 创建时间：2008-9-25 13:49:21 
        /// </param>
		public void UpdateDataNoCheck(DataRow dr,DataRow oldDr)
		{
			//不能修改主键
			string sqlStr = "";

			//开始事务
			DataSqlHelper.Instance.BeginTransaction();
			// Same as UpdateDataCheck, but there is no duplicate check before writing.
			try
			{				
				//修改
				sqlStr = JalneMex.Web.Service.CreateDataSql.MakeUpdateSql(dr, oldDr);
				DataSqlHelper.Instance.ExecuteNonQuery(sqlStr);

				//释放事务
				DataSqlHelper.Instance.CommitTransaction();
			}
			catch(Exception e1) 
			{
				//事务回滚
				DataSqlHelper.Instance.RollBackTransaction();
				throw new Exception(e1.ToString());
			}		
		}
		#endregion
	}
}
