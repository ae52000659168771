/*
 * This part of the nesting manager runs a configured link import from the order tab and opens the
 * shipping manager for a selected order. It also builds the status-bar text for each tab, caches
 * company-wide tool flags and an import plug-in, composes a part filter string, and resets the
 * filter buttons on load. Fields shared across methods tie these together: the filter button and
 * filterElement set by OnLoad or by the user decide which count OnLoadStateString requests, and
 * currentFabjob decides how the composition grid may be edited. Handlers that call ForceUserToSave
 * do their work only when it returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Link;
using NormeLin.Base.Painting_Tooling;
using NormeLin.Base.Tooling;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Part;
using NormeLin.Plm.ToolStd;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;
using Traduction = ValvoNia.Base.Traduction;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Variables = ValvoNia.Base.Variables;


namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region LinkMef

        /// <summary>
        /// Makes the order tab current and runs the import for the link whose id the event carries.
        /// Unless the user cancels the import dialog, it then refreshes the order level through
        /// SelectLevelNav. Any exception, including one from the link lookup, is shown in a message
        /// box and not rethrown.
        /// </summary>
        private void OnLinkClickedMef(object sender, RunLinkEventArgs e)
        {
            if (!base.ForceUserToSave())
            {
                try
                {
                    if (base.Form.spTabStrip1.SelectedTab != base.Form.btnLevelMef)
                    {
                        base.Form.spTabStrip1.SelectedTab = base.Form.btnLevelMef;
                    }

                    // GetFirst takes the first row found for the link id, and the import runs with
                    // no parameters object but with the standard form and DLL initializers.
                    LinkImportManager fm = new LinkImportManager(Link_Factory.GetById(e.LinkId).GetFirst());
                    fm.RunImport(null, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
                    // On Cancel the level is not selected again, so the grid keeps what it showed
                    // before the import.
                    if (fm.ImportDialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    this.SelectLevelNav(true, null);
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        #endregion

        #region Attribute
        /// <summary>
        /// Fills four fields from company-wide lookups: three HasRow checks, on the standard,
        /// treatment and painting tooling tables, and the tooling that Tooling_Factory returns for
        /// the Imbrication correspondence.
        /// </summary>
        private void LoadStateToolbar()
        {
            #region Load state toolbar
            // Lookups run only once per instance; later calls reuse the cached results until isLoading
            // is reset.
            if (!this.isLoading)
            {
                //Outils
                this.isRefreshing = ToolStd_Factory.HasRow(CurrentCompany.ID);
                this.isSelecting = Treatment_Tooling_Factory.HasRow(CurrentCompany.ID);
                this.isEditing = Painting_Tooling_Factory.HasRow(CurrentCompany.ID);
                this.selectedIndex = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Usinage.Imbrication);
                this.isLoading = true;
            }
            #endregion
        }



        #endregion

        #region Utilitaire


        #endregion

        #region Methode


        /// <summary>
        /// Loads the Fabdet-level part errors for fabdetElement into the composition error grid, so
        /// fabdetElement must be set before this runs, since its ID is read directly.
        /// </summary>
        private void OnLoadPartErrorComposition(object sender, EventArgs e)
        {
            // Imbrication
            this.Form.btnCompositionVentilationError.LoadDataTable(
                 Part_Factory.GetPartError(Level.Fabdet, this.fabdetElement.ID, false)
            );
        }

        /// <summary>
        /// The error list for the order is looked up by currentFabjob.MEF_ID, so currentFabjob must be set before this
        /// runs.
        /// </summary>
        private void OnLoadPartErrorFabJob(object sender, EventArgs e)
        {
            // Ordre de fabrication
            this.Form.btnFabJobVentilationError.LoadDataTable(
                Part_Factory.GetPartError(Level.Job, this.currentFabjob.MEF_ID.ToInt32(), false)
            );
        }

        /// <summary>
        /// Opens the shipping manager in edit mode for the first selected order row, passing that
        /// row's MEF_ID as its only parameter. It then subscribes OnNestingFormDisposing to the
        /// opened form's SpDisposing event.
        /// </summary>
        private void OnMouseMefGrid(object sender, EventArgs e)
        {
            if (!base.ForceUserToSave())
            {

                // FirstOrDefault yields 0 when no row is selected, and that lands in the error
                // branch below.
                var id = this.Form.dgvMef.SelectedRow.OfType<DataGridViewRow>()
                    .Select(dgvr => ((Fabjob_Row)dgvr.DataBoundItem).MEF_ID.ToInt32(0))
                    .FirstOrDefault();
                // Zero and negative ids are both treated as no selection and only show a
                // translated error message.
                if (id <= 0)
                {
                    string title = Traduction.TradWord("Erreur");
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Aucun ordre de fabrication sélectionné.") + "\r\n\r\n", title, image: ValvoNia.Base.Enums.SP_Message_Image.Error);
                    return;
                }

                // The returned form is kept in childForm, and when it is null nothing is
                // subscribed.
                this.childForm = base.SendRibbonDroitManager(new Function()
                {
                    TypeFunction = typeof(Jalvavel.Forms.Plm.Ship.FormMainShippingManager),
                    bModification = true,
                    Parameter = new object[] { id }
                });

                if (this.childForm != null)
                {
                    this.childForm.SpDisposing += OnNestingFormDisposing;
                }

            }
        }

        /// <summary>
        /// Writes the status-bar text for the current tab. The filter and nesting tabs clear it,
        /// the order tab shows shown rows against the total and adds the last refresh time when one
        /// is known, and the composition tab takes its total from nestdetTable. Any other tab
        /// throws InvalidOperationException.
        /// </summary>
        private void OnLoadStateString(bool bCalculateLineCount)
        {
            // While isUpdating is set the status text is left unchanged.
            if (this.isUpdating)
            {
                return;
            }
            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
            {
                base.SetStateString(string.Empty);
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelMef)
            {
                // The total is only recomputed on request; otherwise the last value of refreshCounter is
                // shown again, which may belong to another filter or tab.
                if (bCalculateLineCount)
                {
                    // Without a loaded order table the total becomes -1, and -1 is printed as the
                    // total.
                    if (this.fabjobTable != null)
                    {
                        // Each filter button passes filterElement.ID as exactly one NbMef
                        // criterion and -1 for the other three, while btnAnyFilter passes -1 for
                        // all four. For example, the project filter with element 12 counts with
                        // comId 12, and an unrecognised selected button throws.
                        if (this.selectedButton == this.Form.btnAnyFilter)
                        {
                            this.refreshCounter = Fabjob_Factory.NbMef(CurrentCompany.ID, prfId: -1, comId: -1, cliId: -1, nestSta: -1);
                        }
                        else if (this.selectedButton == this.Form.btnProfileFilter)
                        {
                            this.refreshCounter = Fabjob_Factory.NbMef(CurrentCompany.ID, prfId: filterElement.ID, comId: -1, cliId: -1, nestSta: -1);
                        }
                        else if (this.selectedButton == this.Form.btnProjectFilter)
                        {
                            this.refreshCounter = Fabjob_Factory.NbMef(CurrentCompany.ID, prfId: -1, comId: filterElement.ID, cliId: -1, nestSta: -1);
                        }
                        else if (this.selectedButton == this.Form.btnCustomerFilter)
                        {
                            this.refreshCounter = Fabjob_Factory.NbMef(CurrentCompany.ID, prfId: -1, comId: -1, cliId: filterElement.ID, nestSta: -1);
                        }
                        else if (this.selectedButton == this.Form.btnStatusFilter)
                        {
                            this.refreshCounter = Fabjob_Factory.NbMef(CurrentCompany.ID, prfId: -1, comId: -1, cliId: -1, nestSta: filterElement.ID);
                        }
                        else
                        {
                            throw new InvalidOperationException();
                        }
                    }
                    else
                    {
                        this.refreshCounter = -1;
                    }
                }
                if (this.lastRefreshDate != null)
                {
                    // The date format joins the culture's short date pattern and long time pattern
                    // with a single space.
                    string strFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.LongTimePattern}";
                    string stText = "[ {0} ligne(s) sur {1} ] {2} [ {3} ]";
                    // With 25 grid rows and a total of 140 this gives "[ 25 ligne(s) sur 140 ]",
                    // followed by the translated label and the bracketed refresh time. Only the
                    // label is translated, not the template text.
                    base.SetStateString(string.Format(stText, this.Form.dgvMef.Rows.Count, this.refreshCounter, Traduction.TradWord("Ordre de Fabrication"),
                                        this.lastRefreshDate.Value.ToString(strFormat)));
                }
                else
                {
                    base.SetStateString(string.Format("[ {0} ligne(s) sur {1} ] {2}", this.Form.dgvMef.Rows.Count, this.refreshCounter, Traduction.TradWord("Ordre de Fabrication")));
                }
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelComposition)
            {
                if (this.nestdetTable != null)
                {
                    // Unlike the order tab, the composition total is recomputed on every call from
                    // the rows of nestdetTable's underlying table, whatever bCalculateLineCount
                    // says.
                    this.refreshCounter = this.nestdetTable.GetTable().Rows.Count;
                }
                else
                {
                    this.refreshCounter = -1;
                }
                base.SetStateString(string.Format("[ {0} ligne(s) sur {1} ] {2}", this.Form.dgvComposition.Rows.Count, this.refreshCounter, Traduction.TradWord("composition de l'imbrication")));
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelImbrication)
            {
                base.SetStateString(string.Empty);
            }
            else
            {
                // Any tab other than the four checked above throws.
                throw new InvalidOperationException();
            }
        }

        #endregion

        #region Datagridview

        /// <summary>
        /// Clicking New in the composition toolbar only clears the composition metadata and forces
        /// garbage collection through UpdateLastSelectedTabPage.
        /// </summary>
        private void OnToolBarNewClickedComposition()
        {
            this.UpdateLastSelectedTabPage();
        }

        /// <summary>
        /// Clears the metadata of nestdetTable when one is loaded, then forces two full garbage
        /// collections.
        /// </summary>
        private void UpdateLastSelectedTabPage()
        {
            if (this.nestdetTable != null)
            {
                this.nestdetTable.MetaDataManager.ClearMetaData();
            }
            GC.Collect();
            // A second collection can reclaim objects whose finalizers ran during the first.
            GC.Collect();
        }



        /// <summary>
        /// Runs the import for the link whose id is stockLinkCount, handing it nestingTable wrapped
        /// in a parameters object together with a MultiThreading built on the form. Nothing happens
        /// when stockLinkCount is zero or less or no nesting table is loaded, and errors are shown
        /// in a message box.
        /// </summary>
        private void OnLinkExportImportNestExcel(object sender, EventArgs e)
        {
            if (this.stockLinkCount > 0)
            {
                if (this.nestingTable != null)
                {
                    try
                    {
                        NestDorrevikExportImportParameters nestDorrevikExportImportParameters = new NestDorrevikExportImportParameters(new MultiThreading(this.Form), this.nestingTable);
                        LinkImportManager fm = new LinkImportManager(Link_Factory.GetById(this.stockLinkCount).GetFirst());
                        fm.RunImport(nestDorrevikExportImportParameters, null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
                        nestDorrevikExportImportParameters.DeletedMefIdStaList = this.idPairs;
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.Data.MessageBox.Show(ex);
                    }
                }
            }
        }

        #endregion

        #region Methode_Generic
        /// <summary>
        /// Creates the import plug-in only once and caches it in getDataInterface; a null result is not cached,
        /// so a later call tries again.
        /// </summary>
        private IGetDataInterface GetImbricationTaskLink()
        {
            if (getDataInterface == null)
            {
                if (this.linkRow != null)
                {
                    //Chargement de la dll
                    LinkDllLoader dlf = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder)
                        + this.linkRow.LNK_DLL.ToString());
                    // The DLL is looked up under Variables.InterfaceFolder, with a trailing slash
                    // ensured, by the file name in LNK_DLL, and a null loader leaves the cached
                    // result null.
                    if (dlf != null)
                    {
                        // LNK_TYP falls back to LinkType.None when it cannot be converted.
                        // Together with LNK_DLL_ORD it selects the link objects in the DLL, and
                        // only the first of them is used.
                        LinkType linkType = (LinkType)this.linkRow.LNK_TYP.ToEnumType(typeof(LinkType), defaultValue: LinkType.None);
                        LinkTypeObject[] lot = dlf.LinkObjectCollection.GetItems(linkType, this.linkRow.LNK_DLL_ORD.ToInt32());
                        ILinkImport li;

                        if (lot != null)
                        {
                            if (lot.Length > 0)
                            {
                                // An instance that does not implement ILinkImport leaves the cache
                                // null, so the next call loads the DLL again.
                                li = lot[0].GetInstance() as ILinkImport;
                                if (li != null)
                                {
                                    // If the instance does not implement IGetDataInterface, getDataInterface
                                    // stays null, and the call below on it fails.
                                    getDataInterface = li as IGetDataInterface;
                                    ((ILinkDataImport)getDataInterface).LinkData = this.linkRow;
                                }
                            }
                        }
                    }
                }
            }
            return getDataInterface;
        }
        /// <summary>
        /// Joins a clause for each positive id with AND. For example, dwgId 5, assId 0 and pceId 9
        /// give "PAR_DWG_ID=5 AND PAR_PCE_ID=9". When no id is positive the result is null, not an
        /// empty string.
        /// </summary>
        public string GetPartFilter(int dwgId, int assId, int pceId)
        {
            List<string> bradavanFilter = new List<string>();
            if (dwgId > 0)
            {
                bradavanFilter.Add(string.Format("PAR_DWG_ID={0}", dwgId));
            }
            if (assId > 0)
            {
                bradavanFilter.Add(string.Format("PAR_ASS_ID={0}", assId));
            }
            if (pceId > 0)
            {
                bradavanFilter.Add(string.Format("PAR_PCE_ID={0}", pceId));
            }
            if (bradavanFilter.Count > 0)
            {
                return string.Join(" AND ", bradavanFilter);
            }
            return null;
        }
        #endregion

        #region Toolbar
        /// <summary>
        /// Sets the composition grid's rights from currentFabjob. A locked order gets an empty
        /// Function and leaves every other grid setting as it was. An unlocked order, or no current
        /// order, gets the manager's Function: adding rows stays allowed only if it already was and
        /// the any-filter button is selected, the New button and row deletion follow that value,
        /// and editing is turned off.
        /// </summary>
        private void OnDataGridViewRowEnter()
        {

            if (this.currentFabjob != null)
            {
                if (this.currentFabjob.IsLock())
                {
                    this.Form.dgvComposition.Function = new Function();
                }
                else
                {
                    this.Form.dgvComposition.Function = base.Function;
                    // Because the new value is ANDed with the current one, once AllowUserToAddRows
                    // becomes false it stays false on later calls until other code sets it back to
                    // true.
                    this.Form.dgvComposition.AllowUserToAddRows = this.Form.dgvComposition.AllowUserToAddRows && this.selectedButton == this.Form.btnAnyFilter;
                    this.Form.dgvComposition.EnableButtonNewInBar = this.Form.dgvComposition.AllowUserToAddRows;
                    this.Form.dgvComposition.AllowUserToDeleteRows = this.Form.dgvComposition.AllowUserToAddRows;
                    this.Form.dgvComposition.EditGrid = false;
                    this.Form.dgvComposition.CanEditGrid = false;
                }

            }
            else
            {
                this.Form.dgvComposition.Function = base.Function;
                this.Form.dgvComposition.AllowUserToAddRows = this.Form.dgvComposition.AllowUserToAddRows && this.selectedButton == this.Form.btnAnyFilter;
                this.Form.dgvComposition.EnableButtonNewInBar = this.Form.dgvComposition.AllowUserToAddRows;
                this.Form.dgvComposition.AllowUserToDeleteRows = this.Form.dgvComposition.AllowUserToAddRows;
                this.Form.dgvComposition.EditGrid = false;
                this.Form.dgvComposition.CanEditGrid = false;
            }


        }


        /// <summary>
        /// Resets the filter state to "any": no filter element, only the any-filter button checked,
        /// the filter tab hidden with its text emptied, and mefFilter set to AnyFilter. With this
        /// state OnLoadStateString counts orders with -1 for every criterion.
        /// </summary>
        private void OnLoad()
        {
            this.filterElement = Element.Null;

            this.Form.btnAnyFilter.Checked = true;
            this.Form.btnProfileFilter.Checked = false;
            this.Form.btnProjectFilter.Checked = false;
            this.Form.btnCustomerFilter.Checked = false;
            this.Form.btnStatusFilter.Checked = false;

            this.Form.btnLevelFilter.Icon = Resources.LISTS_TABS_Unselected_error;
            this.Form.btnLevelFilter.Visible = false;
            this.Form.btnLevelFilter.LevelText = string.Empty;

            this.Form.tsFilter.SelectedTab = this.Form.tiAnyFilter;

            this.mefFilter = TvMefFilter.AnyFilter;
        }

        #endregion
    }
}
