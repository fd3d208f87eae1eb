/*
 * Produces thumbnails and watermarked images with System.Drawing. MakeThumbnail reads a file,
 * works out a target size and source rectangle from mode, and saves the result itself. The
 * watermark methods copy the source onto a 32-bit canvas with copy, then draw on it at the
 * position from place and with the opacity from opacity. They then hand the canvas and the source
 * to finish, which re-encodes the canvas in the source's format and disposes both images.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace EvneTro.Common
{
    /// <summary>
    /// 缩略图与水印。
    /// 水印方法接管传入的图片（用后释放，源文件随即解锁），返回的新图片保留原图格式，
    /// 调用方可直接 Save 回原路径；原图为 null（读取失败）时返回 1×1 的空白图。
    /// alpha 为不透明度百分比 0-100；location 为九宫格位置 1-9（1 左上，5 居中，9 右下）。
    /// </summary>
    public static class ImageUtils
    {
        /// <summary>
        /// Gap in pixels kept between a watermark and the image edges at the edge and corner
        /// positions, but not at the centre.
        /// </summary>
        private const int Margin = 10;

        /// <summary>
        /// 生成缩略图。mode：HW 指定宽高（可能变形），W 指定宽高按比例，H 指定高宽按比例，
        /// Cut 按宽高裁剪填满，其他值为按比例缩入宽高之内。原图不存在时不生成。
        /// </summary>
        public static void MakeThumbnail(string srcPath, string destPath, int width, int height, string mode)
        {
            srcPath = FileHelper.fixPath(srcPath);
            destPath = FileHelper.fixPath(destPath);
            if (!File.Exists(srcPath))
                return;
            using (Image src = Image.FromFile(srcPath))
            {
                // A width or height of 0 or less falls back to the source dimension.
                int w = width > 0 ? width : src.Width, h = height > 0 ? height : src.Height;
                Rectangle from = new Rectangle(0, 0, src.Width, src.Height);
                switch ((mode ?? "").ToUpperInvariant())
                {
                    case "HW":
                        break;
                    case "W":
                        // For example, an 800×600 source with width 200 gives h = 600*200/800 =
                        // 150.
                        h = Math.Max(1, src.Height * w / src.Width);
                        break;
                    case "H":
                        w = Math.Max(1, src.Width * h / src.Height);
                        break;
                    case "CUT":
                        // Cut crops the source around its centre to the target aspect ratio. An
                        // 800×600 source cut to 200×200 is wider than the target, so cw = 600 and
                        // the source rectangle is (100, 0, 600, 600).
                        if ((double)src.Width / src.Height > (double)w / h)
                        {
                            int cw = src.Height * w / h;
                            from = new Rectangle((src.Width - cw) / 2, 0, cw, src.Height);
                        }
                        else
                        {
                            int ch = src.Width * h / w;
                            from = new Rectangle(0, (src.Height - ch) / 2, src.Width, ch);
                        }
                        break;
                    default:
                        // Fit mode scales by the smaller ratio: 800×600 into 200×200 uses 0.25 and
                        // gives 200×150.
                        double scale = Math.Min((double)w / src.Width, (double)h / src.Height);
                        w = Math.Max(1, (int)(src.Width * scale));
                        h = Math.Max(1, (int)(src.Height * scale));
                        break;
                }
                string dir = Path.GetDirectoryName(Path.GetFullPath(destPath));
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                using (Bitmap thumb = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(thumb))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.Clear(Color.White);
                        g.DrawImage(src, new Rectangle(0, 0, w, h), from, GraphicsUnit.Pixel);
                    }
                    // The thumbnail takes the source's format from saveFormat, whatever extension
                    // destPath has.
                    thumb.Save(destPath, saveFormat(src));
                }
            }
        }

        /// <summary>
        /// 图片水印
        /// </summary>
        public static Image ImageWatermark(Image src, Image watermark, int alpha, int location)
        {
            // The watermark is disposed even without a source, since the method owns it either
            // way.
            if (src == null)
            {
                if (watermark != null)
                    watermark.Dispose();
                return new Bitmap(1, 1);
            }
            Bitmap canvas = copy(src);
            if (watermark != null)
            {
                // A watermark that does not fit inside the canvas with the margin on both sides is
                // not drawn, but finish still re-encodes the image.
                if (watermark.Width + Margin * 2 <= canvas.Width && watermark.Height + Margin * 2 <= canvas.Height)
                {
                    using (Graphics g = Graphics.FromImage(canvas))
                    using (ImageAttributes attr = new ImageAttributes())
                    {
                        // ColorMatrix starts as the identity, so setting Matrix33 scales only
                        // alpha: alpha 50 gives 127/255, about 0.5.
                        attr.SetColorMatrix(new ColorMatrix { Matrix33 = opacity(alpha) / 255f });
                        Point p = place(canvas.Size, watermark.Size, location);
                        g.DrawImage(watermark, new Rectangle(p.X, p.Y, watermark.Width, watermark.Height),
                            0, 0, watermark.Width, watermark.Height, GraphicsUnit.Pixel, attr);
                    }
                }
                watermark.Dispose();
            }
            return finish(src, canvas);
        }

        /// <summary>
        /// 文字水印；字体不存在时用系统无衬线字体，colorHex 如 "000000"
        /// </summary>
        public static Image TextWatermark(Image src, string text, string fontName, int fontSize, string colorHex, int alpha, int location)
        {
            if (src == null)
                return new Bitmap(1, 1);
            Bitmap canvas = copy(src);
            if (!string.IsNullOrEmpty(text))
            {
                Color color;
                // A colour string that cannot be parsed falls back to black.
                try { color = ColorTranslator.FromHtml("#" + (colorHex ?? "").TrimStart('#')); }
                catch (Exception) { color = Color.Black; }
                Font font;
                try { font = new Font(fontName, Math.Max(fontSize, 1), GraphicsUnit.Pixel); }
                catch (Exception) { font = new Font(FontFamily.GenericSansSerif, Math.Max(fontSize, 1), GraphicsUnit.Pixel); }
                using (font)
                using (Graphics g = Graphics.FromImage(canvas))
                using (Brush brush = new SolidBrush(Color.FromArgb(opacity(alpha), color)))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // The text is not checked for fit; place only clamps its position to 0 or
                    // more.
                    SizeF size = g.MeasureString(text, font);
                    Point p = place(canvas.Size, Size.Ceiling(size), location);
                    g.DrawString(text, font, brush, p.X, p.Y);
                }
            }
            return finish(src, canvas);
        }

        private static int opacity(int alpha)
        {
            // Clamps alpha to 0-100 and scales it to 0-255 with integer division: 50 gives
            // 12750/100 = 127.
            return Math.Max(0, Math.Min(100, alpha)) * 255 / 100;
        }

        /// <summary>
        /// 九宫格位置的左上角坐标
        /// </summary>
        private static Point place(Size canvas, Size item, int location)
        {
            // Out-of-range locations become index 8, the bottom right. The column is i % 3 and the
            // row is i / 3, so location 6 gives i = 5, the right column and the middle row.
            int i = location >= 1 && location <= 9 ? location - 1 : 8;
            int[] xs = { Margin, (canvas.Width - item.Width) / 2, canvas.Width - item.Width - Margin };
            int[] ys = { Margin, (canvas.Height - item.Height) / 2, canvas.Height - item.Height - Margin };
            // Coordinates are clamped to 0 when the item is larger than the canvas minus the
            // margin.
            return new Point(Math.Max(0, xs[i % 3]), Math.Max(0, ys[i / 3]));
        }

        /// <summary>
        /// 复制到可绘制的 32 位画布（索引色图片无法直接绘制）
        /// </summary>
        private static Bitmap copy(Image src)
        {
            Bitmap canvas = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                // Drawing with an explicit width and height keeps the copy at pixel size, whatever
                // the source resolution.
                g.DrawImage(src, 0, 0, src.Width, src.Height);
            }
            return canvas;
        }

        private static ImageFormat saveFormat(Image src)
        {
            ImageFormat f = src.RawFormat;
            // Any other format, such as a bitmap built in memory, is saved as PNG.
            return f.Equals(ImageFormat.Jpeg) || f.Equals(ImageFormat.Gif) || f.Equals(ImageFormat.Bmp) ? f : ImageFormat.Png;
        }

        /// <summary>
        /// 按原图格式重新编码画布，释放原图，返回的图片 Save(路径) 时仍是原格式
        /// </summary>
        private static Image finish(Image src, Bitmap canvas)
        {
            ImageFormat format = saveFormat(src);
            src.Dispose();
            // The stream is left open because an image from Image.FromStream needs its stream for
            // its whole lifetime.
            MemoryStream ms = new MemoryStream();
            canvas.Save(ms, format);
            canvas.Dispose();
            // The stream must be rewound before FromStream can read what Save just wrote.
            ms.Position = 0;
            return Image.FromStream(ms);
        }
    }
}
