/*
 * Wraps an ImageItem, an Image and a language as a DotNetBar ButtonItem, so one language variant
 * of an image can appear as a button. The button's Name is the language value's string form. Its
 * Text is that same string or, when a LanguageCollection is given, that language's entry text
 * passed through Traduction.TradWord. The item owns its bitmap and disposes it along with itself.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base;

namespace ElnoRa.SpInfo
{
    public class LanguageImageItem : ButtonItem
    {
        private LanguageCollection languageCollection;
        private Image bitmap;

        private ImageItem imageItem;
        public ImageItem ImageItem
        {
            get { return imageItem; }
        }
        public Image Bitmap
        {
            get { return bitmap; }
        }

        private string link;

        public string Link
        {
            get { return link; }
            set { link = value; }
        }

        /// <summary>
        /// The constructor always overwrites this default.
        /// </summary>
        private Langue language = Langue.FRANCAIS;

        public Langue Language
        {
            get { return language; }
        }

        public LanguageImageItem(ImageItem imageItem, Langue language, Image bitmap, LanguageCollection languageCollection = null)
        {
            // Only imageItem is required; bitmap and languageCollection may be null.
            if (imageItem == null)
                throw new ArgumentNullException("imageItem");

            this.imageItem = imageItem;
            this.language = language;
            this.bitmap = bitmap;
            this.languageCollection = languageCollection;
            if (this.languageCollection == null)
                this.Text = language.ToString();
            else
                this.Text = Traduction.TradWord(this.languageCollection[this.language].Text);

            this.Name = language.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (this.bitmap != null)
            {
                this.bitmap.Dispose();
                this.bitmap = null;
            }
            this.languageCollection = null;
            this.link = null;
            base.Dispose(disposing);
        }
    }
}
