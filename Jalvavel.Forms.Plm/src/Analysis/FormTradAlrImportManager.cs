/*
 * Configures the import form for alarm translation files. The constructor limits the file selector
 * to the alarm base file names and fills the language combo with an "all" entry plus one entry per
 * mapped language. It preselects the current language and then applies a file filter built from
 * the selected item's value. The combo's change handler is attached and detached alongside the
 * base class's event hooks. Confirming the dialog stores the chosen folder in configuration before
 * the base OK handling runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base.TradCombos;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

using ValvoNia.Base.Configuration;
using ValvoNia.Base;
using NormeLin.Plm.Trad_Alr;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using DevComponents;
using DevComponents.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;
using DevComponents.Editors;
using Jalvavel.Forms.Plm.Plan;
using System.Drawing;


namespace Jalvavel.Forms.Plm.Analysis {
    public class FormTradAlrImportManager : FormBaseImportManager<FormTradAlrImport> {
        private ComboItem
            comboItemAll;

        /// <summary>
        /// Reads the start folder from the same configuration attribute that BtnOkClick writes
        /// back, so the dialog opens where the user last confirmed.
        /// </summary>
        public FormTradAlrImportManager()
            : this(ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(SpConstraints.Custom.FNCFilesImportFolderAtt, Variables.ExecutableFolder, true)) { }

        public FormTradAlrImportManager(string defaultPath)
            : base(defaultPath, null) {

            this.form.fileSelector.IncludeBaseFileNames = TradBaseAlrImporter.Parameters.AlarmBaseFileNames;

            // Removes the designer's placeholder item before the real entries are added.
            form.cbLang.Items.Clear();
            LanguageCollection lang = LanguageCollection.GetAllVisible();

            comboItemAll = new ComboItem(ValvoNia.Base.Traduction.TradWord(Const.CstArb_TblTranslation_All));
            comboItemAll.Value = Const.CstArb_TblTranslation_All;
            // Index 11 of the designer image list holds the attach-file image rather than a flag.
            comboItemAll.Image = form.cbLang.Images.Images[11];
            form.cbLang.Items.Add(comboItemAll);

            foreach (var matchingLanguage in Trad_Alr_Factory.LangDictionary) {
                // Entries whose language is null are skipped and get no combo item.
                if (matchingLanguage.Value != null) {
                    ComboItem comboItem;
                    comboItem = new ComboItem(ValvoNia.Base.Traduction.TradWord(matchingLanguage.Value.ToString()));
                    // US English reuses the key of the plain English entry, so both items produce
                    // the same filter; First throws if no English entry exists.
                    if (matchingLanguage.Value == ValvoNia.Base.Enums.Langue.ANGLAIS_US)
                        comboItem.Value = Trad_Alr_Factory.LangDictionary.First(match => match.Value == ValvoNia.Base.Enums.Langue.ANGLAIS).Key;
                    else
                        comboItem.Value = matchingLanguage.Key;
                    // The language collection is indexed by the non-null language value, and the
                    // 16x16 icon is converted to a bitmap for the item image.
                    comboItem.Image = lang[matchingLanguage.Value.Value].Icons[IconSize.Size_16x16].ToBitmap();
                    form.cbLang.Items.Add(comboItem);
                    // If several entries match the current language, the last one added stays
                    // selected.
                    if (matchingLanguage.Value == Variables.Langue)
                        form.cbLang.SelectedItem = comboItem;
                }                
            }

            // With no matching language, the first item, which is the "all" entry, is selected.
            if (form.cbLang.SelectedItem == null && form.cbLang.Items.Count > 0)
                form.cbLang.SelectedItem = form.cbLang.Items[0];  

            refreshFilter();
        }  

        /// <summary>
        /// The filter is the fixed exclusion prefix followed by the selected item's value; with
        /// nothing selected, the previous filter is kept.
        /// </summary>
        private void refreshFilter() {
            if (form.cbLang.SelectedItem != null)
                form.fileSelector.Filter = Const.CstExcl_ExclFilters + ((ComboItem)form.cbLang.SelectedItem).Value.ToString();
        }

        private void cbLang_SelectedIndexChanged(object sender, EventArgs e) {
            refreshFilter();
        }

        protected override void BtnOkClick(object sender, EventArgs e) {
            // Saves the current folder so the parameterless constructor starts there next time.
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(Jalvavel.SpConstraints.Custom.FNCFilesImportFolderAtt, Form.fileSelector.Path, true);
            base.BtnOkClick(sender, e);
        }

        /// <summary>
        /// Keep this paired with UnhandleEvents so the handler is never attached twice or left
        /// attached.
        /// </summary>
        protected override void HandleEvents() {
            base.HandleEvents();
            form.cbLang.SelectedIndexChanged += cbLang_SelectedIndexChanged;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            form.cbLang.SelectedIndexChanged -= cbLang_SelectedIndexChanged;
        }
    }
}
