/*
 * Shows a dialog that lets the user pick one section of an INI file. Initialize fills the combo
 * box with wrapper items for the sections whose upper-cased names start with TRADUCTION, ASSEMBLY
 * or SXCONFIG. OK copies the chosen item's section into SelectedIniSection and closes with
 * DialogResult.OK. Cancel, or Escape, closes with DialogResult.Cancel. The wrapper class supplies
 * the section name as the combo box text.
 */
using System;
using ElnoRa;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Ini;

namespace Jalvavel.Forms.Base
{
    public sealed class FormSelectIniSectionManager : FormBaseDialogManager<FormSelectIniSection>
    {
        #region Variables privés

        private IniFile iniFile;
        private IniSection iniSection;

        #endregion

        #region Propriétés

        /// <summary>
        /// Null until OK is clicked with an item selected, so read it only after the dialog returns
        /// OK.
        /// </summary>
        public IniSection SelectedIniSection
		{
			get { return this.iniSection; }
        }

        #endregion

        #region Constructeurs

        public FormSelectIniSectionManager(IniFile iniFile)
        {
            // A null file is rejected at once, because Initialize reads its sections.
            if (iniFile == null) throw new ArgumentNullException("iniFile"); this.iniFile = iniFile;
        }

        #endregion

        #region Méthodes protégés

        protected override void Initialize()
        {
            base.Initialize();

            foreach (System.Collections.Generic.KeyValuePair<string, IniSection> kvp in this.iniFile.GetSectionCollection())
            {
                // The nested checks skip a section only when none of the three prefixes matches;
                // e.g. "Assembly1" becomes "ASSEMBLY1" and is listed, while "General" is skipped.
                if (!kvp.Key.ToUpper().StartsWith("TRADUCTION"))
                {
                    if (!kvp.Key.ToUpper().StartsWith("ASSEMBLY"))
                    {
                        if (!kvp.Key.ToUpper().StartsWith("SXCONFIG")) continue;
                    }
                }

                FormSelectIniSectionManager_Item item = new FormSelectIniSectionManager_Item(kvp.Value);
                this.Form.cbSection.Items.Add(item);
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += this.btnOk_Click;
            this.Form.btnCancel.Click += this.btnCancel_Click;
            this.Form.KeyDown += Form_KeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Each handler attached in HandleEvents is detached here, so handling events again
            // does not stack duplicate subscriptions.
            this.Form.btnOk.Click -= this.btnOk_Click;
            this.Form.btnCancel.Click -= this.btnCancel_Click;
            this.Form.KeyDown -= Form_KeyDown;
        }

        #endregion

        #region Evénements

        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape is turned into a Cancel click, so it logs and closes the same way as the
            // button.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Form.btnCancel.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
			ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);
			try
			{
				FormSelectIniSectionManager_Item item = this.Form.cbSection.SelectedItem as FormSelectIniSectionManager_Item;
				// With nothing selected, OK leaves the dialog open and SelectedIniSection
				// unchanged.
				if (item != null)
				{
					this.iniSection = item.IniSection;
					this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				// Errors are shown to the user rather than leaving the click handler.
				ElnoRa.MessageBox.Show(ex);
			}
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
			ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCancel);
			try
			{
				this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
        }

        #endregion
    }

    /// <summary>
    /// Wraps one section so the combo box can hold it and display its name.
    /// </summary>
    internal class FormSelectIniSectionManager_Item
    {
        #region Variables privées

        private IniSection iniSection;

        #endregion

        #region Propriétés

        public IniSection IniSection
        {
            get { return this.iniSection; }
        }
        #endregion

        #region Constructeurs

        public FormSelectIniSectionManager_Item(IniSection iniSection)
        {
            // A null section is rejected, so ToString and the OK handler always have a section to
            // read.
            if (iniSection == null) throw new ArgumentNullException("iniSection"); this.iniSection = iniSection;
        }
        #endregion

        #region Méthodes surchargés

        /// <summary>
        /// The combo box shows this text for each item.
        /// </summary>
        public override string ToString()
        {
            return this.iniSection.Name.ToString();
        }
        #endregion
    }
}
