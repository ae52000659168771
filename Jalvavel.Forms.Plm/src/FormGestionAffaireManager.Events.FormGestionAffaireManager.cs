/*
 * Handles events and persistence for the PLM product form manager, storing everything through
 * SpConfiguration attributes. Product grid selection changes are passed to OnProductRowChanged
 * only when the selected part differs from previousPartView, and several popup searches get their
 * element definition from GetContractElementDef. Context and nominal context elements are saved
 * and loaded per Level as an ID key plus a name key. SaveLayout writes the bar manager,
 * full-screen and split-panel settings that RestoreLayout later reads back, so both methods must
 * keep the same keys and value formats. LoadDisplayConfiguration feeds the stored 3D display
 * setting to whichever viewer matches Param.Display3DUseBReps.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Alridex;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Represents a PLM form manager for the pilotage of PLM products and their contents.
    /// </summary>  
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Event

        /// <summary>
        /// Calls OnProductRowChanged with the current row when a new part is selected, and with
        /// null when there is no current row or no bound item. Reselecting a row whose PCE_ID
        /// equals previousPartView's is ignored, so the same part is not reloaded.
        /// </summary>
        private void dgvProduct_SelectionChanged(object sender, EventArgs e)
        {
            if (this.form.dgvProduct.CurrentRow != null && this.form.dgvProduct.CurrentRow.DataBoundItem != null)
            {
                PartView_Row row = (PartView_Row)this.form.dgvProduct.CurrentRow.DataBoundItem;

                if (row != null)
                {
                    try
                    {
                        // A missing previous view, or one whose part row is null, counts as a
                        // change. If reading the previous view throws, the catch below clears the
                        // selection by passing null.
                        if (this.previousPartView == null || this.previousPartView.GetPartRow() == null || this.previousPartView.PCE_ID != row.PCE_ID)
                        {
                            this.OnProductRowChanged(this.form.dgvProduct.CurrentRow);
                        }
                    }
                    catch
                    {
                        this.OnProductRowChanged(null);
                    }
                }
            }
            else
            {
                this.OnProductRowChanged(null);
            }
        }

        /// <summary>
        /// Each popup handler sets e.Element when the popup loads. The site search passes true to
        /// GetContractElementDef, and the other searches pass false.
        /// </summary>
        private void dgvProduct_PopupLoading_Temp(Object sender, PopupLoadingEventArgs e)
        {
            e.Element = this.GetContractElementDef(false);
        }

        private void dgvEtat_SearchControl_Emplacement_PopupLoading(object sender, PopupLoadingEventArgs e)
        {
            e.Element = this.GetContractElementDef(false);
        }

        private void dgvEtat_SearchControl_Site_PopupLoading(object sender, PopupLoadingEventArgs e)
        {
            e.Element = this.GetContractElementDef(true);
        }

        private void dgvEtat_SearchControl_Contrat_PopupLoading(object sender, PopupLoadingEventArgs e)
        {
            e.Element = this.GetContractElementDef(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the stored context level as an integer and casts it to Level. For example "3"
        /// gives (Level)3, while an empty value or "abc" gives Level.Unknown. The enum cast does
        /// not check the number, so an integer outside Level's defined members is returned
        /// unchanged.
        /// </summary>
        private Level GetContextLevel()
        {
            string value = SpConfiguration.GetAttribute("PriroBex.Autres/ContextLevel", true);

            if(string.IsNullOrEmpty(value)) return Level.Unknown;

            try
            {
                return (Level)Convert.ToInt32(value);
            }
            catch
            {
                return Level.Unknown;
            }
        }

        /// <summary>
        /// Reads the nominal level the same way as GetContextLevel, but from its own configuration
        /// key.
        /// </summary>
        private Level GetNominalContextLevel()
        {
            string value = SpConfiguration.GetAttribute("PriroBex.Autres/NominalContextLevel", true);

            if(string.IsNullOrEmpty(value)) return Level.Unknown;

            try
            {
                return (Level)Convert.ToInt32(value);
            }
            catch
            {
                return Level.Unknown;
            }
        }

        /// <summary>
        /// Stores the element under a pair of keys chosen by level, with the ID under the value key
        /// and the name under the name key. LoadContext reads the same pairs back, so the keys in
        /// the two switches must stay identical.
        /// </summary>
        private void SaveContext(Level level, Element element)
        {
            string nameKey = "";
            string valueKey = "";
            switch(level)
            {
                case Level.Project:
                    nameKey = @"PriroBex.Autres/ProjectContextName";
                    valueKey = @"PriroBex.Autres/ProjectContextValue";
                    break;
                case Level.Program:
                    nameKey = @"PriroBex.Autres/ProgramContextName";
                    valueKey = @"PriroBex.Autres/ProgramContextValue";
                    break;
                case Level.Contract:
                    nameKey = @"PriroBex.Autres/AffaireContextName";
                    valueKey = @"PriroBex.Autres/AffaireContextValue";
                    break;
                case Level.Order:
                    nameKey = @"PriroBex.Autres/OrderContextName";
                    valueKey = @"PriroBex.Autres/OrderContextValue";
                    break;
                case Level.Lot:
                    nameKey = @"PriroBex.Autres/LotContextName";
                    valueKey = @"PriroBex.Autres/LotContextValue";
                    break;
            }
            // Convert.ToString turns the ID into its decimal text, for example 42 becomes "42",
            // which Convert.ToInt32 in LoadContext parses back.
            SpConfiguration.SetAttribute(valueKey, Convert.ToString(element.ID), true);
            SpConfiguration.SetAttribute(nameKey, Convert.ToString(element.Name), true);
        }

        /// <summary>
        /// Project and Program use the same Level values as SaveContext but separate nominal keys.
        /// Contract, order and lot use the Nominal* levels, so passing Level.Contract here matches
        /// none of the cases.
        /// </summary>
        private void SaveNominalContext(Level level, Element element)
        {
            string nameKey = "";
            string valueKey = "";
            switch(level)
            {
                case Level.Project:
                    nameKey = @"PriroBex.Autres/NominalProjectContextName";
                    valueKey = @"PriroBex.Autres/NominalProjectContextValue";
                    break;
                case Level.Program:
                    nameKey = @"PriroBex.Autres/NominalProgramContextName";
                    valueKey = @"PriroBex.Autres/NominalProgramContextValue";
                    break;
                case Level.NominalContract:
                    nameKey = @"PriroBex.Autres/NominalAffaireContextName";
                    valueKey = @"PriroBex.Autres/NominalAffaireContextValue";
                    break;
                case Level.NominalOrder:
                    nameKey = @"PriroBex.Autres/NominalOrderContextName";
                    valueKey = @"PriroBex.Autres/NominalOrderContextValue";
                    break;
                case Level.NominalLot:
                    nameKey = @"PriroBex.Autres/NominalLotContextName";
                    valueKey = @"PriroBex.Autres/NominalLotContextValue";
                    break;
            }
            SpConfiguration.SetAttribute(valueKey, Convert.ToString(element.ID), true);
            SpConfiguration.SetAttribute(nameKey, Convert.ToString(element.Name), true);
        }

        /// <summary>
        /// Rebuilds an Element from the pair of keys that SaveContext writes for the level, or
        /// returns null if no ID is stored. The element carries only the stored name, the ID and
        /// ProjectGuid.Null, so no other data is restored.
        /// </summary>
        private Element LoadContext(Level level)
        {
            string nameKey = "";
            string valueKey = "";
            switch(level)
            {
                case Level.Project:
                    nameKey = @"PriroBex.Autres/ProjectContextName";
                    valueKey = @"PriroBex.Autres/ProjectContextValue";
                    break;
                case Level.Program:
                    nameKey = @"PriroBex.Autres/ProgramContextName";
                    valueKey = @"PriroBex.Autres/ProgramContextValue";
                    break;
                case Level.Contract:
                    nameKey = @"PriroBex.Autres/AffaireContextName";
                    valueKey = @"PriroBex.Autres/AffaireContextValue";
                    break;
                case Level.Order:
                    nameKey = @"PriroBex.Autres/OrderContextName";
                    valueKey = @"PriroBex.Autres/OrderContextValue";
                    break;
                case Level.Lot:
                    nameKey = @"PriroBex.Autres/LotContextName";
                    valueKey = @"PriroBex.Autres/LotContextValue";
                    break;
            }

            string value = SpConfiguration.GetAttribute(valueKey, true);

            // An empty value means nothing was saved for this level, so null is returned before
            // any parsing is attempted.
            if(string.IsNullOrEmpty(value)) return null;

            try
            {
                // Non-numeric text throws FormatException, and a number beyond the Int32 range
                // such as "99999999999" throws OverflowException. Both are caught below and give
                // null.
                int id = Convert.ToInt32(value);
                // The name is read separately and is not checked, so an element can come back with
                // an empty or null name and a valid ID.
                return new Element(SpConfiguration.GetAttribute(nameKey, true), ProjectGuid.Null, id);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the same key pairs that SaveNominalContext writes and follows the same null rules
        /// as LoadContext.
        /// </summary>
        private Element LoadNominalContext(Level level)
        {
            string nameKey = "";
            string valueKey = "";
            switch(level)
            {
                case Level.Project:
                    nameKey = @"PriroBex.Autres/NominalProjectContextName";
                    valueKey = @"PriroBex.Autres/NominalProjectContextValue";
                    break;
                case Level.Program:
                    nameKey = @"PriroBex.Autres/NominalProgramContextName";
                    valueKey = @"PriroBex.Autres/NominalProgramContextValue";
                    break;
                case Level.NominalContract:
                    nameKey = @"PriroBex.Autres/NominalAffaireContextName";
                    valueKey = @"PriroBex.Autres/NominalAffaireContextValue";
                    break;
                case Level.NominalOrder:
                    nameKey = @"PriroBex.Autres/NominalOrderContextName";
                    valueKey = @"PriroBex.Autres/NominalOrderContextValue";
                    break;
                case Level.NominalLot:
                    nameKey = @"PriroBex.Autres/NominalLotContextName";
                    valueKey = @"PriroBex.Autres/NominalLotContextValue";
                    break;
            }

            string value = SpConfiguration.GetAttribute(valueKey, true);

            if(string.IsNullOrEmpty(value)) return null;

            try
            {
                int id = Convert.ToInt32(value);
                return new Element(SpConfiguration.GetAttribute(nameKey, true), ProjectGuid.Null, id);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the stored layout that SaveLayout wrote. The bar manager definition is applied
        /// only when a bar manager exists and the stored text is not empty, and a definition it
        /// rejects is ignored.
        /// </summary>
        private void RestoreLayout()
        {
            if(base.GetBarManager() != null)
            {
                string definition = SpConfiguration.GetAttribute(@"PriroBex.MdiOverrides/FormGestionAffaire-BarManager", true);

                if(!string.IsNullOrEmpty(definition))
                {
                    try
                    {
                        base.GetBarManager().Definition = definition;
                        Log.WriteLog(LogEventType.Trace, @"RestoreLayout", "Restore barmanager", "");
                    }
                    catch {}
                }
            }

            string openFullScreen = SpConfiguration.GetAttribute(@"PriroBex.MdiOverrides/FormGestionAffaire-OpenFullScreen", true);
            string dockString = SpConfiguration.GetAttribute(@"Session/FormFullScreen-DockString", true);
            try
            {
                // The flag is parsed as an integer and then as a boolean, so the "1" that
                // SaveLayout writes opens full screen and "0" does not. Text such as "true"
                // throws, the exception is swallowed, and the form stays as it is.
                if(!string.IsNullOrEmpty(openFullScreen) && Convert.ToBoolean(Convert.ToInt32(openFullScreen)))
                {
                    // Full screen is created only when a dock string was saved and no manager
                    // exists yet, so calling RestoreLayout again does not create a second manager.
                    if(!string.IsNullOrEmpty(dockString) && this.fullScreenManager == null)
                    {
                        this.fullScreenManager = new FormFullScreenManager(this.form);

                        // The dock string is applied after Load and Show have run on the new
                        // manager.
                        this.fullScreenManager.Load();
                        this.fullScreenManager.Show();
                        this.fullScreenManager.SetDockString(dockString);
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Writes the current layout under the keys that RestoreLayout reads. The existence of
        /// fullScreenManager is stored as the open-full-screen flag.
        /// </summary>
        private void SaveLayout()
        {
            if(base.GetBarManager() != null)
            {
                SpConfiguration.SetAttribute(@"PriroBex.MdiOverrides/FormGestionAffaire-BarManager", base.GetBarManager().Definition, true);
            }

            if(this.fullScreenManager != null)
            {
                SpConfiguration.SetAttribute(@"PriroBex.MdiOverrides/FormGestionAffaire-OpenFullScreen", Convert.ToString(1), true);
                SpConfiguration.SetAttribute(@"Session/FormFullScreen-DockString", this.fullScreenManager.GetDockString(), true);

                // The hide flags are written as 1 only when the matching panel is full screen.
                // Otherwise the value already stored is left unchanged in this branch.
                if(this.previewDockPanel.IsFullScreen)
                {
                    SpConfiguration.SetAttribute(@"Session/FormFullScreen-HideBottom", Convert.ToString(1), true);
                }

                if(this.historyDockPanel.IsFullScreen)
                {
                    SpConfiguration.SetAttribute(@"Session/FormFullScreen-HideTop", Convert.ToString(1), true);
                }
            }
            else
            {
                // Without full screen, the flag, the dock string and both hide flags are reset, so
                // RestoreLayout will not recreate full screen.
                SpConfiguration.SetAttribute(@"PriroBex.MdiOverrides/FormGestionAffaire-OpenFullScreen", Convert.ToString(0), true);
                SpConfiguration.SetAttribute(@"Session/FormFullScreen-DockString", string.Empty, true);
                SpConfiguration.SetAttribute(@"Session/FormFullScreen-HideBottom", Convert.ToString(0), true);
                SpConfiguration.SetAttribute(@"Session/FormFullScreen-HideTop", Convert.ToString(0), true);
            }

            // The split position is stored as decimal text under a Session key.
            SpConfiguration.SetAttribute(@"Session/FormGestionAffaire-SplitPanelPartPosition", Convert.ToString(this.form.splitPnlPart.SplitPosition), true);
        }

        /// <summary>
        /// Loads the 3D display settings into one viewer only. preview is used when
        /// Param.Display3DUseBReps is false, and cadPreview when it is true. Both read the same stored
        /// setting after it passes through dkk.
        /// </summary>
        private void LoadDisplayConfiguration()
        {
            string configuration = "";

            if(this.preview != null)
            {
                if(!Param.Display3DUseBReps)
                {
                    // Each viewer reads the stored Files attribute and passes it through
                    // ResetViewportLayout first. The preview loads the result even when it is
                    // empty and without a try block, while the branch for cadPreview below skips
                    // empty text and swallows load errors.
                    configuration = this.ResetViewportLayout(SpConfiguration.GetAttribute(@"PriroBex.Autres/Files", true));
                    this.preview.LoadConfiguration(configuration);
                    Log.WriteLog(LogEventType.Trace, @"LoadDisplayConfiguration", "CadConfiguration", "");
                }
            }

            if(this.cadPreview != null)
            {
                if(Param.Display3DUseBReps)
                {
                    configuration = this.ResetViewportLayout(SpConfiguration.GetAttribute(@"PriroBex.Autres/Files", true));

                    if(!string.IsNullOrEmpty(configuration))
                    {
                        try
                        {
                            this.cadPreview.LoadConfiguration(configuration);
                            Log.WriteLog(LogEventType.Trace, @"LoadDisplayConfiguration", "CadConfiguration", "");
                        }
                        catch { }
                    }
                }
            }
        }

        #endregion
    }
}
