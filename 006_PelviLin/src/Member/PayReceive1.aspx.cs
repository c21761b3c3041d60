/*
 * Handles the payment gateway's return request. It reads the v_* fields, recomputes an MD5
 * signature over order id, status, amount and currency plus the merchant key, and records the
 * order only when the signatures match and the status is "20". An OrderId already present ends
 * processing before the insert, so repeated notifications add at most one row. Outcome text is
 * written straight to the response, and status_msg holds the result word.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Quatalin.SystemManage.SqlHelper;

namespace PelviLin.Member{
    public partial class PayReceive1 : PelviLin.PririVik_Base.FrontPage{
        protected void Page_Load(object sender, EventArgs e){
            if(!Page.IsPostBack){
                string v_key1 = Key1;
                v_oid = Request["v_oid"];
                v_pstatus = Request["v_pstatus"];
                v_pstring = Request["v_pstring"];
                v_md5str = Request["v_md5str"];
                v_amount = Request["v_amount"];
                v_moneytype = Request["v_moneytype"];
                remark1 = Request["remark1"];
                remark2 = Request["remark2"];
                 //根据智付200批量接收接口（分批接收接口）文档修改。
                 //生成加密串。如果商户加密算法为MD5:
                string md5src;
                int MaxId;
                string UserId;                 
                string[][] parameter;

                // The field order must match the signer's, e.g. oid "7/9", status "20", amount
                // "1.00", type "X", key "K" give "7/9201.00XK".
                md5src = v_oid + v_pstatus + v_amount + v_moneytype + v_key1;
                //自己产生自己会检查，能保证数据没有被篡改。

                string md5val = FormsAuthentication.HashPasswordForStoringInConfigFile(md5src, "md5").ToUpper();
                        // The hash is uppercased hex, and the comparison is case-sensitive, so the
                        // received signature must be uppercase too.
                        if(md5val == v_md5str){
                             //如果v_pstatus=20为正常，否则就有问题
                             if(v_pstatus.Equals("20")){
                                 string val = "网银支付成功";
                                 Response.Write(val + "<br/>");
                                 status_msg = "成功";
                                 // The new Id is the current maximum plus one, computed before the
                                 // duplicate check.
                                 MaxId = DataSqlHelper.Instance.GetMaxNo("Id", "HR_PayOrderInfor") + 1;

                                 // The user id is the part of v_oid before the first '/', e.g.
                                 // "15/887" gives "15". Without a '/', it is the whole value.
                                 UserId = v_oid.Split('/')[0];
                                 //判断v_oid是否在数据库是否已经存在  如果存在直接跳出 不执行插入表操作
                                 if(DataSqlHelper.Instance.ExecuteDataView("select OrderId from HR_PayOrderInfor where OrderId='" + v_oid.ToString().Replace("'", "''") + "'", "HR_PayOrderInfor").Count>0)
                                 {
                                     // Returning here leaves status_msg as success with no extra
                                     // response text.
                                     return;
                                 }

                                 // Each pair is a parameter name and value for the stored
                                 // procedure. ProductName and Transaction_id go in empty.
                                 parameter = new string[8][] { 
                                    new string[] { "Id",MaxId.ToString()},
                                    new string[] { "ProductName",""},
                                    new string[] { "OrderId",v_oid},
                                    new string[] { "OrderMoney",v_amount},
                                    new string[] { "Bargainor_id",Bargainor1_id},
                                    new string[] { "PayType","网银"},
                                    new string[] { "UserId",UserId},
                                    new string[] { "Transaction_id",""}
                                };
                                if(ExecuteProcedure("dbo.HRb2b_PayOrder_Add", parameter) != -1){
                                    val = "数据提交成功";
                                    Response.Write(val + "<br/>");
                                }
                                else{
                                    val = "数据提交成功";
                                    Response.Write(val + "<br/>");
                                }
                            }
                            else{
                                Response.Write("支付失败");
                                status_msg = "失败";
                            }
                        }
                        else{
                            // A signature mismatch records nothing.
                            Response.Write("校验失败,数据可疑");
                            status_msg = "失败";
                        }
            }
        }   
    }
}
