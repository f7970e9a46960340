/*
 * Draws text onto an image loaded from a file, writes the result to another file, and also offers
 * a standalone proportional downscale. The constructor loads the image and opens a Graphics on it.
 * renderTitel and renderPositioned draw onto that Graphics. close saves the image and disposes the
 * fonts, brush, image and Graphics, after which the instance cannot be used.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace UtilLib{
    public class ImgTextRender{
        private Image renderImg;
        private Graphics ggr;
        private Font fontP = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
        private Font fontT = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold);
        private Brush brush = new SolidBrush(Color.Black);
        private String fileName;
        private RectangleF recf;

        public ImgTextRender(String imgFileName){
            // Backslashes become the platform separator, so Windows-style paths also load on other
            // systems.
            this.renderImg = Image.FromFile(imgFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            GraphicsUnit unit = GraphicsUnit.Pixel;
            this.recf = this.renderImg.GetBounds(ref unit);
            // Inflating by a negative height shrinks the box by 8 px at both top and bottom.
            // Example: a 400x300 image gives a box starting at y=8 with height 284.
            this.recf.Inflate(new SizeF(0f, -8f));
            this.fileName = imgFileName;
            this.ggr = Graphics.FromImage(this.renderImg);
        }   
        
        public void renderTitel(String text){
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            // Centred horizontally in that box, starting at its top and wrapping within its width.
            this.ggr.DrawString(text, this.fontT, this.brush, this.recf, sf);
        }
        
        public void renderPositioned(String text, float x, float y){
             StringFormat sf = new StringFormat();
             sf.Alignment = StringAlignment.Center;
             // The text's top-left corner is placed at (x, y) in image coordinates, using the
             // positioned font.
             this.ggr.DrawString(text, this.fontP, this.brush, new PointF(x, y));
        }
        
        public void setFonts(Font fontTitel, Font fontPositioned){
            // The replaced fonts are disposed, and the new ones belong to this instance from now
            // on, since close disposes them as well.
            this.fontT.Dispose();
            this.fontP.Dispose();
            this.fontT = fontTitel;
            this.fontP = fontPositioned;
        }
        
        public void close(String destFileName){
            this.ggr.Save();
            try {
                // The finally block disposes everything even if saving fails.
                this.renderImg.Save(destFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            } finally {
                this.fontT.Dispose();
                this.fontP.Dispose();
                this.brush.Dispose();
                this.renderImg.Dispose();
                this.ggr.Dispose();
            }
        }
        
        /// <summary>
        /// Scales down to fit within maxWidth x maxHeight and keeps the aspect ratio. Images that
        /// already fit are written out unchanged in their original format. Both images are disposed,
        /// so the input file is not kept open.
        /// </summary>
        public static void resizeImg(String inFile, String outFile, int maxWidth, int maxHeight){
            Image image = Image.FromFile(inFile);
            // The format is read from the original, since a newly created Bitmap would not carry
            // it.
            ImageFormat format = image.RawFormat;
            float origRatio = (float)image.Width / (float)image.Height;
            float newRatio = (float)maxWidth / (float)maxHeight;
            
            Image newimage;
            
            // Example with a 400x400 limit: 1000x500 has ratio 2 > 1 and is wider than 400, so it
            // becomes 400x200. 300x600 has ratio 0.5 and is taller than 400, so it becomes
            // 200x400. 300x100 fits and is saved unchanged.
            if(origRatio > newRatio && image.Width > maxWidth){
              newimage = new Bitmap(image,new Size(maxWidth,(int)Math.Round(maxWidth/origRatio, 0)));
            }
            else if(image.Height > maxHeight){
              newimage = new Bitmap(image,new Size((int)Math.Round(maxHeight*origRatio, 0),maxHeight));
            }
            else {
              newimage = image;
            }
            try {
              newimage.Save(outFile, format);
            } finally {
              newimage.Dispose();
              image.Dispose();
            }
        }
    }
}
