/*
 * Builds a client-side JavaScript validation function from an XML document that describes a page's
 * input fields. CreateClientJs loads the document at DocumentPath and fetches the Page node for
 * the given id. It wraps the function in a script tag and appends, for each child node, the
 * snippet CreateJs produces. CreateJs combines a required-value test, a format test chosen by
 * CheckType and length tests, each built by a Create*Js helper. Every failing test alerts, focuses
 * the control and returns false, so the generated function stops at the first failure.
 */
using System;
using System.Web.UI;
using System.Xml;
using System.Data.SqlClient;

namespace JalneMex.Web.UI.EzPage
{
	/// <summary>
	/// ClientCheckService 的摘要说明。
	/// </summary>
	public class ClientCheckService
	{
		/// <summary>
		/// Path handed to MyReadXml on every CreateClientJs call, so it must be set before either
		/// overload runs.
		/// </summary>
		private string documentPath;
		private string jsPath;

		public string DocumentPath
		{
			set { documentPath = value; }
			get { return documentPath; }
		}

		public string JsPath
		{
			set { jsPath = value; }
			get { return jsPath; }
		}

		public ClientCheckService()
		{
		}

		//创建客户端验证脚本
		public string  CreateClientJs(string functionName,Control controlCollection,string parmName,Control control)
		{
			string clientJs = "";

			string js = "";
			JalneMex.XML.MyReadXml myReadXml = new JalneMex.XML.MyReadXml();
			XmlNode  myNode = null;
			int i = 0;
			bool flag = false;
			
			myReadXml.DocumentPath = documentPath;
			myReadXml.GetInstanceXmlDc();
			// The node comes from MyReadXml, looked up with "Page", "Id" and the trimmed parmName;
			// each of its child nodes describes one field to check.
			myNode = myReadXml.GetXmlNode("Page","Id",parmName.Trim());
			
			clientJs ="<script language='javascript'>";
			// A blank or all-whitespace name falls back to CheckRight; "  SaveCheck " yields
			// "function SaveCheck(){".
			if (functionName.Trim()=="")
			{
				clientJs = clientJs + "function CheckRight(){";
			}
			else
			{
				clientJs = clientJs + "function "+functionName.Trim()+"(){";
			}

            // js and flag are reset after each child so the next CreateJs call, which appends to
            // js, starts empty; without the reset each field's code would be emitted again with
            // the next one.
            for (i=0;i<myNode.ChildNodes.Count;i++)
			{
				XmlNode myChildNode = myNode.ChildNodes[i];
				CreateJs(myChildNode,ref flag,ref js);
				clientJs = clientJs + js;
				flag = false;
				js = "";
			}

			clientJs = clientJs +"}";
			clientJs = clientJs +"</script>";
			return clientJs;
		}

		/// <summary>
		/// Emits the same script as the four-parameter overload; the two bodies are identical.
		/// </summary>
		public string  CreateClientJs(string functionName,Control controlCollection,string parmName)
		{
			string clientJs = "";

			string js = "";
			JalneMex.XML.MyReadXml myReadXml = new JalneMex.XML.MyReadXml();
			XmlNode  myNode = null;
			int i = 0;
			bool flag = false;
			
			myReadXml.DocumentPath = documentPath;
			myReadXml.GetInstanceXmlDc();
			myNode = myReadXml.GetXmlNode("Page","Id",parmName.Trim());
			
			clientJs ="<script language='javascript'>";
			if (functionName.Trim()=="")
			{
				clientJs = clientJs + "function CheckRight(){";
			}
			else
			{
				clientJs = clientJs + "function "+functionName.Trim()+"(){";
			}

			for (i=0;i<myNode.ChildNodes.Count;i++)
			{
				XmlNode myChildNode = myNode.ChildNodes[i];
				CreateJs(myChildNode,ref flag,ref js);
				clientJs = clientJs + js;
				flag = false;
				js = "";
			}

			clientJs = clientJs +"}";
			clientJs = clientJs +"</script>";
			return clientJs;
		}

