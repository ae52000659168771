// Missing members of FormPartManager: its seven pieces are of several versions; the fields and routines that they name and
// that no piece holds are written here from their callers. Where nothing shows a routine's work it throws.
using System;
using System.ComponentModel;
using System.Data;
using NormeLin.Plm.PartTool;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPartManager
    {
        /// <summary>Set once the blueprint tab's content has been loaded; a cancel then drops the blueprint manager.</summary>
        private bool _bIsContentLoaded;

        /// <summary>Set when FormVisible has finished filling the screen.</summary>
        private bool IsDataLoaded;

        /// <summary>The part's tool table as copied before an edit; a cancel hands it back to the part row.</summary>
        private PartTool_Table partToolTableCopied;

        /// <summary>Whether partToolTableCopied holds a copy; a cancel clears it.</summary>
        private bool PartToolCopied;

        /// <summary>Set when LoadBlueprint created a default blueprint for the part; AfterSave clears it.</summary>
        private bool defaultBlueprintCreated;

        /// <summary>Set by a double-click on the preview, before the manager quits; OpenDrawing answers it.</summary>
        private bool openDrawingRequested;

        /// <summary>
        /// Refills the tabs from the rebound row after a cancel: the same fillers AfterOpenAndNew runs (profile, sub-assembly,
        /// identifiers, drilling references).
        /// </summary>
        private void FillTC()
        {
            Init_Profil();
            InitSubAssembly();
            Init_GUID();
            PercageReference_Show();
        }

        /// <summary>The preview tab was selected: the preview is redrawn from the current row.</summary>
        private void UpdateGeometries()
        {
            RefreshPartPreview();
        }

        /// <summary>
        /// PCE_MAN changed: the cost label follows it, as AfterSave sets it (two words when the part is handled per mounting
        /// unit, PCE_MAN = 1; one otherwise).
        /// </summary>
        private void UpdateMACManagement()
        {
            if (this.partviewRow.GetPartRow().PCE_MAN.ToInt32(0) == 1)
                Form.labelX8.Text = String.Format("{0} - {1}", Traduction.TradWord("Rapide"), Traduction.TradWord("Topo"));
            else
                Form.labelX8.Text = Traduction.TradWord("Rapide");
        }

        /// <summary>BeforeSave's cable-kind step ("AJRVALIDATION"): no piece shows its work.</summary>
        private void GenerateKeyassCableKind()
        {
            throw new NotSupportedException("FormPartManager.GenerateKeyassCableKind: no piece holds its work");
        }

        /// <summary>BeforeSave's type-assignment step ("AJRAFFECTATIONTYPE"): no piece shows its work.</summary>
        private void BeforeDataSave()
        {
            throw new NotSupportedException("FormPartManager.BeforeDataSave: no piece holds its work");
        }

        /// <summary>The project (COM_ID) of the part changed: no piece shows what follows.</summary>
        private void UpdateCentralHandle()
        {
            throw new NotSupportedException("FormPartManager.UpdateCentralHandle: no piece holds its work");
        }

        /// <summary>PCE_DRS changed: no piece shows what follows.</summary>
        private void UpdateSeismic()
        {
            throw new NotSupportedException("FormPartManager.UpdateSeismic: no piece holds its work");
        }

        /// <summary>A new part key typed in ecCle1 under product management: no piece shows its work.</summary>
        private void ecCle1_CreateNewData(object sender, CancelEventArgs e)
        {
            throw new NotSupportedException("FormPartManager.ecCle1_CreateNewData: no piece holds its work");
        }

        /// <summary>The button beside the fabrication group: no piece shows how it picks the next group.</summary>
        private void btnGoNextGrp_Click(object sender, EventArgs e)
        {
            throw new NotSupportedException("FormPartManager.btnGoNextGrp_Click: no piece holds its work");
        }

        /// <summary>The production notice (AdvertPartProduction of another version) shown when a part in production changes: in no part.</summary>
        private static class AdvertPartProduction
        {
            public static void ShowAdvertPartProduction(IDataReader reader)
            {
                throw new NotSupportedException("AdvertPartProduction.ShowAdvertPartProduction: the notice did not come with the commit");
            }
        }
    }
}
