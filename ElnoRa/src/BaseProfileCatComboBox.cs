/*
 * Fills an owner-drawn combo box with one image-only entry per profile type, taken from a
 * collection that each subclass supplies by overriding ProfileTypeCollection. Load runs from the
 * constructor and can be called again to rebuild the list. Each entry keeps the profile's text in
 * its Tag, and PrfCat reads and matches that text, so the text acts as the entry's identity.
 */
using Core = ValvoNia;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa
{
    public abstract class BaseProfileCatComboBox : SpComboBox
    {
        /// <summary>
        /// Read by Load on every rebuild. Because the base constructor calls Load, overrides
        /// already run during base construction, before any subclass constructor body.
        /// </summary>
        protected abstract ProfileTypeCollection ProfileTypeCollection { get; }

        public BaseProfileCatComboBox()
        {
            this.DisplayMember = cp.eab(12603);
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.FontManager.Mode = Core.UI.FontSizeMode.Relative;
            this.FormattingEnabled = true;
            this.FontManager.SizableHeight = 25;

            this.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.Load();
        }

        protected void Load()
        {
            base.Items.Clear();
            bool flag = base.Items.Count <= 0;
            if (flag)
            {
                foreach (ProfileType prf in this.ProfileTypeCollection)
                {
                    Image im = prf.Image24x20;
                    if (im != null)
                    {
                        // The image size is mapped through the default DpiManager. A resized copy
                        // is used only when the mapped size differs; otherwise the original image
                        // is kept.
                        Size size0 = DpiManager.GetDefault().Get(prf.Image24x20.Size);
                        if (size0 != prf.Image24x20.Size)
                        {
                            im = prf.Image24x20.ResizeImage(size0);
                        }
                    }
                    // Entries carry no display text, only the image. A profile without an image
                    // still gets an entry, with a null image.
                    ComboItem item = new ComboItem("", im);
                    item.Tag = prf.Text;
                    base.Items.Add(item);
                }
            }
        }

        public string PrfCat
        {
            get
            {
                // Returns an empty string, not null, when nothing is selected.
                bool flag = base.SelectedItem != null;
                if (flag)
                {
                    return (((ComboItem)base.SelectedItem).Tag).ToString();
                }
                else
                {
                    return "";
                }

            }
            set
            {
                // A null value is ignored and leaves the selection as it is.
                bool flag = (value != null);
                if (flag == true)
                {
                    bool flagFind = false;
                    bool flag0 = (base.SelectedItem != null);
                    if (flag0 == true)
                    {
                        // If the selected entry already holds this text, the search and
                        // reselection are skipped.
                        bool flag1 = value.ToString() != (((ComboItem)base.SelectedItem).Tag).ToString();
                        if (flag1 == false)
                        {
                            flagFind = true;
                        }
                    }

                    if (flagFind == false)
                    {
                        ComboItem find = null;
                        // Linear search by Tag text: the first matching entry wins, and when none
                        // matches, the current selection stays unchanged.
                        foreach (ComboItem item0 in base.Items)
                        {
                            if ((item0.Tag).ToString() == value.ToString())
                            {
                                find = item0;
                                break;
                            }
                        }

                        if (find != null)
                            base.SelectedItem = find;
                    }

                }
            }
        }
    }
}