		//创建每一个节点的JS代码
		private void CreateJs(XmlNode node,ref bool flag,ref string js)
		{
			string infoMsg = "";
			string fn = "";
			
			// Every node needs the AllowNull, ValidCheck, MustDataLength, MinDataLength,
			// MaxDataLength, ControlId and Description attributes (plus ControlType or CheckType
			// when their branch runs); a missing one leaves the indexer null and .Value throws
			// NullReferenceException.
			if (node.Attributes["AllowNull"].Value.Trim() == "No")
			{
				fn = node.Attributes["ControlType"].Value.Trim();
				// DropDowListBox counts the value "0" as nothing chosen, while the other listed
				// types test for an empty string; an unlisted ControlType leaves infoMsg empty, so
				// no required test is emitted.
				switch (fn)
				{
					case "TextBox":
						// This case assigns js rather than appending, which relies on the caller
						// passing an empty js.
						js = "if (JHshTrim(document.forms[0]."+ node.Attributes["ControlId"].Value.Trim() +".value) == \"\"){";
						infoMsg = "输入"+node.Attributes["Description"].Value.Trim() +"！";
						break;
					case "DropDowListBox":
						js = "if (JHshTrim(document.forms[0]."+ node.Attributes["ControlId"].Value.Trim() +".value) == \"0\"){";
						infoMsg = "选择"+node.Attributes["Description"].Value.Trim() +"！";
						break;
					case "DropDown":
						js = "if (JHshTrim(document.forms[0]."+ node.Attributes["ControlId"].Value.Trim() +".value) == \"\"){";
						infoMsg = "选择"+node.Attributes["Description"].Value.Trim() +"！";
						break;
					case "ListBox":
						js = "if (JHshTrim(document.forms[0]."+ node.Attributes["ControlId"].Value.Trim() +".value) == \"\"){";
						infoMsg = "选择"+node.Attributes["Description"].Value.Trim() +"！";
						break;

				}

					
				// infoMsg is non-empty only when a ControlType case matched, so the if-block is
				// closed only when one was opened.
				if (infoMsg != "")
				{
					js = js +CreateInfoMsg(infoMsg,node.Attributes["ControlId"].Value.Trim());
					js = js +"}";
				}
			}

			// An unlisted CheckType adds nothing; Number is the only check whose message uses
			// Description.
			if (node.Attributes["ValidCheck"].Value.Trim() == "Yes")
			{
				fn = node.Attributes["CheckType"].Value.Trim();
				switch (fn)
				{
					case "PostCode":
						js = js + CreatePostCodeJs(node.Attributes["ControlId"].Value.Trim());
						break;
					case "Email":
						js = js + CreateMailJs (node.Attributes["ControlId"].Value.Trim());
						break;
					case "User":
						js = js +CreateUserJs(node.Attributes["ControlId"].Value.Trim());
						break;
					case "Password":
						js = js +CreatePasswordJs(node.Attributes["ControlId"].Value.Trim());
						break;
					case "Mobile":
						js = js + CreateMobileJs(node.Attributes["ControlId"].Value.Trim());
						break;
					case "Number":
						js = js + CreateNumberJs(node.Attributes["Description"].Value.Trim(),node.Attributes["ControlId"].Value.Trim());
						break;
				}
			}

				
			// int.Parse throws FormatException if the attribute is not an integer; the
			// exact-length test can be emitted alongside a min/max test.
			if (node.Attributes["MustDataLength"].Value.Trim()!="")
			{
				js = js +CreateMustLenJs(int.Parse(node.Attributes["MustDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim() + "应当为"+node.Attributes["MustDataLength"].Value.Trim()+"位！",node.Attributes["ControlId"].Value.Trim());
			}

			// The three min/max conditions are mutually exclusive, so at most one range test is
			// added; with Min "6" and Max "" the script alerts when the length is below 6.
			if (node.Attributes["MinDataLength"].Value.Trim()!="" && node.Attributes["MaxDataLength"].Value.Trim()=="")
			{
				js = js +CreateMinLenJs(int.Parse(node.Attributes["MinDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim() + "应当大于等于"+node.Attributes["MinDataLength"].Value.Trim()+"位！",node.Attributes["ControlId"].Value.Trim());
			}

			if (node.Attributes["MinDataLength"].Value.Trim()=="" && node.Attributes["MaxDataLength"].Value.Trim()!="")
			{
				js = js +CreateMaxLenJs(int.Parse(node.Attributes["MaxDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim() + "应当小于等于"+node.Attributes["MaxDataLength"].Value.Trim()+"位！",node.Attributes["ControlId"].Value.Trim());
			}

			if (node.Attributes["MinDataLength"].Value.Trim()!="" && node.Attributes["MaxDataLength"].Value.Trim()!="")
			{
				js = js +CreateMinMaxLenJs(int.Parse(node.Attributes["MinDataLength"].Value.Trim()),int.Parse(node.Attributes["MaxDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim() + "应当大于等于"+node.Attributes["MinDataLength"].Value.Trim()+"位而小于等于"+node.Attributes["MaxDataLength"].Value.Trim()+"位！",node.Attributes["ControlId"].Value.Trim());
			}

		}

        #region 创建信息提示语句
		/// <summary>
		/// The closing "return false" ends the whole generated function, so later fields are not
		/// checked. infoMsg is placed between double quotes as-is, so it must not contain a double
		/// quote or a line break.
		/// </summary>
		private string CreateInfoMsg(string infoMsg,string controlId)
		{
			string js = "";
			js = "alert(\""+infoMsg.Trim()+"\");";
			js = js + "document.forms[0]."+controlId.Trim()+".focus();";
            js += "return false;";

			return js;
			
		}

		#endregion
		
        #region 邮政编码验证
		/// <summary>
		/// Runs only when isEmpty reports a value. A value that passes isnumber but has 5
		/// characters, such as 12345, reaches the len != 6 branch and alerts.
		/// </summary>
		private string CreatePostCodeJs(string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js +"if (!isnumber(document.forms[0]."+controlId.Trim()+".value)){";
			js = js + CreateInfoMsg("邮政编码应当为数字！",controlId.Trim());
            js = js + "}";
			js = js +"else{";
	
			js = js +"var str = document.forms[0]."+controlId.Trim()+".value;";
			js = js +"var len = str.length;";
			js = js +"if (len != 6){";
            js = js + CreateInfoMsg("邮政编码应当为6位数字！",controlId.Trim());
			js = js +"}";

			js = js +"}";

			js = js +"}";


			return js;
		}

		#endregion

        #region 数字验证
		/// <summary>
		/// The message is Description followed by the fixed suffix, so Description shares the
		/// quoting rule of CreateInfoMsg.
		/// </summary>
		private string CreateNumberJs(string description,string controlId)
		{
			string js="";
			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js +"if (!isnumber(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + CreateInfoMsg(description + "应当为数字！",controlId.Trim());
			
            js = js + "}";

			js = js +"}";
			return js;
		}
		#endregion

        #region E-mail验证
		/// <summary>
		/// Three tests run in order (isWhitespace, isEmail, isCharsInBag) and the first failure
		/// returns, so a value with a space never reaches isEmail.
		/// </summary>
		private string CreateMailJs(string controlId)
		{
			string js="";
			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js +"var str = document.forms[0]."+controlId.Trim()+".value;";
			
			js = js +"if (isWhitespace(str))";
            js = js +"{";
			js = js + CreateInfoMsg("输入的E-mail地址中不能包含空格符，请重新输入！",controlId);
            js = js +"}";

			js = js +"if (!isEmail(str))";
            js = js +"{";
			js = js + CreateInfoMsg("输入有效的E-mail地址！",controlId);
            js = js +"}";

			js = js +"if (!isCharsInBag(str, \"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.-_@\"))";
            js = js +"{";
			// In the emitted script the text becomes alert("...@\n" + "..."), a JavaScript string
			// joined from two parts, so the alert shows the allowed characters, then a line break,
			// then the re-entry prompt.
			js = js + CreateInfoMsg("email地址中只能包含字符ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.-_@\\n\" + \"请重新输入！",controlId);
            js = js +"}";

			js = js +"}";
			return js;
		}

		#endregion

        #region 用户名验证
		private string CreateUserJs(string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (!Verifyname(document.forms[0]."+controlId.Trim()+".value))";
            js = js +"{";
			js = js + CreateInfoMsg("用户名只能使用字母、数字以及 - 和 _ 和. 并且不能使用汉字！",controlId);
            js = js +"}";
			
			js = js +"}";
			return js;
		}
		#endregion

        #region 密码验证
		/// <summary>
		/// Applies the same Verifyname test and message as CreateUserJs.
		/// </summary>
		private string CreatePasswordJs(string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (!Verifyname(document.forms[0]."+controlId.Trim()+".value))";
            js = js +"{";
			js = js + CreateInfoMsg("用户名只能使用字母、数字以及 - 和 _ 和. 并且不能使用汉字！",controlId);
            js = js +"}";
            
			js = js +"}";
			return js;
		}
		#endregion

        #region 手机号码验证
		private string CreateMobileJs(string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (!isnumber(document.forms[0]."+controlId.Trim()+".value))";
            js = js +"{";
			js = js + CreateInfoMsg("手机号码应当为数字！",controlId);
            js = js +"}";

			js = js +"}";
			return js;
		}
		#endregion

        #region 电话验证
		private string CreateTelJs(string controlId)
		{
			string js="";
			return js;
		}
		#endregion

		#region 传真验证
		private string CreateFaxJs(string controlId)
		{
			string js="";
			return js;
		}
		#endregion

		#region 日期验证
		private string CreateDateJs(string controlId)
		{
			string js="";
			return js;
		}
		#endregion

		#region 公历验证
		private string CreateComDateJs(string controlId)
		{
			string js="";
			return js;
		}

		#endregion

		#region 身份证号
		private string CreatePersonJs(string controlId)
		{
			string js="";
			return js;
		}
		#endregion

        #region 数据强制长度验证
		/// <summary>
		/// An empty value skips the test, so an optional field may stay blank; blank required
		/// fields are handled by CreateJs's AllowNull branch.
		/// </summary>
		private string CreateMustLenJs(int len,string infoMsg,string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (document.forms[0]."+controlId.Trim()+".value.length != "+len.ToString()+"){";
			js = js + "alert(\""+infoMsg.Trim()+"\");";
			js = js + "document.forms[0]."+controlId.Trim()+".focus();";
            js = js +"return false;";
			js = js +"}";

			js = js +"}";
			return js;
		}

		#endregion

		#region 数据长度下限验证
		/// <summary>
		/// With len 6, a value of length 5 alerts and lengths 6 and up pass.
		/// </summary>
		private string CreateMinLenJs(int len,string infoMsg,string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (document.forms[0]."+controlId.Trim()+".value.length < "+len.ToString()+"){";
			js = js + "alert(\""+infoMsg.Trim()+"\");";
			js = js + "document.forms[0]."+controlId.Trim()+".focus();";
            js = js +"return false;";
			js = js +"}";

			js = js +"}";
			return js;
		}

		#endregion

		#region 数据长度上限验证
		/// <summary>
		/// With len 20, a value of length 21 alerts and length 20 passes.
		/// </summary>
		private string CreateMaxLenJs(int len,string infoMsg,string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (document.forms[0]."+controlId.Trim()+".value.length > "+len.ToString()+"){";
			js = js + "alert(\""+infoMsg.Trim()+"\");";
			js = js + "document.forms[0]."+controlId.Trim()+".focus();";
			js = js +"return false;";
			js = js +"}";

			js = js +"}";
			return js;
		}

		#endregion

		#region 数据范围约束
		/// <summary>
		/// With minLen 6 and maxLen 12, lengths 5 and 13 alert and lengths 6 through 12 pass.
		/// </summary>
		private string CreateMinMaxLenJs(int minLen,int maxLen,string infoMsg,string controlId)
		{
			string js="";

			js ="if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";

			js = js + "if (document.forms[0]."+controlId.Trim()+".value.length > "+maxLen.ToString()+" || document.forms[0]."+controlId.Trim()+".value.length < "+minLen.ToString()+"){";
			js = js + "alert(\""+infoMsg.Trim()+"\");";
			js = js + "document.forms[0]."+controlId.Trim()+".focus();";
			js = js +"return false;";
			js = js +"}";

			js = js +"}";
			return js;
		}
		#endregion
	}
}
