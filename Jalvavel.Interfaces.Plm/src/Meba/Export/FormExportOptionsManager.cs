/*
 * Sets up the export options dialog around a given ExportOptions instance. The constructor binds
 * that instance to the form's binding source and gives its Export.Symmetries part to the
 * symmetries editor. It also fills the cooling and unloading combo boxes with every value of their
 * enums and builds the three profile-speed grid columns by hand. Load and the event hooks only
 * defer to the base manager.
 */
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Forms.Data.Link;
using ElnoRa.Data;
using Jalvavel.Forms;
using ValvoNia.Cn;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions m_options;
        private List<ProfileSpeed> bradavanProfileSpeed = new List<ProfileSpeed>();

        public FormExportOptionsManager(ExportOptions options, bool readOnly)
            : base(readOnly)
        {
            m_options = options;

            // Controls bound through bsOptions read and write m_options directly, so edits land in
            // the caller's object.
            this.Form.bsOptions.DataSource = m_options;

            this.Form.dstvSymmetriesExportOptions.Options = m_options.Export.Symmetries;

            //profileSpeed
            this.Form.spdgvProfileSpeed.AutoGenerateColumns = false;

            //cooling
            this.Form.spcbCooling.DataSource = Enum.GetValues(typeof(CoolingType));

            //unloading
            this.Form.spcbUnloading.DataSource = Enum.GetValues(typeof(UnloadingType));

            //speed profile section
            SP_TextBoxDataGridViewColumn profile = SP_DataGridViewColumn.AddSPTextBoxColumn("ProfileName", "ProfileName", false);
            // Typed profile names are forced to upper case.
            profile.CharacterCasing = CharacterCasing.Upper;
            profile.HeaderText = Traduction.TradWord("Profile");
            // Needed because AutoGenerateColumns is off: without DataPropertyName the column shows
            // nothing from the row objects.
            profile.DataPropertyName = "ProfileName";
            this.Form.spdgvProfileSpeed.Columns.Add(profile);

            SPTextBoxMesureColumn speed = SP_DataGridViewColumn.AddTextBoxMesureColumn("Speed", "Speed", false);
            // The speed and clamp offset columns take their unit from Param.Unite.
            speed.Unite = Param.Unite;
            speed.HeaderText = Traduction.TradWord("Speed");
            speed.DataPropertyName = "Speed";
            this.Form.spdgvProfileSpeed.Columns.Add(speed);

            SPTextBoxMesureColumn clampOffset = SP_DataGridViewColumn.AddTextBoxMesureColumn("ClampOffset", "ClampOffset", false);
            clampOffset.Unite = Param.Unite;
            clampOffset.HeaderText = Traduction.TradWord("Clamp Offset");
            clampOffset.DataPropertyName = "ClampOffset";
            this.Form.spdgvProfileSpeed.Columns.Add(clampOffset);
    }

        public override void Load()
        {
            base.Load();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
    }
}
