/*
 * Builds a JavaScript validation function for a Web Forms page from rules stored in an XML
 * document. CreateClientJs loads the document at DocumentPath and finds the page's node. For each
 * child rule it calls CreateJs, which searches the control tree for the matching control and
 * appends required-field, format and length checks from the Create*Js helpers. Each check alerts,
 * focuses the control and returns false on failure, so the browser stops at the first failing rule
 * in XML order. If every check passes, the function writes a marker value into a form field.
 * DocumentPath must be set before CreateClientJs is called.
 */
using System;
using System.Web;
using SystemControls.SqlHelper;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using JalneMex.XML;
namespace BrineVik.EvleNor.Service
{
	public class ClientCheckService
	{
		private string documentPath;
		private string jsPath;
		/// <summary>
		/// Returns a whole script block. The function is named functionName, or CheckRight when
		/// that is blank, and parmName selects the Page node by its Id attribute. The final
		/// statement writes to a field named ClientCheck in document.forms[0], so the page's first
		/// form needs that field.
		/// </summary>
		public string CreateClientJs(string functionName,Control controlCollection,string parmName)
		{
			string js="";
			string info="";
			JalneMex.XML.MyReadXml readXml=new JalneMex.XML.MyReadXml();
            XmlNode node = null;
			int i = 0;
			bool temp = false;
			readXml.DocumentPath =documentPath;
			readXml.GetInstanceXmlDc();
			// If GetXmlNode returns null for an unmatched Id, reading node.ChildNodes below throws
			// NullReferenceException.
			node = readXml.GetXmlNode("Page","Id",parmName.Trim());
			js = "<script language='javascript'>";
			if(functionName.Trim()=="")
			{
				js=js+"function CheckRight(){";
			}
			else
			{
				js=js+"function "+functionName.Trim()+"(){";
			}
			for(i = 0;i<node.ChildNodes.Count;i++)
			{
				XmlNode tempNode = node.ChildNodes[i];
				CreateJs(controlCollection,tempNode,ref temp,ref info);
				js=js+info;
				// Both are reset for each rule. A flag left true would make the next CreateJs
				// return at once, and a stale info would be appended a second time.
				temp=false;
				info="";
			}
			js = js+"document.forms[0].ClientCheck.value='telnoren';}</script>";
			return js;
		}
        /// <summary>
        /// Same as the first overload, except that the marker is written into the field whose
        /// ClientID comes from control instead of ClientCheck.
        /// </summary>
        public string CreateClientJs(string functionName, Control controlCollection, string parmName,Control control)
		{
			string js="";
			string info="";
			JalneMex.XML.MyReadXml readXml=new JalneMex.XML.MyReadXml();
            XmlNode node = null;
			int i = 0;
			bool temp = false;
			readXml.DocumentPath =documentPath;
			readXml.GetInstanceXmlDc();
			node = readXml.GetXmlNode("Page","Id",parmName.Trim());
			js = "<script language='javascript'>";
			if(functionName.Trim()=="")
			{
				js=js+"function CheckRight(){";
			}
			else
			{
				js=js+"function "+functionName.Trim()+"(){";
			}
			for(i = 0;i<node.ChildNodes.Count;i++)
			{
				XmlNode tempNode = node.ChildNodes[i];
				CreateJs(controlCollection,tempNode,ref temp,ref info);
				js=js+info;
				temp=false;
				info="";
			}
			js = js+"document.forms[0]."+control.ClientID.Trim()+".value='telnoren';}</script>";
			return js;
		}
        /// <summary>
        /// Depth-first search for the control whose ClientID equals the rule's ControlId. On a
        /// match it builds that control's checks into js, sets flag and returns. flag is passed by
        /// ref, so a match found deep in the recursion also ends the loops of every caller. If
        /// nothing matches, js is left unchanged. Each attribute read here must exist on the rule,
        /// because .Value is read without a null check.
        /// </summary>
        private void CreateJs(Control controlCollection, XmlNode node, ref bool flag, ref string js)
		{
			int j = 0;
			string msg="";
			for(j = 0 ; j<controlCollection.Controls.Count;j++)
			{
				if(flag==true)
				{
					return;
				}
				if(controlCollection.Controls[j].ClientID.Trim()==node.Attributes["ControlId"].Value.Trim())
				{
					if(node.Attributes["AllowNull"].Value.Trim()=="No")
					{
						// A DropDowListBox counts as unselected when its trimmed value is "0", and
						// the other three types count as empty when it is "". Any other
						// ControlType leaves msg empty, so no required check is emitted.
						switch(node.Attributes["ControlType"].Value.Trim())
						{
							case "TextBox":
								js="if (JHshTrim(document.forms[0]."+controlCollection.Controls[j].ClientID.Trim()+".value) == \"\"){";
								msg="输入"+node.Attributes["Description"].Value.Trim()+"！";
								break;
							case "DropDowListBox":
								js="if (JHshTrim(document.forms[0]."+controlCollection.Controls[j].ClientID.Trim()+".value) == \"0\"){";
								msg="选择"+node.Attributes["Description"].Value.Trim()+"！";
								break;
							case "DropDown":
								js="if (JHshTrim(document.forms[0]."+controlCollection.Controls[j].ClientID.Trim()+".value) == \"\"){";
								msg="选择"+node.Attributes["Description"].Value.Trim()+"！";
								break;
							case "ListBox":
								js="if (JHshTrim(document.forms[0]."+controlCollection.Controls[j].ClientID.Trim()+".value) == \"\"){";
								msg="选择"+node.Attributes["Description"].Value.Trim()+"！";
								break;
						}
						if(msg!="")
						{
							js = js+CreateInfoMsg(msg,controlCollection.Controls[j].ClientID.Trim());
							js=js+"}";
						}
					}
					// Each format helper wraps its test in an isEmpty guard, so an optional field
					// left blank passes. An unrecognised CheckType adds nothing.
					if(node.Attributes["ValidCheck"].Value.Trim()=="Yes")
					{
						switch(node.Attributes["CheckType"].Value.Trim())
						{
							case "PostCode":
								js=js+CreatePostCodeJs(controlCollection.Controls[j].ClientID.Trim());
								break;
							case "Email":
								js=js+CreateMailJs(controlCollection.Controls[j].ClientID.Trim());
								break;
							case "User":
								js=js+CreateUserJs(controlCollection.Controls[j].ClientID.Trim());
								break;
							case "Password":
								js=js+CreatePasswordJs(controlCollection.Controls[j].ClientID.Trim());
								break;
							case "Mobile":
								js=js+CreateMobileJs(controlCollection.Controls[j].ClientID.Trim());
								break;
						}
					}
					// Lengths go through int.Parse, so a non-numeric attribute throws
					// FormatException. MustDataLength is checked on its own, and at most one of
					// the three min/max branches below applies. Example: Min "6" with Max "" takes
					// only the CreateMinLenJs branch, which tests length < 6.
					if(node.Attributes["MustDataLength"].Value.Trim()!="")
					{
						js=js+CreateMustLenJs(int.Parse(node.Attributes["MustDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim()+"应当为"+node.Attributes["MustDataLength"].Value.Trim()+"位！",controlCollection.Controls[j].ClientID.Trim());
					}
					if(node.Attributes["MinDataLength"].Value.Trim()!="" && node.Attributes["MaxDataLength"].Value.Trim()=="")
					{
						js=js+CreateMinLenJs(int.Parse(node.Attributes["MinDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim()+"应当大于"+node.Attributes["MinDataLength"].Value.Trim()+"位！",controlCollection.Controls[j].ClientID.Trim());
					}
					if(node.Attributes["MinDataLength"].Value.Trim()=="" && node.Attributes["MaxDataLength"].Value.Trim()!="")
					{
						js=js+CreateMaxLenJs(int.Parse(node.Attributes["MaxDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim()+"应当小于"+node.Attributes["MaxDataLength"].Value.Trim()+"位！",controlCollection.Controls[j].ClientID.Trim());
					}
					if(node.Attributes["MinDataLength"].Value.Trim()!="" && node.Attributes["MaxDataLength"].Value.Trim()!="")
					{
						js=js+CreateMinMaxLenJs(int.Parse(node.Attributes["MinDataLength"].Value.Trim()),int.Parse(node.Attributes["MaxDataLength"].Value.Trim()),node.Attributes["Description"].Value.Trim()+"应当大于"+node.Attributes["MinDataLength"].Value.Trim()+"位而小于"+node.Attributes["MaxDataLength"].Value.Trim()+"位！",controlCollection.Controls[j].ClientID.Trim());
					}
					flag=true;
					return;
				}
				// After the recursive call finds the match, the flag test at the top of the loop
				// ends this level as well.
				if(controlCollection.Controls[j].Controls.Count>0)
				{
					CreateJs(controlCollection.Controls[j],node,ref flag,ref js);
				}
			}
		}
		private string CreateDateJs(string controlId)
		{
			return "";
		}
		private string CreateComDateJs(string controlId)
		{
			return "";
		}
		/// <summary>
		/// The length helpers skip empty values, compare the untrimmed value's length with the
		/// bound, and on failure alert, focus and return false. The two closing braces end both
		/// ifs.
		/// </summary>
		private string CreateMustLenJs(int len,string infoMsg , string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			return js+"if (document.forms[0]."+controlId.Trim()+".value.length != "+len.ToString()+"){alert(\""+infoMsg.Trim()+"\");document.forms[0]."+controlId.Trim()+".focus();return false;}}";
		}
		private string CreateMinLenJs(int len,string infoMsg , string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			return js+"if (document.forms[0]."+controlId.Trim()+".value.length < "+len.ToString()+"){alert(\""+infoMsg.Trim()+"\");document.forms[0]."+controlId.Trim()+".focus();return false;}}";
		}
		private string CreateMaxLenJs(int len,string infoMsg , string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			return js+"if (document.forms[0]."+controlId.Trim()+".value.length > "+len.ToString()+"){alert(\""+infoMsg.Trim()+"\");document.forms[0]."+controlId.Trim()+".focus();return false;}}";
		}
		/// <summary>
		/// Passes only when minLen &lt;= length &lt;= maxLen. With 6 and 20, lengths 5 and 21 fail,
		/// while 6 and 20 pass.
		/// </summary>
		private string CreateMinMaxLenJs(int minLen,int maxLen,string infoMsg , string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			return js+"if (document.forms[0]."+controlId.Trim()+".value.length > "+maxLen.ToString()+" || document.forms[0]."+controlId.Trim()+".value.length < "+minLen.ToString()+"){alert(\""+infoMsg.Trim()+"\");document.forms[0]."+controlId.Trim()+".focus();return false;}}";
		}
		/// <summary>
		/// Emits only the failure statements, ending in return false. The caller supplies the
		/// enclosing if and its closing brace.
		/// </summary>
		private string CreateInfoMsg(string infoMsg , string controlId)
		{
			string js = "alert(\""+infoMsg.Trim()+"\");document.forms[0].";
			return js+controlId.Trim()+".focus();return false;";
		}
		private string CreateFaxJs(string controlId)
		{
			return "";
		}
		private string CreateTelJs(string controlId)
		{
			return "";
		}
		/// <summary>
		/// On a non-empty value it runs three tests in turn (whitespace, isEmail, then allowed
		/// characters), and each one alerts and returns on failure.
		/// </summary>
		private string CreateMailJs(string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+"var str = document.forms[0]."+controlId.Trim()+".value;";
			js = js+"if (isWhitespace(str)){";
			js = js+CreateInfoMsg("输入的E-mail地址中不能包含空格符，请重新输入！",controlId);
			js = js+"}if (!isEmail(str)){";
			js = js+CreateInfoMsg("输入有效的E-mail地址！",controlId);
			js = js+"}if (!isCharsInBag(str, \"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.-_@\")){";
			// In the generated script this text holds a newline escape followed by a quote, a plus
			// sign and a quote. The alert argument therefore becomes two string literals joined by
			// +, with a line break before the final prompt.
			js = js+CreateInfoMsg("email地址中只能包含字符ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789.-_@\\n\" + \"请重新输入！",controlId);
			return js+"}}";
		}
		private string CreatePersonJs(string controlId)
		{
			return "";
		}
		private string CreateUserJs(string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+"if (!Verifyname(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+CreateInfoMsg("用户名只能使用字母、数字以及 - 和 _ 和. 并且不能使用汉字！",controlId);
			return js+"}}";
		}
		/// <summary>
		/// Uses the same Verifyname test as CreateUserJs; only the message differs.
		/// </summary>
		private string CreatePasswordJs(string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+"if (!Verifyname(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+CreateInfoMsg("密码只能使用字母、数字以及 - 和 _ 和. 并且不能使用汉字！",controlId);
			return js+"}}";
		}
		private string CreateMobileJs(string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+"if (!isnumber(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+CreateInfoMsg("手机号码应当为数字！",controlId);
			return js+"}}";
		}
		/// <summary>
		/// The value must first pass isnumber, and only in the else branch is its length required
		/// to be exactly 6, so at most one alert appears. The three closing braces end the else and
		/// both ifs.
		/// </summary>
		private string CreatePostCodeJs(string controlId)
		{
			string js = "if (!isEmpty(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+"if (!isnumber(document.forms[0]."+controlId.Trim()+".value)){";
			js = js+CreateInfoMsg("邮政编码应当为数字！",controlId.Trim());
			js = js+"}else{";
			js = js+"var str = document.forms[0]."+controlId.Trim()+".value;";
			js = js+"var len = str.length;";
			js = js+"if (len != 6){";
			js = js+CreateInfoMsg("邮政编码应当为6位数字！",controlId.Trim());
			return js+"}}}";
		}
		public string DocumentPath
		{
			get{return documentPath;}
			set{this.documentPath = value;}
		}
		public string JsPath
		{
			get{return jsPath;}
			set{jsPath = value;}
		}
	}
}
