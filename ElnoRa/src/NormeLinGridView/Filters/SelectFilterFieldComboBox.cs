/*
 * Combo box that paints each item itself. VirtualColumnFilter items are written in bold with their
 * header text, and any other item uses the regular font and its usual item text. Selecting a
 * column item also switches the control's own font to bold, and selecting anything else restores
 * the font captured first, so that font must be recorded before the first switch.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using ValvoNia.Base;

namespace ElnoRa.NormeLinGridView.Filters
{
    public class SelectFilterFieldComboBox : ComboBoxEx
    {
        public SelectFilterFieldComboBox()
        {
            // Fixed-height owner drawing makes OnDrawItem paint every entry; the drop-down-list
            // style allows picking only, not typing.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private Font origineFont;

        private Font boldSelectedFont;

       

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();

            // Captured once, by whichever of drawing or selection happens first, so it keeps the
            // regular font even after the control's font has been set to bold.
            if (origineFont == null)
                origineFont = e.Font;

            // An index of -1 means there is no item to paint; the background is already drawn.
            if (e.Index < 0)
                return;

            //Dessiner dans le bonne couleur en focus ou pas en focus.
            //Dans le bon emplacement + traduction.
            var filter = this.Items[e.Index] as VirtualColumnFilter;
            if (filter != null)
            {//Titre de colonne.
                Font boldFont;
                // A new Font and brush are created on every draw and disposed once drawn.
                using (boldFont = new Font(origineFont, FontStyle.Bold))
                using (var headerBrush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(filter.HeaderText, boldFont, headerBrush, e.Bounds.X, e.Bounds.Y);

            }
            else
            {//Liste des filtres
                using (var itemBrush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(this.GetItemText(this.Items[e.Index]), origineFont, itemBrush, e.Bounds.X, e.Bounds.Y);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            if (origineFont == null)
                origineFont = this.Font;

            if (this.SelectedItem is VirtualColumnFilter)
            {
                if (boldSelectedFont == null)
                    boldSelectedFont = new Font(origineFont, FontStyle.Bold);
                this.Font = boldSelectedFont;
            }
            else
                this.Font = origineFont;
        }

        
    }

}
