/*
 * A three-way mode picker: a user control whose radio buttons and the SelectedMode property are
 * kept in step with each other. Checking a button makes mode_CheckedChanged assign SelectedMode.
 * Assigning SelectedMode raises PropertyChanged and checks the matching button. That check fires
 * the handler again, which ends at the setter's equality guard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Stock
{
    internal class StockArticleSelector : SpUserControl, INotifyPropertyChanged
    {
        private StockArticleSelectorModes _selectedMode;
        [Category("Fabrikam-Works"), Browsable(true)]
        public StockArticleSelectorModes SelectedMode
        {
            get
            {
                return _selectedMode;
            }
            set
            {
                // This guard breaks the loop between the setter and mode_CheckedChanged, and it
                // keeps PropertyChanged from firing for an unchanged value.
                if (_selectedMode == value)
                    return;
                _selectedMode = value;
                // Listeners are notified before the radio button is checked.
                NotifyPropertyChanged("SelectedMode");
                if (_selectedMode == StockArticleSelectorModes.Profile)
                    profileRadioButton.Checked = true;
                if (_selectedMode == StockArticleSelectorModes.Product)
                    productRadioButton.Checked = true;
                if (_selectedMode == StockArticleSelectorModes.CatalogPart)
                    catalogRadioButton.Checked = true;
            }
        }

        public StockArticleSelector()
        {
            this.InitializeComponent();
            profileRadioButton.CheckedChanged += new EventHandler(mode_CheckedChanged);
            productRadioButton.CheckedChanged += new EventHandler(mode_CheckedChanged);
            catalogRadioButton.CheckedChanged += new EventHandler(mode_CheckedChanged);
            // With this button hidden, CatalogPart can only be reached by assigning SelectedMode,
            // which then checks an invisible button.
            catalogRadioButton.Visible = false;
            // The handlers are attached first, so this check goes through the setter. Because
            // _selectedMode already holds the default Profile (value 0), no PropertyChanged is
            // raised.
            profileRadioButton.Checked = true;
        }

        void mode_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sel = sender as RadioButton;
            if (sel == null)
                return;
            // When the checked button changes, the button losing its check also raises
            // CheckedChanged, and it is ignored here.
            if (!sel.Checked)
                return;
            // Buttons are matched by the Name values set in InitializeComponent.
            if (sel.Name == profileRadioButton.Name)
                SelectedMode = StockArticleSelectorModes.Profile;
            if (sel.Name == productRadioButton.Name)
                SelectedMode = StockArticleSelectorModes.Product;
            if (sel.Name == catalogRadioButton.Name)
                SelectedMode = StockArticleSelectorModes.CatalogPart;
        }
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        /// <summary>
        /// Because of "new", code holding this control as its base type subscribes to the base
        /// member and never gets these notifications.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.catalogRadioButton = new System.Windows.Forms.RadioButton();
            this.productRadioButton = new System.Windows.Forms.RadioButton();
            this.profileRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // catalogRadioButton
            // 
            this.catalogRadioButton.AutoSize = true;
            this.catalogRadioButton.Location = new System.Drawing.Point(240, 5);
            this.catalogRadioButton.Name = "catalogRadioButton";
            this.catalogRadioButton.Size = new System.Drawing.Size(102, 17);
            this.catalogRadioButton.TabIndex = 21;
            this.catalogRadioButton.TabStop = true;
            this.catalogRadioButton.Text = "Part from catalog";
            this.catalogRadioButton.UseVisualStyleBackColor = true;
            // 
            // productRadioButton
            // 
            this.productRadioButton.AutoSize = true;
            this.productRadioButton.Location = new System.Drawing.Point(140, 5);
            this.productRadioButton.Name = "productRadioButton";
            this.productRadioButton.Size = new System.Drawing.Size(58, 17);
            this.productRadioButton.TabIndex = 20;
            this.productRadioButton.TabStop = true;
            this.productRadioButton.Text = "Product";
            this.productRadioButton.UseVisualStyleBackColor = true;
            // 
            // profileRadioButton
            // 
            this.profileRadioButton.AutoSize = true;
            this.profileRadioButton.Location = new System.Drawing.Point(40, 5);
            this.profileRadioButton.Name = "profileRadioButton";
            this.profileRadioButton.Size = new System.Drawing.Size(48, 17);
            this.profileRadioButton.TabIndex = 19;
            this.profileRadioButton.TabStop = true;
            this.profileRadioButton.Text = "Profile";
            this.profileRadioButton.UseVisualStyleBackColor = true;
            // 
            // StockArticleSelector
            // 
            this.Controls.Add(this.catalogRadioButton);
            this.Controls.Add(this.productRadioButton);
            this.Controls.Add(this.profileRadioButton);
            this.Name = "StockArticleSelector";
            this.Size = new System.Drawing.Size(380, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private RadioButton catalogRadioButton;
        private RadioButton productRadioButton;
        private RadioButton profileRadioButton;

        public enum StockArticleSelectorModes
        {
            ///<summary>
            /// Select a profile
            ///</summary>
            Profile,
            ///<summary>
            /// Select a product from catalog
            ///</summary>
            Product,
            ///<summary>
            /// Select a part from the catalog
            ///</summary>
            CatalogPart
        }
    }
}
