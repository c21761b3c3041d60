// Stand-in written for this project for the Md5Pay payment-gateway client; not the original.
// GetPayUrl builds the gateway request from the fields set, signed like the site's own return pages check:
// sign = upper-case hex MD5 (UTF-8) of the values in the order below followed by Key.
// The gateway address is the appSetting Md5PayGateway, by default a path on this site; the gateway
// itself is not part of this project, so nothing here marks an order paid.
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;

public class Md5Pay
{
	private const string DefaultGateway = "/Md5PayGateway.aspx";

	public string Bargainor_id = "";
	public string Key = "";
	public string Desc = "";
	public string Date = "";
	public string Purchaser_id = "";
	public string Return_url = "";
	public string Sp_billno = "";
	public string Transaction_id = "";
	public string Attach = "";
	public long Total_fee;

	public string UnixStamp()
	{
		return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
	}

	// False, with the reason in url, when a field the gateway needs is missing.
	public bool GetPayUrl(out string url)
	{
		if (Bargainor_id == "" || Key == "")
		{
			url = "没有设置商户号或密钥";
			return false;
		}
		if (Total_fee <= 0)
		{
			url = "支付金额不正确";
			return false;
		}
		string[][] fields = new string[][]
		{
			new string[] { "bargainor_id", Bargainor_id },
			new string[] { "sp_billno", Sp_billno },
			new string[] { "transaction_id", Transaction_id },
			new string[] { "total_fee", Total_fee.ToString() },
			new string[] { "date", Date },
			new string[] { "desc", Desc },
			new string[] { "purchaser_id", Purchaser_id },
			new string[] { "return_url", Return_url },
			new string[] { "attach", Attach }
		};
		StringBuilder signed = new StringBuilder();
		StringBuilder query = new StringBuilder();
		foreach (string[] field in fields)
		{
			signed.Append(field[1]);
			query.Append(field[0]).Append('=').Append(HttpUtility.UrlEncode(field[1], Encoding.UTF8)).Append('&');
		}
		signed.Append(Key);
		string gateway = ConfigurationManager.AppSettings["Md5PayGateway"];
		url = (string.IsNullOrEmpty(gateway) ? DefaultGateway : gateway) + "?" + query.Append("sign=").Append(Sign(signed.ToString()));
		return true;
	}

	private static string Sign(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
			{
				hex.Append(b.ToString("X2"));
			}
			return hex.ToString();
		}
	}
}
