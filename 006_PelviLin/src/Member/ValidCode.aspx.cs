/*
 * Serves a math-question captcha as an image: every request to Page_Load draws a random one-digit
 * addition or subtraction, stores the numeric answer in Session["ValidCode"], and writes the
 * question as GIF bytes straight to the response. Each request replaces the stored answer, so the
 * session holds only the answer of the last image sent. The question text starts with "=", for
 * example "=7-3".
 */
using System;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;

namespace PelviLin.Member
{
    /// <summary>
    /// ValidCode 的摘要说明
    /// </summary>
    public class ValidCode : System.Web.UI.Page
    {
        private const double PI = 3.1415926535897932384626433832795;
        private const double PI2 = 6.283185307179586476925286766559;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// The bitmap is 15 pixels wide per character and 25 pixels high, so "=7-3" (4 characters)
        /// gives Ceiling(60.0) = 60 by 25; null or whitespace-only input returns before anything is
        /// written to the response.
        /// </summary>
        private void CreateCheckCodeImage(string checkCode)//创建验证码图片
        {
            if (checkCode == null || checkCode.Trim() == string.Empty)
                return;

            Bitmap image = new Bitmap((int)System.Math.Ceiling((checkCode.Length * 15.0)), 25);
            Graphics g = Graphics.FromImage(image);
            // The finally block disposes the Graphics and the Bitmap even if drawing or saving
            // throws.
            try
            {
                //生成随机生成器
                Random random = new Random();

                //清空图片背景色
                g.Clear(Color.White);

                //画图片的干扰线
                for (int i = 0; i < 12; i++)
                {
                    // Twelve silver lines with random endpoints inside the image are drawn before
                    // the text, so the text is painted over them.
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);
                    g.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
                }

                Font font = new System.Drawing.Font("Arial", 16, (FontStyle.Bold | FontStyle.Italic));
                // The brush fades from blue to dark red across the full image rectangle at 1.2
                // degrees; the final true lets that angle scale with the rectangle's shape.
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Blue, Color.DarkRed, 1.2f, true);
                g.DrawString(checkCode, font, brush, 1, 1);

                //画图片的边框线
                g.DrawRectangle(new Pen(Color.Silver), 0, 0, image.Width - 1, image.Height - 1);

                //保存图片数据
                MemoryStream stream = new MemoryStream();
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
                //输出图片流
                Response.ClearContent();
                Response.ContentType = "image/Gif";
                Response.BinaryWrite(stream.ToArray());
            }
            finally
            {
                g.Dispose();
                image.Dispose();
            }
        }

        /// <summary>
        /// Next(1, 10) yields 1 to 9 and Next(1, 3) yields 1 or 2, so both operands are single
        /// digits and each operator has an even chance.
        /// </summary>
        private string GenerateCheckCode()//生成验证码
        {
            string checkCode = string.Empty; //验证码

            Random random = new Random();

            int number1 = random.Next(1, 10);

            int number2 = random.Next(1, 10);
            string vi = random.Next(1, 3).ToString();
            if (vi != null && vi == "2")//减法
            {
                // For subtraction the operands are swapped when needed so the larger one comes
                // first and the answer is never negative: drawing 3 and 8 gives "=8-3" with answer
                // 5, and equal operands give 0.
                if (number1 < number2)
                {
                    int number3;
                    number3 = number1;
                    number1 = number2;
                    number2 = number3;
                }
                checkCode = "=" + number1.ToString() + "-" + number2.ToString();
                // The answer is stored as a boxed int, not as the displayed string.
                Session["ValidCode"] = number1 - number2;
                return checkCode;
            }
            else//加法
            {
                // Addition answers range from 2 to 18, for example 4 and 9 give "=4+9" and 13.
                checkCode = "=" + number1.ToString() + "+" + number2.ToString();
                Session["ValidCode"] = number1 + number2;
                return checkCode;
            }
        }
        protected void Page_Load(object sender, EventArgs e)//图片后台加载窗体
        {
            // GenerateCheckCode must run first because it both builds the text and sets the
            // session answer; this happens on every request, postbacks included.
            CreateCheckCodeImage(GenerateCheckCode());
        }

        private Bitmap TwistImage(Bitmap srcBmp, bool bXDir, double dMultValue, double dPhase)
        {


            Bitmap destBmp = new Bitmap(srcBmp.Width, srcBmp.Height);
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(destBmp);
            graph.FillRectangle(new SolidBrush(System.Drawing.Color.White), 0, 0, destBmp.Width, destBmp.Height);
            graph.Dispose();

            double dBaseAxisLen = bXDir ? (double)destBmp.Height : (double)destBmp.Width;

            for (int i = 0; i < destBmp.Width; i++)
            {
                for (int j = 0; j < destBmp.Height; j++)
                {
                    double dx = 0;
                    dx = bXDir ? (PI2 * (double)j) / dBaseAxisLen : (PI2 * (double)i) / dBaseAxisLen;
                    dx += dPhase;
                    double dy = Math.Sin(dx);


                    int nOldX = 0, nOldY = 0;
                    nOldX = bXDir ? i + (int)(dy * dMultValue) : i;
                    nOldY = bXDir ? j : j + (int)(dy * dMultValue);

                    Color color = srcBmp.GetPixel(i, j);
                    if (nOldX >= 0 && nOldX < destBmp.Width
                     && nOldY >= 0 && nOldY < destBmp.Height)
                    {
                        destBmp.SetPixel(nOldX, nOldY, color);
                    }
                }
            }

            return destBmp;
        }
    }
}
