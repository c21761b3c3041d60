/*
 * Calls the schema's stored procedures through the data helper against the fixture's server,
 * binding every argument as a VarChar string, then reads tables back with plain queries to check
 * what each procedure wrote or returned. The class fixture is built once and shared by all tests
 * in the class, and each test keeps to its own ids (501, 601–612, 701/801 with users 21/22, user
 * 31) so rows from one test do not collide with another's.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using JalneMex.Data;
using Xunit;

// The stored procedures of HRb2b.sql, called through 003 SqlDataHelper with VarChar parameters as the site's pages pass them.
public class SchemaTests : IClassFixture<SqlStandInServer>
{
	readonly SqlDataHelper h;

	public SchemaTests(SqlStandInServer server)
	{
		h = server.Helper();
	}

	/// <summary>
	/// Builds a stored-procedure command from alternating name/value strings, each bound as
	/// VarChar; an odd count of strings throws at the missing value. The command's connection is
	/// left for the caller to hand back.
	/// </summary>
	SqlCommand Proc(string name, params string[] pairs)
	{
		var cmd = (SqlCommand)h.GetCommand(h.GetConnection(), CommandType.StoredProcedure, name);
		for (int i = 0; i < pairs.Length; i += 2)
		{
			cmd.Parameters.Add(pairs[i], SqlDbType.VarChar).Value = pairs[i + 1];
		}
		return cmd;
	}

	/// <summary>
	/// Returns ExecuteNonQuery's count, which SqlClient gives as -1 when the procedure ran no
	/// insert, update or delete that reported rows, so tests assert it is not -1.
	/// </summary>
	int Run(string name, params string[] pairs)
	{
		SqlCommand cmd = Proc(name, pairs);
		int n = cmd.ExecuteNonQuery();
		h.DiposeConnection(cmd.Connection);
		return n;
	}

	[Fact]
	public void WareAddedByProcedureReadsBack()
	{
		string end = DateTime.Today.AddDays(30).ToString();
		Assert.NotEqual(-1, Run("dbo.PririVik_Ware_Add", "WareId", "501", "UserId", "7", "WareType", "供应", "WareTitle", "铜线", "WareKey", "铜", "State", "3", "WareStyle", "供应",
			"BigId", "1", "MediumId", "6", "SmallId", "", "Brand", "", "Model", "", "Content", "<p>铜线</p>", "ImageName1", "", "ImageWatermark", "0", "Units", "米", "Price", "价格面议",
			"SmallOrderNum", "10", "GoodsTotal", "", "EndDate", end, "UserPeriod", "", "ProxyBaseMoney", "", "ProxyMustMoney", "", "ProxyJoinMoney", "", "BuyNum", "", "BuyPacking", "",
			"BuyPriceRemark", "", "BuySpecification", "", "MyClassId", "0", "SendPeriod", "", "ShortContent", "铜线"));
		DataView dv = h.ExecuteDataView("select * from HR_WareInfor where State in(3,4) and WareStyle='供应' and UserId=7 and datediff(day,getdate(),UpdateDate)=0", "HR_WareInfor");
		Assert.Equal(1, dv.Count);
		Assert.Equal("铜线", dv[0]["WareTitle"]);
		Assert.Equal("价格面议", dv[0]["Price"]);
		// EndDate went in as text in the current culture's format and is expected back as the same
		// day's datetime.
		Assert.Equal(DateTime.Today.AddDays(30), dv[0]["EndDate"]);
	}

	[Fact]
	public void PagingProcedureReturnsTheAskedPageOrTheCount()
	{
		// Ids 601–612 are inserted with only 605 in State 1, so 11 rows match State in(3,4); in
		// descending id order, pages of 5 are 612–608, then 607–602 without 605, then 601, which
		// gives the asserted second page.
		for (int i = 1; i <= 12; i++)
		{
			h.ExecuteNonQuery("insert into HR_AskInfor(AskId,UserId,BigId,AskTitle,State,IsResolved) values(" + (600 + i) + ",8,1,'问" + i + "'," + (i == 5 ? 1 : 3) + ",0)");
		}
		string where = " HR_AskInfor.BigId= HR_AskClass.ID and HR_AskInfor.State in(3,4) and HR_AskInfor.UserId=8";
		var page = new DataSet();
		new SqlDataAdapter(Proc("dbo.PririVik_GetRecordFromPage", "tblName", "HR_AskInfor,HR_AskClass", "strGetFields", "HR_AskInfor.AskId,HR_AskClass.Name as ClassName",
			"fldName", "HR_AskInfor.AskId", "PageSize", "5", "PageIndex", "2", "doCount", "0", "OrderType", "1", "strWhere", where)).Fill(page);
		DataTable t = page.Tables[0];
		Assert.Equal(5, t.Rows.Count);
		Assert.Equal("607 606 604 603 602", string.Join(" ", t.Rows[0][0], t.Rows[1][0], t.Rows[2][0], t.Rows[3][0], t.Rows[4][0]));
		Assert.Equal("电子数码", t.Rows[0]["ClassName"]);
		SqlCommand count = Proc("dbo.HRb2b_GetRecordFromPage", "tblName", "HR_AskInfor,HR_AskClass", "strGetFields", "*", "fldName", "HR_AskInfor.AskId",
			"PageSize", "5", "PageIndex", "1", "doCount", "1", "OrderType", "0", "strWhere", where);
		Assert.Equal(11, Convert.ToInt32(count.ExecuteScalar()));
	}

	[Fact]
	public void AcceptedAnswerResolvesTheQuestionAndPaysTheAnswerer()
	{
		h.ExecuteNonQuery("insert into HR_CompanyUser(UserId,UserName,AccountCent) values(21,'asker',100)");
		h.ExecuteNonQuery("insert into HR_CompanyUser(UserId,UserName,AccountCent) values(22,'answerer',5)");
		Run("dbo.HRb2b_Ask_Add", "AskId", "701", "UserId", "21", "AskTitle", "怎么选", "AskDetails", "", "BigId", "1", "MediumId", "", "ClassId", "", "NoName", "0", "Add_Cents", "20", "State", "3", "EndDate", DateTime.Today.AddDays(15).ToString());
		Run("dbo.PririVik_Ask_AnswerAdd", "AnswerId", "801", "UserId", "22", "AskId", "701", "Content", "这样选", "State", "3", "ShortContent", "这样选");
		Assert.NotEqual(-1, Run("dbo.PririVik_AskAnswer_OK", "AskId", "701", "UserId", "21", "AnswerId", "801", "Add_Cents", "20", "OkDate", DateTime.Now.ToString(), "UserName", "answerer"));
		DataView ask = h.ExecuteDataView("select IsResolved,AnswerId,(select IsOK from HR_AnswerInfor where AnswerId=801) as IsOK from HR_AskInfor where AskId=701", "HR_AskInfor");
		Assert.Equal("1", ask[0]["IsResolved"].ToString());
		Assert.Equal("801", ask[0]["AnswerId"].ToString());
		Assert.Equal("已采纳", ask[0]["IsOK"]);
		DataView cents = h.ExecuteDataView("select AccountCent from HR_CompanyUser where UserId in(21,22) order by UserId", "HR_CompanyUser");
		// The 20-cent reward is expected to have moved from asker to answerer: 100 − 20 = 80 for
		// user 21 and 5 + 20 = 25 for user 22.
		Assert.Equal(80, Convert.ToInt32(cents[0][0]));
		Assert.Equal(25, Convert.ToInt32(cents[1][0]));
	}

	[Fact]
	public void LoginProcedureGivesTheReason()
	{
		h.ExecuteNonQuery("insert into HR_SysUser(UserId,UserName,Password) values(31,'boss','0A1B')");
		// Each case gives a user name, a password and the expected @Error text: empty for the
		// right password, a message for a wrong password or an unknown name.
		foreach (string[] c in new[] { new[] { "boss", "0A1B", "" }, new[] { "boss", "FFFF", "密码不正确！" }, new[] { "nobody", "0A1B", "用户名不存在！" } })
		{
			SqlCommand cmd = Proc("dbo.PririVik_SysUserLogin", "@HRUserName", c[0], "@HRPassWord", c[1]);
			cmd.Parameters.Add("@Error", SqlDbType.NVarChar, 50).Direction = ParameterDirection.Output;
			cmd.ExecuteNonQuery();
			h.DiposeConnection(cmd.Connection);
			Assert.Equal(c[2], cmd.Parameters["@Error"].Value.ToString());
		}
	}
}
