/*
 * Draws a text or image watermark onto a copy of a picture and writes the result to disk.
 * AddWatermark renders the source onto a white 24-bit canvas, then hands the canvas's Graphics
 * either to AddWatermarkImage or, when no watermark image path is given, to AddWatermarkText. The
 * text path draws the string onto its own transparent bitmap and passes that bitmap to
 * AddWatermarkImage. Both kinds therefore go through the same scaling, corner placement, green
 * keying and opacity step. myGetThumbnailImage separately works out a proportional thumbnail size.
 */
using System;
using System.Drawing;
using Image = System.Drawing.Image;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Watermark
{
   
    public enum WatermarkType
    {
        /// <summary>
        /// 水印为文本内容
        /// </summary>
        TextMark = 0,
       /// <summary>
       /// 水印为图片
       /// </summary>
        ImageMark = 1
    }

    public enum WatermarkPosition
    {
        /// <summary>
        /// 左上角添加水印
        /// </summary>
        Top_Left = 0,
        /// <summary>
        /// 左下角添加水印
        /// </summary>
        Bottom_Left = 1,
        /// <summary>
        /// 右上角添加水印
        /// </summary>
        Top_Right = 2,
       /// <summary>
       /// 右下角添加水印
       /// </summary>
        Bottom_Right = 3
    }

    /// <summary>
    /// 统一调用接口
    /// </summary>
    /// <param name="SourceImagePath">源图完整物理文件路径及文件名，如"D:/image/1.jpg"</param>
    /// <param name="NewImagePath">添加完水印后的图片完整物理文件路径及文件名</param>
    /// <param name="FontSize">文本字体大小</param>
    /// <param name="SelectFont">字体名称</param>
    /// <param name="FontColor">字体颜色</param>
    /// <param name="Transparency">图片透明度</param>
    /// <param name="StrContent">添加的文本内容</param>
    /// <param name="WatermarkImagePath">添加的image物理路径，如果不添加image，则应为null</param>
    /// <param name="Position">图片添加的位置</param>
    public static void AddWatermark(string SourceImagePath, string NewImagePath, int FontSize, string SelectFont, Color FontColor, float Transparency, string StrContent, string WatermarkImagePath, WatermarkPosition Position)
    {

        // 获取原始图片
        Image sourceImage = Image.FromFile(SourceImagePath);

        // Loaded only when a watermark image path is given. A non-null path also selects the image
        // branch below, so StrContent is ignored in that case.
        Image waterImage = null;

        // 获取水印图片
        if (WatermarkImagePath != null)
        {
            waterImage = Image.FromFile(WatermarkImagePath);
        }
        // The canvas has no alpha channel, so the white Clear shows through any transparent areas
        // of the source and the saved image is opaque.
        Bitmap watermarkImage = new Bitmap(sourceImage.Width, sourceImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        Graphics imageGraph = Graphics.FromImage(watermarkImage);
        imageGraph.Clear(Color.White);
        imageGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        imageGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
        imageGraph.DrawImage(sourceImage, 0, 0, sourceImage.Width, sourceImage.Height);

        if (WatermarkImagePath != null)
        {
            AddWatermarkImage(imageGraph, Transparency, waterImage, Position, sourceImage.Width, sourceImage.Height);
        }
        else
        {
            AddWatermarkText(imageGraph, FontSize, SelectFont, FontColor, Transparency, StrContent, Position, sourceImage.Width, sourceImage.Height);
        }

        // Image.FromFile keeps the file locked while the image is alive, so the source must be
        // disposed before the canvas can be saved over SourceImagePath.
        sourceImage.Dispose();

        // 判断传进来的路径是否存在,为空则覆盖源图.
        if (NewImagePath != null)
        {
            watermarkImage.Save(NewImagePath);
        }
        else
        {
            watermarkImage.Save(SourceImagePath);
        }
        watermarkImage.Dispose();

    }

    /// <summary>
    /// 添加图片水印
    /// </summary>
    /// <param name="SourceImage">父图Graphics</param>
    /// <param name="Transparency">透明度</param>
    /// <param name="WatermarkImage">水印图片</param>
    /// <param name="Position">位置</param>
    /// <param name="_width">父图宽</param>
    /// <param name="_height">父图高</param>
    private static void AddWatermarkImage(Graphics SourceImage, float Transparency, Image WatermarkImage, WatermarkPosition Position, int _width, int _height)
    {

        // Draws from a copy; the image passed in is not disposed here.
        Image myWatermark = new System.Drawing.Bitmap(WatermarkImage);
        System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
        System.Drawing.Imaging.ColorMap colorMap = new System.Drawing.Imaging.ColorMap();
        // Opaque pure green, such as Color.Lime, is remapped to fully transparent, so those pixels
        // of the watermark are left out.
        colorMap.OldColor = Color.FromArgb(255, 0, 255, 0);
        colorMap.NewColor = Color.FromArgb(0, 0, 0, 0);
        System.Drawing.Imaging.ColorMap[] remapTable = { colorMap };
        imageAttributes.SetRemapTable(remapTable, System.Drawing.Imaging.ColorAdjustType.Bitmap);
        //透明度设置

        float[][] colorMatrixElements = {  
           new float[] {1.0f,  0.0f,  0.0f,  0.0f, 0.0f}, 
           new float[] {0.0f,  1.0f,  0.0f,  0.0f, 0.0f},
           new float[] {0.0f,  0.0f,  1.0f,  0.0f, 0.0f},
           new float[] {0.0f,  0.0f,  0.0f,  Transparency, 0.0f},
           new float[] {0.0f,  0.0f,  0.0f,  0.0f, 1.0f}};
        // The matrix leaves red, green and blue unchanged and multiplies alpha by Transparency.
        // For example, 0.5 draws the watermark at half opacity and 1 keeps its own alpha.
        System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(colorMatrixElements);

        imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
        int xpos = 0;
        int ypos = 0;
        int _width2 = 0;
        int _height2 = 0;
        // Scale stays 1 when the picture is more than four times the watermark in both directions.
        // Otherwise the mark is resized so its limiting side is a quarter of the picture's, using
        // the integer divisions _width / 4 and _height / 4. For example, an 800x300 picture with a
        // 100x100 mark takes the height branch: 300/4 = 75, scale 0.75, size 75x75.
        double scale = 1;
        //图片判断
        if (_width > myWatermark.Width * 4 && _height > myWatermark.Height * 4)
        {
            scale = 1;
        }
        else if (_width > myWatermark.Width * 4 && _height < myWatermark.Height * 4)
        {
            scale = Convert.ToDouble(_height / 4) / Convert.ToDouble(myWatermark.Height);
        }
        else if (_width < myWatermark.Width * 4 && _height > myWatermark.Height * 4)
        {
            scale = Convert.ToDouble(_width / 4) / Convert.ToDouble(myWatermark.Width);
        }
        else if (_width * myWatermark.Height > _height * myWatermark.Width)
        {
            // When neither side has room, cross-multiplied aspect ratios pick the limit, and a
            // picture relatively wider than the mark is limited by height. For example, 300x200
            // with 100x100 gives 30000 > 20000, so scale is 50/100 = 0.5.
            scale = Convert.ToDouble(_height / 4) / Convert.ToDouble(myWatermark.Height);
        }
        else
        {
            scale = Convert.ToDouble(_width / 4) / Convert.ToDouble(myWatermark.Width);
        }
        _width2 = Convert.ToInt32(myWatermark.Width * scale);
        _height2 = Convert.ToInt32(myWatermark.Height * scale);
        // Each corner keeps a 10-pixel margin; Bottom_Right on 800x300 with a 75x75 mark starts at
        // (715, 215). A value outside the enum leaves the origin at (0, 0).
        switch (Position)
        {
            case WatermarkPosition.Top_Left:
                xpos = 10;
                ypos = 10;
                break;
            case WatermarkPosition.Bottom_Left:
                xpos = 10;
                ypos = (int)_height - _height2 - 10;
                break;
            case WatermarkPosition.Top_Right:
                xpos = (int)_width - _width2 - 10;
                ypos = 10;
                break;
            case WatermarkPosition.Bottom_Right:
                xpos = (int)_width - _width2 - 10;
                ypos = (int)_height - _height2 - 10;
                break;
        }
        // Draws the whole watermark into the scaled target rectangle with the green remap and the
        // alpha matrix applied.
        SourceImage.DrawImage(myWatermark, new Rectangle(xpos, ypos, _width2, _height2), 0, 0, myWatermark.Width, myWatermark.Height, GraphicsUnit.Pixel, imageAttributes);

        myWatermark.Dispose();
        imageAttributes.Dispose();
    }

    /// <summary>
    /// 添加文本水印
    /// </summary>
    /// <param name="SourceImage">父图Graphics</param>
    /// <param name="FontSize">字体大小</param>
    /// <param name="SelectFont">字体</param>
    /// <param name="FontColor">颜色</param>
    /// <param name="Transparency">透明度</param>
    /// <param name="_watermarkText">文本串话</param>
    /// <param name="Position">位置</param>
    /// <param name="_width">图宽</param>
    /// <param name="_height">图高</param>
    private static void AddWatermarkText(Graphics SourceImage, int FontSize, string SelectFont, Color FontColor, float Transparency, string _watermarkText, WatermarkPosition Position, int _width, int _height)
    {
        // Candidate sizes from 32 down to 4 in steps of 2, used only when FontSize is 0.
        int[] sizes = new int[] { 32, 30, 28, 26, 24, 22, 20, 18, 16, 14, 12, 10, 8, 6, 4 };
        Font crFont = null;
        SizeF crSize = new SizeF();
        // A non-zero FontSize is used as given, even if the text is wider than the picture.
        if (FontSize != 0)
        {
            crFont = new Font(SelectFont, FontSize, FontStyle.Bold);
            crSize = SourceImage.MeasureString(_watermarkText, crFont);
        }
        else
        {
            // Takes the first bold size whose measured width is below the picture width. On a
            // 200-pixel picture, text measuring 190 at size 24 and wider at every larger size is
            // drawn at 24. If no size fits, the loop ends at size 4.
            for (int i = 0; i < sizes.Length; i++)
            {
                crFont = new Font(SelectFont, sizes[i], FontStyle.Bold);
                crSize = SourceImage.MeasureString(_watermarkText, crFont);
                if ((ushort)crSize.Width < (ushort)_width)
                {
                    break;
                }
            }
        }
        // The ARGB bitmap starts transparent, and the three extra pixels leave room for the edge
        // strokes offset by up to two pixels.
        Bitmap TempBitmap = new Bitmap((int)crSize.Width + 3, (int)crSize.Height + 3, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

        Graphics TempDrawing = Graphics.FromImage(TempBitmap);
        System.Drawing.PointF TempLoc = new System.Drawing.PointF(0, 0);
        Brush h_Brush = new SolidBrush(System.Drawing.Color.FromArgb(255, Color.DarkOrange));
        Brush z_Brush = new SolidBrush(System.Drawing.Color.FromArgb(255, Color.DarkOrange));
        // These five passes, offset one and two pixels down and right, build a dark orange edge
        // behind the text; both brushes have the same color.
        TempDrawing.DrawString(_watermarkText, crFont, h_Brush, TempLoc.X, TempLoc.Y + 1);  //下边    
        TempDrawing.DrawString(_watermarkText, crFont, h_Brush, TempLoc.X + 1, TempLoc.Y);  //右边   
        TempDrawing.DrawString(_watermarkText, crFont, z_Brush, TempLoc.X + 1, TempLoc.Y + 1); //斜边
        TempDrawing.DrawString(_watermarkText, crFont, z_Brush, TempLoc.X, TempLoc.Y + 2);    //下边
        TempDrawing.DrawString(_watermarkText, crFont, z_Brush, TempLoc.X + 2, TempLoc.Y + 0);    //右边

        h_Brush.Dispose();
        z_Brush.Dispose();
        TempDrawing.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality; //高质量
        // The main text goes on last, in FontColor at the origin, so it sits over the edge.
        TempDrawing.DrawString(_watermarkText, crFont, new SolidBrush(FontColor), TempLoc.X, TempLoc.Y, StringFormat.GenericDefault);
        TempDrawing.Save();

        TempDrawing.Dispose();

        // The text bitmap is scaled and placed like an image watermark, so its final size follows
        // the quarter rule rather than the font size alone. Solid Color.Lime text pixels are keyed
        // out.
        AddWatermarkImage(SourceImage, Transparency, new Bitmap(TempBitmap), Position, _width, _height);
    }

    /// <summary>
    /// 计算图片等比缩放后的尺寸
    /// </summary>
    /// <param name="SourceFile">被缩放的图片</param>
    /// <param name="ThumbWidth">规定宽</param>
    /// <param name="ThumbHeight">规定高</param>
    public static void myGetThumbnailImage(string SourceFile, int ThumbWidth, int ThumbHeight)
    {
        //计算等比
        int wid, hei;
        // Images wider than tall are bounded by ThumbWidth; all others, squares included, are
        // bounded by ThumbHeight. An image already within its bound keeps its size. Multiplying
        // before dividing keeps integer precision, so 1000x500 with ThumbWidth 200 gives 200x100.
        Image image = Image.FromFile(SourceFile);
        if (image.Width > image.Height)
        {
            if (image.Width > ThumbWidth)
            {
                wid = ThumbWidth;
                hei = image.Height * ThumbWidth / image.Width;
            }
            else
            {
                wid = image.Width;
                hei = image.Height;
            }
        }
        else
        {
            if (image.Height > ThumbHeight)
            {
                wid = image.Width * ThumbHeight / image.Height;
                hei = ThumbHeight;
            }
            else
            {
                wid = image.Width;
                hei = image.Height;
            }
        }
    }
}
