/*
 * Square-crops, circle-masks, grayscales, darkens, resizes and encodes System.Drawing images, and
 * every method that returns an Image hands back a new object rather than altering its input.
 * MakeCircle builds on MakeSquare, which crops to the centred rectangle from GetMaxSquare, and
 * both finish through ResizeImage when a size is passed. ResizeImage and the public size helper
 * share the private CalculateResizeToFit, which scales to fit a box while keeping the aspect
 * ratio. The caller owns every returned image or icon, while intermediate bitmaps are disposed
 * inside the methods.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ValvoNia.Base.Extensions
{
    public static class ImageExtensions
    {
        #region resize

        /// <summary>
        /// Возвращает круглое
        /// </summary>
        /// <param name="bitmap">Картинка</param>
        public static Image MakeCircle(this Image bitmap, int? size = null)
        {
            // The caller's image is left untouched: bitmap is rebound to the square copy from
            // MakeSquare, and only that copy is disposed below. MakeSquare is called without a
            // size, so any resizing happens once, at the end.
            bitmap = bitmap.MakeSquare();

            // MakeSquare returns a 24bpp image with no alpha; redrawing it into this default 32bpp
            // ARGB Bitmap gives the working copy an alpha channel, so the area outside the circle
            // can be transparent in the result, which copies this pixel format.
            var rescativeBmp = new Bitmap(bitmap.Width, bitmap.Height);
            using (var rescativeGm = Graphics.FromImage(rescativeBmp))
            {
                rescativeGm.InterpolationMode = InterpolationMode.HighQualityBicubic;
                rescativeGm.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
            }
            bitmap.Dispose();

            // Integer division floors the centre and radius: for a 101-pixel side both are 50, so
            // the ellipse spans 0..100 and the last column and row stay transparent.
            var center = new PointF(rescativeBmp.Width / 2, rescativeBmp.Height / 2);


            float imageRadius = rescativeBmp.Width / 2;
            var colorTransparent = Color.Transparent;
            var response = new Bitmap(rescativeBmp.Width, rescativeBmp.Height, rescativeBmp.PixelFormat);
            using (var responseGM = Graphics.FromImage(response))
            {
                var destRect = new RectangleF(center.X - imageRadius,
                              center.Y - imageRadius, imageRadius * 2, imageRadius * 2);
                responseGM.SmoothingMode = SmoothingMode.AntiAlias;
                responseGM.CompositingQuality = CompositingQuality.HighQuality;
                responseGM.InterpolationMode = InterpolationMode.HighQualityBicubic;
                using (Brush brush = new SolidBrush(colorTransparent))
                {
                    responseGM.FillRectangle(brush, 0, 0, response.Width, response.Height);
                }

                var graphPath = new System.Drawing.Drawing2D.GraphicsPath();
                graphPath.AddEllipse(destRect);
                // Clipping to the ellipse path means the next DrawImage paints only the pixels
                // inside the circle; everything outside keeps the transparent background.
                responseGM.SetClip(graphPath);
                responseGM.DrawImage(rescativeBmp, 0, 0);
                graphPath.Dispose();
                rescativeBmp.Dispose();
            }

            // When size is given, the result goes through ResizeImage to a size x size square.
            // The full-size circle is disposed in that case.
            if (size == null)
            {
                return response;
            }
            var resized = ResizeImage(response, new Size(size.Value, size.Value));
            response.Dispose();
            return resized;
        }

        /// <summary>
        /// Возвращает квадратное
        /// </summary>
        /// <param name="bitmap">Картинка</param>
        public static Image MakeSquare(this Image bitmap, int? size = null)
        {
            // A non-square image is cropped to its centred largest square on a white 24bpp canvas,
            // and a square one is cloned; either result is then scaled so its side equals size
            // when size is given.
            if (bitmap == null)
            {
                throw new ArgumentNullException(nameof(bitmap));
            }
            Image resultBitmap = null;
            if (bitmap.Width == bitmap.Height)
            {
                // Clone keeps the source pixel format, so a square input can keep its transparency
                // while a cropped one loses it in the 24bpp bitmap below.
                resultBitmap = (Image)bitmap.Clone();
            }
            else
            {
                var rsmBitmap = bitmap.GetMaxSquare();
                resultBitmap = new Bitmap(rsmBitmap.Width, rsmBitmap.Height, PixelFormat.Format24bppRgb);
                using (Graphics gm = Graphics.FromImage(resultBitmap))
                {
                    gm.SmoothingMode = SmoothingMode.AntiAlias;
                    gm.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    gm.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    using (Brush brush = new SolidBrush(Color.White))
                    {
                        // The white background shows wherever the source has transparent pixels,
                        // since the 24bpp target cannot hold alpha.
                        gm.FillRectangle(brush, 0, 0, rsmBitmap.Width, rsmBitmap.Height);
                    }
                    // Copies the source rectangle from GetMaxSquare to the origin at the same
                    // scale, so a 300x200 image yields a 200x200 image taken from source columns
                    // 50..249.
                    gm.DrawImage(bitmap, new Rectangle(0, 0, rsmBitmap.Width, rsmBitmap.Height),
                                rsmBitmap.X, rsmBitmap.Y, rsmBitmap.Width, rsmBitmap.Height, GraphicsUnit.Pixel);
                }
            }

            // No resize happens when size already equals the side; otherwise the unscaled copy is
            // replaced and disposed, so only one image leaves the method.
            if (size != null && size.Value != resultBitmap.Width)
            {
                var unresized = resultBitmap;
                resultBitmap = ResizeImage(unresized, new SizeF(size.Value, size.Value));
                unresized.Dispose();
            }
            return resultBitmap;
        }

        /// <summary>
        /// Преобразовать изображение в черно-белое
        /// </summary>
        /// <param name="original">Исходное изображение</param>
        public static Image MakeGrayscale3(this Image original)
        {
            if (original == null)
            {
                throw new ArgumentNullException("original");
            }
            var newBitmap = new Bitmap(original.Width, original.Height);
            using (var g = Graphics.FromImage(newBitmap))
            using (var attributes = new ImageAttributes())
            {
                // Rows are the input R, G, B, A and bias, and columns the output channels: each
                // colour channel becomes 0.3R + 0.59G + 0.11B and alpha is kept, so pure red
                // (255,0,0) becomes gray (76.5, 76.5, 76.5) before rounding.
                var colorMatrix = new ColorMatrix(
                    new [] { new float[] {.3f, .3f, .3f, 0, 0}, new float[] {.59f, .59f, .59f, 0, 0}, new float[] {.11f, .11f, .11f, 0, 0}, new float[] {0, 0, 0, 1, 0}, new float[] {0, 0, 0, 0, 1}});

                attributes.SetColorMatrix(colorMatrix);
                g.DrawImage(original,
                  new Rectangle(0, 0, original.Width, original.Height),
                  0, 0, original.Width, original.Height,
                  GraphicsUnit.Pixel, attributes);
            }

            return newBitmap;
        }

        /// <summary>
        /// Возвращает максимально возможный квадрат для картинки
        /// </summary>
        /// <param name="image">Картинка</param>
        public static Rectangle GetMaxSquare(this Image image)
        {
            int x = 0;
            int y = 0;
            int side = 0;

            // The longer side is trimmed evenly at both ends, with the odd pixel going to the far
            // end: 301x200 gives side 200 and x = (int)50.5 = 50, and a portrait 200x300 gives y =
            // 50 instead. A square gives the whole image at the origin.
            if (image.Width > image.Height)
            {
                side = image.Height;
                x = (int)((image.Width - image.Height) / 2.00);
            }
            else if (image.Width < image.Height)
            {
                side = image.Width;
                y = (int)((image.Height - image.Width) / 2.00);
            }
            else
            {
                x = 0;
                side = image.Width;
            }

            return new Rectangle(x, y, side, side);
        }

        /// <summary>
        /// Возвращает изображение, затемнённое вне максимального квадрата
        /// </summary>
        /// <param name="bitmap">Картинка</param>
        public static Image SquareMask(this Image bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException(nameof(bitmap));
            }
            Image resultBitmap = null;
            if (bitmap.Width == bitmap.Height)
            {
                resultBitmap = (Image)bitmap.Clone();
            }
            else
            {
                var rsmBitmap = bitmap.GetMaxSquare();
                // new Bitmap(bitmap) copies the full image at its own size, and the overlay below
                // then darkens that copy.
                resultBitmap = new Bitmap(bitmap);
                using (var gm = Graphics.FromImage(resultBitmap))
                {
                    gm.SmoothingMode = SmoothingMode.AntiAlias;
                    gm.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    gm.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // The translucent gray (alpha 100 of 255) is blended over the whole copy, and
                    // the next draw restores the centred square from the untouched source, so only
                    // the area outside the square stays dim.
                    using (Brush brush = new SolidBrush(Color.FromArgb(100, 50, 50, 50)))
                    {
                        gm.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);
                    }
                    gm.DrawImage(bitmap, new Rectangle(rsmBitmap.X, rsmBitmap.Y, rsmBitmap.Width, rsmBitmap.Height),
                                rsmBitmap.X, rsmBitmap.Y, rsmBitmap.Width, rsmBitmap.Height, GraphicsUnit.Pixel);
                }
            }
            return resultBitmap;
        }

        public static Image ResizeImage(this Image imgToResize, System.Drawing.Size size)
        {
            return imgToResize.ResizeImage(new SizeF(size.Width, size.Height));
        }

        public static Image ResizeImage(this Image imgToResize, SizeF size)
        {
            if (imgToResize == null)
            {
                throw new ArgumentNullException(nameof(imgToResize));
            }
            // The target is only a bounding box: the result keeps the source aspect ratio and may
            // be smaller on one axis, so 400x200 into 100x100 gives 100x50. Images smaller than
            // the box are enlarged.
            var actualSize = CalculateResizeToFit(new SizeF(imgToResize.Size), size);

            // The casts truncate fractional sizes, so 66.67 becomes 66. A side that truncates to 0
            // makes the Bitmap constructor throw.
            var bm = new Bitmap((int)actualSize.Width, (int)actualSize.Height);
            using (var gm = Graphics.FromImage(bm))
            {
                gm.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gm.DrawImage(imgToResize, 0, 0, (int)actualSize.Width, (int)actualSize.Height);
            }
            return bm;
        }

        public static Icon ResizeIcon(this Icon icoToResize, SizeF size)
        {
            if (icoToResize == null)
            {
                throw new ArgumentNullException(nameof(icoToResize));
            }
            // The icon is turned into a bitmap, resized with the same aspect-preserving rule and
            // copied once more. All three bitmaps are disposed on return, and the returned Icon is
            // built from the HICON handle that GetHicon creates from the last one.
            using (var icoBitmap = icoToResize.ToBitmap())
            using (var icoImage = ImageExtensions.ResizeImage(icoBitmap, size))
            using (var imgBitmap = new Bitmap(icoImage))
            {
                return Icon.FromHandle(imgBitmap.GetHicon());
            }
        }

        public static Icon ConvertToIco(this Image img)
        {
            if (img == null)
            {
                throw new ArgumentNullException(nameof(img));
            }
            Icon icon = null;

            using (var msImg = new MemoryStream())
            using (var msIco = new MemoryStream())
            {
                // The image data is stored as PNG, which the ICO format accepts as an embedded
                // image, so transparency survives at 32 bits per pixel.
                img.Save(msImg, ImageFormat.Png);
                using (var bw = new BinaryWriter(msIco))
                {
                    bw.Write((short)0);           //0-1 reserved
                    bw.Write((short)1);           //2-3 image type, 1 = icon, 2 = cursor
                    bw.Write((short)1);           //4-5 number of images
                    // Width and height are cast to a byte: 256 becomes 0, which the ICO format
                    // reads as 256, and larger sizes keep only their low 8 bits.
                    bw.Write((byte)img.Width);    //6 image width
                    bw.Write((byte)img.Height);   //7 image height
                    bw.Write((byte)0);            //8 number of colors
                    bw.Write((byte)0);            //9 reserved
                    bw.Write((short)0);           //10-11 color planes
                    bw.Write((short)32);          //12-13 bits per pixel
                    bw.Write((int)msImg.Length);  //14-17 size of image data
                    // 22 is the 6-byte file header plus one 16-byte directory entry, so the PNG
                    // data starts right after the entry.
                    bw.Write(22);                 //18-21 offset of image data
                    bw.Write(msImg.ToArray());    // write image data
                    bw.Flush();
                    // The stream is rewound so the Icon constructor reads from the header, and
                    // this must happen inside the using blocks while the stream is still open.
                    bw.Seek(0, SeekOrigin.Begin);

                    icon = new Icon(msIco);
                }
            }
            return icon;
        }
        #endregion
        #region common
        private static SizeF CalculateResizeToFit(SizeF a, SizeF b)
        {
            // The scale is the smaller of the two ratios, so the result fits both sides of box b:
            // 400x200 in 100x100 gives ratios 0.25 and 0.5, scale 0.25 and size 100x50. Ratios
            // above 1 enlarge.
            double wScale = (double)b.Width / (double)a.Width;
            double hScale = (double)b.Height / (double)a.Height;

            double scale = Math.Min(wScale, hScale);

            double w = (double)a.Width * scale;
            double h = (double)a.Height * scale;

            return new SizeF((float)w, (float)h);
        }

        public static Size CalculateResizeToFit(Size imageSize, Size boxSize)
        {
            var image = new SizeF(imageSize.Width, imageSize.Height);
            var box = new SizeF(boxSize.Width, boxSize.Height);

            var myRes = CalculateResizeToFit(image, box);
            // Size.Round rounds each side to the nearest integer, whereas ResizeImage truncates.
            return Size.Round(myRes);
        }

        public static byte[] ImageToBytes(this Image img)
        {
            // A null image yields this empty array instead of an exception.
            byte[] imgBytes = new byte[0];
            if (img != null)
            {
                using (var ms = new MemoryStream())
                {
                    // The image is always saved as JPEG, whatever its source format, so any alpha
                    // channel is dropped and the pixels are lossy-compressed.
                    img.Save(ms, ImageFormat.Jpeg);
                    // GetBuffer returns the stream's whole internal buffer, which can be longer
                    // than the written JPEG data. ToArray returns only the written bytes.
                    imgBytes = ms.ToArray();
                    ms.Close();
                }
            }
            return imgBytes;
        }
        #endregion
    }
}
