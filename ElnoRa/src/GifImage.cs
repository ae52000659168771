using ValvoNia.Base;
using System.Drawing;
using System.Drawing.Imaging;

namespace ElnoRa
{
	public class GifImage
	{
		private DpiManager dpiManager;

        private Image sourceImage;

        private int frameCount;

        private int currentFrame = -1;

        private bool reverseAtEnd;

        private int step = 1;

        private bool repeat;

        private Image[] frames;

		/// <summary>
		/// The Image that's used by this GifImage
		/// </summary>
		public Image Image
		{
			get
			{
				return this.sourceImage;
			}
		}

		/// <summary>
		/// Specifies if the gif automatically reverses once it's done playing
		/// </summary>
		public bool ReverseAtEnd
		{
			get
			{
				return this.reverseAtEnd;
			}
			set
			{
				this.reverseAtEnd = value;
			}
		}

		/// <summary>
		/// Specifies if the gif automatically repeats once it's done playing
		/// </summary>
		public bool Repeat
		{
			get
			{
				return this.repeat;
			}
			set
			{
				this.repeat = value;
			}
		}

		/// <summary>
		/// Creates a new GifImage
		/// </summary>
		/// <param name="image">The Image that should be used</param>
		public GifImage(Image image)
		{
			// Every frame is rendered up front at DPI-scaled size, so memory grows with the frame
			// count times the scaled area.
			this.dpiManager = DpiManager.GetDefault();
			this.sourceImage = image;
			FrameDimension dimension = new FrameDimension(this.sourceImage.FrameDimensionsList[0]);
			this.frameCount = this.sourceImage.GetFrameCount(dimension);
			this.frames = new Image[this.frameCount];
			for (int index = 0; index < this.frameCount; index++)
			{
				// SelectActiveFrame changes the caller's image, which is left on the last frame
				// afterwards.
				image.SelectActiveFrame(dimension, index);
				Rectangle destRect = new Rectangle(0, 0, this.dpiManager.GetX(image.Width), this.dpiManager.GetY(image.Height));
				Rectangle srcRect = new Rectangle(0, 0, image.Width, image.Height);
				this.frames[index] = new Bitmap(this.dpiManager.GetX(image.Width), this.dpiManager.GetY(image.Height));
				using (Graphics graphics = Graphics.FromImage(this.frames[index]))
				{
					graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
				}
			}
		}

		/// <summary>
		/// Resets the animation.
		/// </summary>
		public void Reset()
		{
			this.currentFrame = -1;
			this.step = 1;
		}

		/// <summary>
		/// Returns the image of the next frame of the gif
		/// </summary>
		/// <returns>The Image of the next frame of the gif</returns>
		public Image GetNextFrame()
		{
			// Frame indices start at -1 so the first call returns frame 0.
			this.currentFrame += this.step;
			if (this.currentFrame >= this.frameCount || this.currentFrame < 0)
			{
				if (this.repeat)
				{
					if (this.reverseAtEnd)
					{
						// Flipping the step and moving once brings the index back inside the
						// range. The frame at the end is therefore returned twice in a row.
						this.step *= -1;
						this.currentFrame += this.step;
					}
					else
					{
						this.currentFrame = 0;
					}
				}
				else
				{
					// Resetting to 0 means a later playback starts from frame 1, because the step
					// is added before the read.
					this.currentFrame = 0;
					return null;
				}
			}
			// The same pre-rendered bitmap instances are returned on every pass and are never
			// copied.
			return this.GetFrame(this.currentFrame);
		}

		private Image GetFrame(int index)
		{
			return this.frames[index];
		}
	}
}
