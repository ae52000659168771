// The info panel of the main window (pnlSpInfo, pnlSpInfoLarge of Jalvavel.Forms.Data's SpFormRibbonDroit): in no part,
// written from the main window's uses. It shows, one after the other (ImagesManager), the pictures of the info set that
// FormEditSpInfoImage saves to the base (Variables.InfoFolder\sample.json), in the current language, within their dates,
// the large ones on the large panel and the others on the small one, and skips those a handler of ImageLoading cancels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using Variables = ValvoNia.Base.Variables;

namespace ElnoRa.SpInfo
{
    public class SpInfoPanel : SpUserControl
    {
        private readonly ImagesManager imagesManager = new ImagesManager();
        private readonly PictureBox pictureBox;
        private readonly Button btnClose;
        private ImageItem[] items = new ImageItem[0];
        private bool suspended;

        /// <summary>Raised once the info set is read.</summary>
        public event EventHandler Loaded;

        /// <summary>Raised with the version of a newer info set taken in.</summary>
        public event UpdateSpInfoVersionEventHandler UpdateSpInfoVersion;

        /// <summary>Raised for each picture before it is shown; a handler cancels it to keep it out.</summary>
        public event ImageGuidEventHandler ImageLoading;

        /// <summary>Raised when the user closes the picture shown.</summary>
        public event ImageGuidEventHandler CloseAsking;

        /// <summary>Raised to open the editor of the info set.</summary>
        public event EventHandler OpenEditPanel;

        /// <summary>Raised after the picture shown was closed.</summary>
        public event EventHandler CloseCurrentImage;

        /// <summary>Whether this panel shows the large pictures.</summary>
        [DefaultValue(false)]
        public bool IsLarge { get; set; }

        /// <summary>True while the panel has no picture to show.</summary>
        public bool IsClosed => !imagesManager.HaveImage;

        public bool HaveImageLoaded => imagesManager.HaveImage;

        public SpInfoPanel()
        {
            pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand };
            btnClose = new Button { Text = "x", Size = new Size(20, 20), Anchor = AnchorStyles.Top | AnchorStyles.Right, FlatStyle = FlatStyle.Flat };
            btnClose.Location = new Point(Width - btnClose.Width, 0);
            Controls.Add(btnClose);
            Controls.Add(pictureBox);
            btnClose.BringToFront();
            pictureBox.Click += PictureBox_Click;
            btnClose.Click += BtnClose_Click;
            imagesManager.CurrentImageChanged += ImagesManager_CurrentImageChanged;
        }

        /// <summary>Reads the info set of the base again and shows it.</summary>
        public void UpdateData()
        {
            var read = new ImageItem[0];
            if (!string.IsNullOrEmpty(Variables.InfoFolder))
            {
                string file = Path.Combine(Variables.InfoFolder, "sample.json");
                if (File.Exists(file))
                    read = SpInfoHelper.GetFromFile(file, null);
            }
            items = read;
            UpdateFilter();
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Chooses again the pictures to show (dates, size, language, ImageLoading) and starts over.</summary>
        public void UpdateFilter()
        {
            imagesManager.Stop();
            var images = new List<LanguageImageItem>();
            DateTime now = DateTime.Now;
            foreach (ImageItem item in items)
            {
                if (item.IsLarge != IsLarge || item.Languages.Count == 0)
                    continue;
                if ((item.DateMinEnable && now < item.DateMin) || (item.DateMaxEnable && now > item.DateMax))
                    continue;
                var e = new ImageGuidEventArgs(item.Guid);
                ImageLoading?.Invoke(this, e);
                if (e.Cancel)
                    continue;
                images.Add(SpInfoHelper.GetForLanguage(item, Variables.Langue));
            }
            imagesManager.Load(images.ToArray());
            if (!suspended)
                imagesManager.Run();
        }

        /// <summary>Stops the pictures from turning, while the panel is hidden.</summary>
        public void Suspend()
        {
            suspended = true;
            imagesManager.Pause();
        }

        public void Resume()
        {
            suspended = false;
            imagesManager.Run();
        }

        private void ImagesManager_CurrentImageChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new Action(() => ImagesManager_CurrentImageChanged(sender, e)));
                return;
            }
            pictureBox.Image = imagesManager.CurrentImage?.Bitmap;
        }

        private void PictureBox_Click(object sender, EventArgs e)
        {
            string link = imagesManager.CurrentImage?.Link;
            if (!string.IsNullOrEmpty(link))
                Process.Start(link);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            LanguageImageItem current = imagesManager.CurrentImage;
            if (current == null)
                return;
            CloseAsking?.Invoke(this, new ImageGuidEventArgs(current.ImageItem.Guid));
            UpdateFilter();
            CloseCurrentImage?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                imagesManager.Dispose();
            base.Dispose(disposing);
        }
    }
}
