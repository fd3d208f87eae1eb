/*
 * Produces a verification-code image. ProcessRequest first checks Utils.isPrevUrl and turns off
 * caching. GenerateCheckCode then picks four random characters from a fixed set and stores them in
 * a cookie that lasts seven days. CreateCheckCodeImage draws those characters with interference
 * lines and noise and writes the result to the response as a GIF. The code is kept in that cookie
 * rather than in session state.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using EvneTro.Common;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// 验证码生成类
    /// </summary>
    public class VerifyCode : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            // No-cache makes every request produce a fresh image and cookie instead of a cached
            // copy.
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            CreateCheckCodeImage(GenerateCheckCode(context), context);
        }
        private string GenerateCheckCode(HttpContext context)
        {
           string strCode=string.Empty;
           // Four characters are drawn from the given character set.
           strCode=StringPlus.GetRandString(4,"ewtyupasdfhjkxvbnm");
           //记录到Cookie中部用Session这样可减少服务器压力
           HttpCookie ck = new HttpCookie("RenroraCorpVerify");
           ck.Value =strCode;
           // An explicit expiry of seven days keeps the cookie after the browser closes.
           ck.Expires = DateTime.Now.AddDays(7);
           HttpContext.Current.Response.SetCookie(ck);
           return strCode;
        }
        /// <summary>
        /// 获取验证码并转换图片
        /// </summary>
        /// <param name="checkCode">验证码</param>
        private void CreateCheckCodeImage(string checkCode,HttpContext context)
        {
            // A null, empty or whitespace-only code produces no image and no body.
            if (checkCode == null || checkCode.Trim() == string.Empty)
                return;
            // Width is 12 pixels per character, rounded up: four characters give a 48×20 bitmap.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap((int)Math.Ceiling(checkCode.Length*12.0) , 20);
            Graphics g = Graphics.FromImage(image);

            // The finally block disposes the Graphics and the Bitmap even if drawing or saving
            // throws.
            try
            {

                // A new Random is created for each request, so each image gets its own line and
                // noise positions.
                Random random = new Random(); //生成随机生成器

                g.Clear(Color.White);
                //画干扰线 //也可以不画
                for (int i = 0; i < 3; i++)
                {
                    // Both end points of each line are picked anywhere inside the bitmap.
                    int x1 = random.Next(image.Width);
                    int x2 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int y2 = random.Next(image.Height);
                    g.DrawLine(new Pen(Color.FromArgb(187, 213, 219)), x1, y1, x2, y2);
                }


                Font font = new System.Drawing.Font("Verdana", 10, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);

                // The gradient runs from black to black, so the text comes out solid black.
                Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Black, Color.Black, 7.2f, true);

                // The text starts one pixel in from the top-left corner.
                g.DrawString(checkCode, font, brush, 1, 1); //画验证码
                //添加噪点
                for (int i = 0; i < 2; i++)
                {
                    int x = random.Next(image.Width);
                    int y = random.Next(image.Height);
                    // random.Next() supplies the full ARGB value, so each noise pixel's colour,
                    // alpha included, is random.
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                // The border uses Width-1 and Height-1 so that it stays inside the bitmap.
                g.DrawRectangle(new Pen(Color.FromArgb(213, 221, 224)), 0, 0, image.Width - 1, image.Height - 1);

                MemoryStream ms = new MemoryStream();
                // The GIF is encoded into memory first, so the response is written only after
                // encoding succeeds.
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

                // Any content already buffered is cleared so that only the image bytes are sent.
                context.Response.ClearContent();
                context.Response.ContentType = "image/Gif";
                context.Response.BinaryWrite(ms.ToArray());



            }
            finally
            {
                g.Dispose();
                image.Dispose();
            }

        }


        #region IHttpHandler 成员

        /// <summary>
        /// Returning false means the handler is not shared across requests.
        /// </summary>
        public bool IsReusable
        {
            get {
                return false;
            }
        }

        #endregion
    }
}
