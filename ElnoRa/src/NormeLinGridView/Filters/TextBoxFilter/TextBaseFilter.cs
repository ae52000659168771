/*
 * Base for filters driven by one text box. The typed text is split on commas, each non-empty piece
 * becomes one term from the subclass's GetStringFilter, and the terms are joined and wrapped into
 * StringFilter. Each change to the trimmed text rebuilds the filter and raises FilterChanged.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using System.Drawing;

namespace ElnoRa.NormeLinGridView.Filters.TextBoxFilter
{
    public abstract class TextBaseFilter : BaseFilter<DataGridViewColumn>
    {
        /// <summary>
        /// Empty until the first rebuild; afterwards null whenever the text has no usable piece.
        /// </summary>
        string internalStringFilter = "";

        private TextBoxItem textItem;

        public abstract override string Name { get; }

        public abstract string GetStringFilter(string slitStringValue);
        

        public override string StringFilter
        {
            get
            {
                return internalStringFilter;
            }
        }

        public override string SerializedFilterValue
        {
            get
            {
                if (textItem != null)
                    return textItem.TextBox.Text.Trim();
                else
                    return null;
            }
            // Writes the trimmed value, or an empty string for null, into the box; it does not
            // call SetStringFilter itself, and it does nothing before the box exists.
            set
            {
                if (textItem != null)
                {
                    if (value != null)
                        textItem.TextBox.Text = value.Trim();
                    else
                        textItem.TextBox.Text = "";
                }
            }
        }

        public TextBaseFilter(DataGridViewColumn column) : base(column)
        {
        }

        protected override void BuildEditors()
        {
            // BuildEditors runs from the base constructor and again from LoadOnBar; without this
            // guard a second text box would replace the one already wired.
            if (textItem == null)
            {
                textItem = new TextBoxItem();
                // The Editor setter rescales these pixel sizes through the DPI manager.
                textItem.Size = new Size(180, 20);
                textItem.TextBoxWidth = 180;
                textItem.Name = cp.eab(31318);
                textItem.TextChanged += new EventHandler(TextChanged);

                //Mise a dispostion de l'objet
                Editor = textItem;
            }
        }

        private void TextChanged(Object sender, EventArgs e)
        {
            string value = ((TextBoxItem)Editor).TextBox.Text.Trim();
            // Because the text is trimmed first, edits that only add or remove surrounding spaces
            // neither rebuild the filter nor raise the event.
            if ((stringValue != value))
            {//Changement dans le contenu
                stringValue = value;
                SetStringFilter();

                OnFilterChanged();
            }
        }

        /// <summary>
        /// Met à jour le string filter.
        /// Permet de filtrer dans n'importe quel sens! (un editeur peut être utilisé en anglais/français/allemand...)
        /// </summary>
        public void SetStringFilter()
        {
            string[] slitStringValue;
            int i;
            string value;

            bool op = false;
            // on fabrique la chaine 
            slitStringValue = stringValue.Split(',');
            internalStringFilter = cp.eab(31256);
            i = 0;

            while (i < slitStringValue.Length)
            {
                value = slitStringValue[i].Trim();
                if (!string.IsNullOrEmpty(value))
                {
                   // The flag puts the separator between terms only, never before the first.
                   if (!op)
                    {
                        op = true;
                    }
                    else
                        internalStringFilter += cp.eab(31261);

                    internalStringFilter += GetStringFilter(value);
                }
                i++;
            }
            internalStringFilter += cp.eab(31250);
            // With no term written, for example for "" or ",,", the filter becomes null rather
            // than an empty wrapper.
            if (!op)
                internalStringFilter = null;
        }
    }
}
