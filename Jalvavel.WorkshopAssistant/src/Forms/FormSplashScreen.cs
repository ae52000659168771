/*
 * Plays an animated image that fills a 760 by 428 control, then raises Finished once the image box
 * reports it has stopped. The constructor builds the control and hooks the box's Stopped event, so
 * a caller subscribes to Finished and then calls Start. The end of playback then passes through
 * GifSplashScreen_Stopped to OnFinished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormSplashScreen : SpUserControl
    {
        private IContainer components;
        private GifBox gifSplashScreen;

        protected virtual void OnFinished()
        {
            // With no subscribers, the end of playback is silently ignored.
            if (Finished != null)
            {
                Finished(this, new EventArgs());
            }
        }

        public FormSplashScreen()
        {
            InitializeComponent();
            gifSplashScreen.Stopped += new EventHandler(GifSplashScreen_Stopped);
        }

        public void Start()
        {
            gifSplashScreen.Start();
        }

        private void GifSplashScreen_Stopped(object sender, EventArgs e)
        {
            OnFinished();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormSplashScreen));
            SuspendLayout();

            gifSplashScreen = new GifBox();
            gifSplashScreen.Image = ((Image)(resources.GetObject("gifSplashScreen.Image")));
            gifSplashScreen.Location = new Point(0, 0);
            gifSplashScreen.Name = "gifSplashScreen";
            gifSplashScreen.Size = new Size(760, 428);
            gifSplashScreen.TabIndex = 0;
            gifSplashScreen.Dock = DockStyle.Fill;
            Controls.Add(gifSplashScreen);
            Name = "FormSplashScreen";
            Size = new Size(760, 428);

            ResumeLayout(false);
        }
        public event EventHandler Finished;
    }
}
