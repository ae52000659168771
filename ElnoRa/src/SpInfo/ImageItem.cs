/*
 * A DotNetBar button item identified by a Guid that holds one LanguageImageItem per language. It
 * also carries a size flag and optional minimum and maximum dates, each active only when its
 * enable flag is set. The constructor shows the Guid string as both Text and Name. Lookups by
 * language return null when there is no entry. Disposal also disposes every language entry.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using System.Collections.Generic;

namespace ElnoRa.SpInfo
{
    public class ImageItem : DevComponents.DotNetBar.ButtonItem
    {
        /// <summary>
        /// The constructor always replaces this with the Guid it is given.
        /// </summary>
        private Guid _Guid = new Guid();
        public Guid Guid { get { return _Guid; } }

        private Dictionary<ValvoNia.Base.Enums.Langue, LanguageImageItem> _Languages;
        private bool _IsLarge = false;
        public bool IsLarge { get { return _IsLarge; } set { _IsLarge = value; } }
        private DateTime _DateMin;
        public DateTime DateMin { get { return _DateMin; } set { _DateMin = value; } }
        private bool _DateMinEnable = false;
        public bool DateMinEnable { get { return _DateMinEnable; } set { _DateMinEnable = value; } }
        private DateTime _DateMax;
        public DateTime DateMax { get { return _DateMax; } set { _DateMax = value; } }
        private bool _DateMaxEnable = false;
        public bool DateMaxEnable { get { return _DateMaxEnable; } set { _DateMaxEnable = value; } }

        /// <summary>
        /// A missing language yields null instead of a KeyNotFoundException.
        /// </summary>
        public LanguageImageItem this[ValvoNia.Base.Enums.Langue language]
        {
            get
            {
                if (Languages.ContainsKey(language))
                    return Languages[language];
                else
                    return null;
            }
        }

        public Dictionary<ValvoNia.Base.Enums.Langue, LanguageImageItem> Languages
        {
            get { return _Languages; }
        }

        public ImageItem(Guid guid)
        {
            this._Guid = guid;
            this._Languages = new Dictionary<ValvoNia.Base.Enums.Langue, LanguageImageItem>();
            // Text and Name are both the Guid's standard hyphenated string.
            this.Text = this._Guid.ToString();
            this.Name = this.Text;
        }

        /// <summary>
        /// Returns the entry that dictionary enumeration yields first, or null when there are none.
        /// </summary>
        public LanguageImageItem GetFirst()
        {
            foreach (KeyValuePair<Langue, LanguageImageItem> li in _Languages)
            {
                return li.Value;
            }
            return null;
        }

        #region IDispose
        protected override void Dispose(bool disposing)
        {
            // Nulling the dictionary below makes a second Dispose call skip this block.
            if (this._Languages != null)
            {
                foreach (KeyValuePair<Langue, LanguageImageItem> li in _Languages)
                {
                    li.Value.Dispose();
                }
                this._Languages.Clear();
                this._Languages = null;
            }

            this._Guid = Guid.Empty;

            base.Dispose(disposing);
        }
        #endregion IDispose
    }
}
