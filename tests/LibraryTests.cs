/*
 * Checks, with no database, the results expected from three library pieces: the input checks and
 * string, number and date helpers of one checker class, the similar helpers of a second class, and
 * the factory that picks a data helper for each database kind. Each test calls the methods
 * directly and compares the return values.
 */
using JalneMex.Data;
using Xunit;

// Library jobs that need no database: 008 nordemex.clientcheck, 001 DataAccess.ClientTest, 003 DataHelperFactory.
public class ClientCheckTests
{
	readonly nordemex.clientcheck.clientcheck c = new nordemex.clientcheck.clientcheck();

	[Fact]
	public void NumberMobilePostcodePersonCode()
	{
		Assert.True(c.check_number("0123456789"));
		Assert.False(c.check_number("12a"));
		Assert.False(c.check_number(""));
		Assert.False(c.check_number(null));
		Assert.True(c.check_mobile("13800138000"));
		Assert.False(c.check_mobile("1380013800"));
		Assert.True(c.check_postcode("100080"));
		Assert.False(c.check_postcode("10008"));
		Assert.True(c.check_personcode("110101199001011234"));
		Assert.False(c.check_personcode("abcdefghijklmnop"));
		Assert.False(c.check_personcode("1234"));
	}

	[Fact]
	public void EmailFormat()
	{
		Assert.True(c.check_email("a.b@mail.example.cn"));
		Assert.False(c.check_email("not-an-email"));
		Assert.False(c.check_email(""));
		Assert.False(c.check_email("a@b"));
		Assert.False(c.check_email("a@@b.cn"));
		Assert.False(c.check_email("a b@c.cn"));
	}

	[Fact]
	public void DataTypeRoundAndStrings()
	{
		Assert.True(c.check_datatype("2020-1-2", "datetime"));
		Assert.False(c.check_datatype("x", "int32"));
		Assert.Equal(1.24, c.double_round(1.235, 2));
		Assert.Equal(2, c.double_round(1.5, 0));
		Assert.Equal("it''s", c.replace_char("it's"));
		Assert.Equal("", c.replace_char(null));
		Assert.Equal("&lt;b&gt;&nbsp;&quot;<br>", c.server_htmlencode2("<b> \"\r"));
		Assert.Equal("2020-01-02", c.change_date("2020-1-2"));
		// A 1900-1-1 date, the zero day of SQL Server datetime, and an &nbsp; placeholder are both
		// expected to give an empty string.
		Assert.Equal("", c.change_date("1900-1-1"));
		Assert.Equal("", c.change_date("&nbsp;"));
		Assert.Equal("007", c.format_string("7", "000"));
		Assert.Equal("", c.format_string("", "000"));
	}
}

public class ClientTestTests
{
	readonly DataAccess.ClientTest c = new DataAccess.ClientTest();

	[Fact]
	public void WordsHtmlAndDates()
	{
		Assert.Equal("it''s", c.replace_word("it's"));
		Assert.Equal("", c.replace_word(System.DBNull.Value));
		Assert.Equal("&lt;a&amp;b&gt; x&nbsp;&nbsp;y", c.htmlencode2("<a&b> x  y"));
		Assert.Equal("2021-03-04", c.change_date("2021-3-4"));
		Assert.Equal("", c.change_date("1900-1-1"));
		Assert.Equal("150%", c.change_bili(1.5));
		// A zero ratio is expected to give an empty string rather than 0%, while 1.5 gives 150%.
		Assert.Equal("", c.change_bili(0));
		Assert.Equal("0042", c.format_string("42", "0000"));
		// A value longer than the pattern is expected back whole, not cut to the pattern's width.
		Assert.Equal("12345", c.format_string("12345", "00"));
		Assert.Equal(3.15, c.FormatData(3.146, 2));
		Assert.Equal(3.14, c.FormatData(3.144, 2));
		Assert.Equal(3.0, c.FormatData(3, 2));
	}
}

public class DataHelperFactoryTests
{
	[Fact]
	public void ChoosesTheHelperForEachKind()
	{
		Assert.IsType<SqlDataHelper>(DataHelperFactory.CreateDataHelper(DataHelperPropery.MSSQLServer));
		Assert.IsType<OracelDataHelper>(DataHelperFactory.CreateDataHelper(DataHelperPropery.Oracle));
		Assert.IsType<OleDbDataHelper>(DataHelperFactory.CreateDataHelper(DataHelperPropery.OleDb));
		// The raw value 9 is expected to fall back to the SQL Server helper, the same as
		// MSSQLServer itself.
		Assert.IsType<SqlDataHelper>(DataHelperFactory.CreateDataHelper((DataHelperPropery)9));
	}
}
