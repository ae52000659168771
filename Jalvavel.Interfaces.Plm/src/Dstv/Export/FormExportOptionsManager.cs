/*
 * Connects one ExportOptions object to the export options form. The constructor sets the form's
 * binding source and gives each option control its own part of the options. It then shows the
 * nibbling, drilling and tapping tabs only when hole export is enabled. HandleEvents listens for
 * changes on the Holes options so that later toggling of Enabled updates those three tabs, and
 * UnhandleEvents removes that listener. Form and the read-only flag are handled by the base class.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Forms.Data.Link;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Dstv.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor. HandleEvents and UnhandleEvents both reach its Holes
        /// sub-object, so replacing it between those calls would leave the handler attached to the
        /// old object.
        /// </summary>
        private ExportOptions options;
        #endregion

        public FormExportOptionsManager(ExportOptions options, Boolean isReadOnly) : base(isReadOnly)
        {
            this.options = options;
            Form.bsOptions.DataSource = this.options;
            Form.dstvFileOptions.Options = this.options.Export.File;
            Form.dstvHeaderOptions.Options = this.options.Export.Header;
            Form.dstvReferenceOptions.Options = this.options.Export.Reference;
            Form.dstvToolingsOptions.Options = this.options.Export.Toolings;
            Form.dstvBarFileExportOptions.Options = this.options.Export.BarFile;
            Form.dstvBarHeaderExportOptionsControl.Options = this.options.Export.BarHeader;
            Form.dstvBarNestingExportOptions.Options = this.options.Export.BarNesting;
            Form.dstvSymmetriesExportOptions.Options = this.options.Export.Symmetries;
            Form.dstvDrillingsExportOptionsControl.Options = this.options.Export.Toolings.Holes;
            Form.autoMarkProfileOptions.Options = this.options.AutoMarkOptions;
            Form.nibblingOptionControl.Options = this.options.NibblingOptions;
            Form.tappingOptionControl.Options = this.options.Export.Toolings.TappingOptions;
            // The first visibility of the three tool tabs copies Holes.Enabled. Later changes
            // arrive through HolesOptions_PropertyChanged.
            Form.tiNibbling.Visible = this.options.Export.Toolings.Holes.Enabled;
            Form.tiDrillings.Visible = this.options.Export.Toolings.Holes.Enabled;
            Form.tiTapping.Visible = this.options.Export.Toolings.Holes.Enabled;
            // The form always opens on the general options tab, whichever tab was chosen before.
            Form.tsOptions.SelectedTab = Form.tiOptions;
        }

        #region Event Based

        protected override void HandleEvents()
        {
            base.HandleEvents();
           
            // This must stay paired with the removal in UnhandleEvents. Otherwise the Holes object
            // keeps a reference to this manager and keeps updating the form.
            options.Export.Toolings.Holes.PropertyChanged += HolesOptions_PropertyChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            options.Export.Toolings.Holes.PropertyChanged -= HolesOptions_PropertyChanged;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Keeps the three tool tabs visible exactly when hole export is enabled. For example,
        /// clearing Enabled hides the nibbling, drilling and tapping tabs together, and any other
        /// property name is ignored.
        /// </summary>
        private void HolesOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Enabled notification of Holes matches.
            if (e.PropertyName == nameof(DstvHolesExportOptions.Enabled))
            {
                Form.tiNibbling.Visible = options.Export.Toolings.Holes.Enabled ;
                Form.tiDrillings.Visible = options.Export.Toolings.Holes.Enabled;
                Form.tiTapping.Visible = options.Export.Toolings.Holes.Enabled;
            }
        }

        #endregion
    }
}
