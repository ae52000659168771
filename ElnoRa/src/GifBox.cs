/*
 * Plays an animated image in a docked picture box: SetImage wraps it in a GifImage of pre-rendered
 * frames and reads a delay, Start runs a BackgroundWorker loop that polls the clock and pushes
 * each next frame to the UI thread, and Stop requests cancellation. When GifImage returns no
 * frame, the loop cancels itself, and the completion handler unhooks the worker, clears isPlaying
 * and raises Stopped. GifBox never sets GifImage.Repeat, so playback ends after the last frame.
 */
using ValvoNia.Base;
using ValvoNia.UI;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ElnoRa
{
	public partial class GifBox : SpUserControl
	{
		[DefaultValue(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image Image
		{
			get
			{
				if (this.gifImage != null)
				{
					return this.gifImage.Image;
				}
				return null;
			}
			set
			{
				this.SetImage(value);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool IsPlaying
		{
			get
			{
				return this.isPlaying;
			}
		}

		/// <summary>
		/// Unhooking and clearing the worker lets a later Start build a fresh one.
		/// </summary>
		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.worker.DoWork -= new DoWorkEventHandler(this.Worker_DoWork);
			this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
			this.worker = null;
			this.isPlaying = false;
			this.OnStopped();
		}

		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			while (!this.worker.CancellationPending)
			{
				this.currentTime = DateTime.Now;
				TimeSpan timeSpan = this.currentTime - this.lastFrameTime;
				// The delay is scaled by 10 to milliseconds: with frameDelay 10 a new frame is
				// taken once more than 100 ms have passed; with 0, almost every pass advances.
				if (timeSpan.TotalMilliseconds > this.frameDelay * 10.0)
				{
					this.lastFrameTime = DateTime.Now;
					// A null frame means the sequence ended without repeat, so cancelling lets the
					// loop exit and completion fire.
					Image frame = this.gifImage.GetNextFrame();
					if (frame != null)
					{
						if (!this.pictureBoxEffect.IsDisposed)
						{
							if (this.pictureBoxEffect.InvokeRequired)
							{
								// Invoke blocks the worker until the UI thread has set the image.
								this.pictureBoxEffect.Invoke(this.updateImageHandler, new object[]
								{
									frame
								});
							}
							else
							{
								this.updateImageHandler(frame);
							}
						}
					}
					else
					{
						this.worker.CancelAsync();
					}
				}
			}
		}

		private void SetImage(Image image)
		{
			if (image != null)
			{
				this.gifImage = new GifImage(image);
				// Without property 20736 the delay stays 0.
				if (Array.IndexOf(this.gifImage.Image.PropertyIdList, 20736) < 0)
				{
					this.frameDelay = 0.0;
					return;
				}
				PropertyItem frameDelayItem = this.gifImage.Image.GetPropertyItem(20736);
				// The first two bytes form a little-endian value: Value[0]=10, Value[1]=0 gives
				// 10.
				this.frameDelay = (double)(frameDelayItem.Value[0] + frameDelayItem.Value[1] * 256);
				return;
			}
			this.gifImage = null;
			this.frameDelay = 0.0;
		}

		public void Start()
		{
			// Prevents a second worker while one is running.
			if (!this.isPlaying)
			{
				this.worker = new BackgroundWorker();
				this.worker.WorkerSupportsCancellation = true;
				this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
				this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
				// The first frame appears only after one full delay.
				this.lastFrameTime = DateTime.Now;
				this.isPlaying = true;
				this.worker.RunWorkerAsync();
			}
		}

		public void Stop()
		{
			if (this.isPlaying)
			{
				if (this.worker != null)
				{
					// Only requests cancellation and pumps messages briefly; isPlaying clears
					// later, in the completion handler.
					if (this.worker.IsBusy)
					{
						this.worker.CancelAsync();
						Application.DoEvents();
						Thread.Sleep(10);
					}
				}
			}
		}
            
        private System.DateTime currentTime = DateTime.MinValue;
        private System.DateTime lastFrameTime = DateTime.MinValue;
        private double frameDelay;
        private bool isPlaying;
        private GifImage gifImage;
        private BackgroundWorker worker;
        private GifBox.UpdateImageHandler updateImageHandler;

        // Events
        public event EventHandler Stopped;


        public GifBox()
        {
            this.InitializeComponent();
            // Created once so every Invoke reuses the same delegate.
            this.updateImageHandler = new UpdateImageHandler(this.UpdateImage);
        }

        protected virtual void OnStopped()
        {
            if (this.Stopped != null)
            {
                this.Stopped(this, new EventArgs());
            }
        }

        private void UpdateImage(Image image)
        {
            this.pictureBoxEffect.Image = image;
        }

        private delegate void UpdateImageHandler(System.Drawing.Image image);
    }
}
