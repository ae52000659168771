using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;

namespace ElnoRa.Data.StockProducts
{
    /// <summary>
    /// The profile filter of the stock products editor: a profile category (PrfCat, empty until one is picked) and
    /// the start of the profile name (PrefixInput); FilterHasChanged tells the editor to filter its profiles again.
    /// No part held it; written from StockProductsEditor, which holds it.
    /// </summary>
    public class ProfileCatPrefixFilter : SpUserControl
    {
        private ProfileCatPicker profileCatPicker;
        private TextBoxX tbPrefix;
        private string prfCat = string.Empty;

        public event EventHandler FilterHasChanged;

        public ProfileCatPrefixFilter()
        {
            InitializeComponent();
        }

        /// <summary>The picked profile category (its letter), or empty when none was picked.</summary>
        public string PrfCat => prfCat;

        /// <summary>The start of the profile names to show.</summary>
        public string PrefixInput => tbPrefix.Text;

        private void profileCatPicker_CategorySelected(object sender, CategorySelectedEventArg e)
        {
            prfCat = profileCatPicker.CategoryChar.ToString();
            FilterHasChanged?.Invoke(this, EventArgs.Empty);
        }

        private void tbPrefix_TextChanged(object sender, EventArgs e)
        {
            FilterHasChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            profileCatPicker = new ProfileCatPicker();
            tbPrefix = new TextBoxX();
            SuspendLayout();
            // 
            // profileCatPicker
            // 
            profileCatPicker.Dock = DockStyle.Fill;
            profileCatPicker.Name = "profileCatPicker";
            profileCatPicker.TabIndex = 0;
            profileCatPicker.CategorySelected += new CategorySelectedEventHandler(profileCatPicker_CategorySelected);
            // 
            // tbPrefix
            // 
            tbPrefix.Dock = DockStyle.Right;
            tbPrefix.Name = "tbPrefix";
            tbPrefix.Size = new Size(80, 20);
            tbPrefix.TabIndex = 1;
            tbPrefix.TextChanged += new EventHandler(tbPrefix_TextChanged);
            // 
            // ProfileCatPrefixFilter
            // 
            Controls.Add(profileCatPicker);
            Controls.Add(tbPrefix);
            Name = "ProfileCatPrefixFilter";
            Size = new Size(328, 28);
            ResumeLayout(false);
        }
    }
}
