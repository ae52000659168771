/*
 * Drives a workshop packaging screen. A grid of production feedback rows is loaded through the
 * grid's automatic load, and checking part rows gathers them first into a project and then into a
 * package, whose detail rows and weights live in tables held by an SP_Database. Checks pass
 * through the feedback table's ListChanged and BeforeRowChecked events, which add or remove detail
 * quantities and cancel a check that would exceed the weight limit. Tiles move the package on: New
 * creates the package row, Validate saves it, Print sends its label report, and Prepare records a
 * prepared status and reloads the grid. The shared state is mx_Project, mx_PackageView and mx_DB,
 * and SetButtonsState reads it to decide which tile comes next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Printing;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Plm.Feedback.ViewFeedbackPackaging;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.PackageView;
using Jalvavel.Edition;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    internal sealed partial class FormPackagingManager : FormDialogManager<FormPackaging>
    {
        #region Variables
        /// <summary>
        /// Set while a prepare, print or validate task runs. SetButtonPanelState combines it with
        /// the grid's wait animation, so the tile panel stays disabled during either kind of work.
        /// </summary>
        private bool mb_IsBusy;
        /// <summary>
        /// Holds the package and detail tables created in GetDatabasePackageDetail. Every Save goes
        /// through this instance, and its OnSaveError handler stores failures in saveEx.
        /// </summary>
        private SP_Database mx_DB;
        /// <summary>
        /// Feedback rows bound to the grid. The table is replaced on every automatic load, and the
        /// check-state handlers are moved onto whichever instance is current.
        /// </summary>
        private ViewFeedbackPackaging_Table mx_TableFeedback;
        /// <summary>
        /// Row at the grid's current position, kept by event_dgvParts_CurrentRowChanged and read by
        /// AddCurrentFeedBackToPackage.
        /// </summary>
        private ViewFeedbackPackaging_Row mx_FeedbackView;
        /// <summary>
        /// Formats weights for lblWeight. The constructor fixes it to two decimals and the weight
        /// measurement type.
        /// </summary>
        private UnitConverter mx_UnitConverter;
        /// <summary>
        /// Package rows pushed by AddChoicePackage, with the newest at index 0.
        /// </summary>
        private List<Package_Row> _mList_Choice;
        /// <summary>
        /// The package being built. It is null until NewPackage runs and again after
        /// UnsetChoicePackage, and while it is null the weights of checked parts accumulate on
        /// mx_Project instead.
        /// </summary>
        private PackageView_Row mx_PackageView;
        /// <summary>
        /// Package rows saved through mx_DB. NewPackage adds rows here, and UnsetChoicePackage
        /// removes an unsaved one when its last part is unchecked.
        /// </summary>
        private Package_Table mx_Packages;
        /// <summary>
        /// Detail rows whose PKG_DET_QTY counts how many units of a drawing, assembly and piece are
        /// in the package.
        /// </summary>
        private PackageDet_Table mx_PackagesDet;
        /// <summary>
        /// Project of the first checked part. It carries the project's maximum weight and, until a
        /// package exists, the running weight of the checked parts.
        /// </summary>
        private PackageElement mx_Project;
        /// <summary>
        /// Projects that have a package weight limit. GetDatabaseCompany fetches this table once,
        /// and GetCompanyWeightLimit searches it.
        /// </summary>
        private NormeLin.Base.Project.Project_Table _mProjectTable;
        /// <summary>
        /// Last exception reported by mx_DB.OnSaveError. ValidateAsync resets it before saving and
        /// shows it afterwards.
        /// </summary>
        private Exception saveEx;
        #endregion

        #region Ctor
        /// <summary>
        /// The constructor only prepares controls and helpers. Columns and the package database are
        /// created in Load, and grid data is loaded only in OnShown.
        /// </summary>
        internal FormPackagingManager(Context context) : base(context)
        {
            this.Form.pnlBarButtons.Visible = true;
            this.Form.BackColor = ValvoNia.UI.Variables.ColorTable.Form.BackColor;

            this.Form.btnNewPackage.Shortcuts.Add(eShortcut.CtrlN);
            this.Form.btnPrint.Shortcuts.Add(eShortcut.CtrlP);
            this.Form.btnValidate.Shortcuts.Add(eShortcut.CtrlS);
            this.Form.btnPrepare.Shortcuts.Add(eShortcut.CtrlR);

            this.Form.btnNewPackage.CheckBehavior = eMetroTileCheckBehavior.RightButtonClick;
            this.Form.btnPrint.CheckBehavior = eMetroTileCheckBehavior.RightButtonClick;
            this.Form.btnValidate.CheckBehavior = eMetroTileCheckBehavior.RightButtonClick;
            this.Form.btnPrepare.CheckBehavior = eMetroTileCheckBehavior.RightButtonClick;

            this.Form.BtnMessage.Visible = ValvoNia.Base.Variables.IsMessagerieEnabled;

            // Every weight shown in lblWeight passes through this converter, rounded to two
            // decimals as a weight.
            this.mx_UnitConverter = new UnitConverter();

            this.mx_UnitConverter.SP_Nb_Decimale = 2;
            this.mx_UnitConverter.SP_Type = MeasurementType.Poids;

            this._mList_Choice = new List<Package_Row>();

            // These three labels receive runtime values from ShowPackageInfo and
            // ShowWeightWorkshopNomenclature, and they are registered with
            // SetTradControlException.
            this.SetTradControlException(this.Form.lblPackageName);
            this.SetTradControlException(this.Form.lblProjectName);
            this.SetTradControlException(this.Form.lblWeight);
        } 
        #endregion

        #region Event
        /// <summary>
        /// Skipped while the grid is processing, so rows that appear during a reload are not pushed
        /// into mx_FeedbackView.
        /// </summary>
        private void event_dgvParts_CurrentRowChanged(object a, EventArgs c)
        {
            if (this.Form.dgvParts.IsProcessing == false)
            {
                this.SetFeedbackView(this.Form.bsViewFeedbackPackaging.Current as ViewFeedbackPackaging_Row);
            }
        }
        private void event_btnUnSelectAll_Click(object a, EventArgs c)
        {
            this.UnSelectAll();
        }
        private void event_btnSelectAll_Click(object a, EventArgs c)
        {
            this.SelectAll();
        }
        private void event_btnNewPackage_Click(object a, EventArgs c)
        {
            this.NewPackage();
        }
        private void event_btnInvert_Click(object a, EventArgs c)
        {
            this.Invert();
        }
        private void event_btnPrint_Click(object a, EventArgs c)
        {
            this.Print();
        }
        private void event_btnPrepare_Click(object a, EventArgs c)
        {
            this.Prepare();
        }
        private void event_btnValidate_Click(object a, EventArgs c)
        {
            this.Validate();
        }
        private void event_btnClose_Click(object a, EventArgs c)
        {
            // Asks for confirmation when a package exists that is not both saved and prepared, and
            // declining keeps the window open. With no package, or with one that is saved and
            // prepared, the window closes at once.
            if (mx_PackageView != null)
            {
                if (mx_PackageView.IsSaved() == false || mx_PackageView.IsPrepared() == false)
                {
                    var title = TRAD_SAVE_ALERTE;
                    var confirm = new FormConfirm(TRAD_SAVE_MESSAGE, title, true, false, "");
                    confirm.StartPosition = FormStartPosition.CenterParent;
                    confirm.Font = this.form.Font;
                    if (confirm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            this.CloseWindow();
        }
        /// <summary>
        /// Attached to mx_PackageView.PropertyChanged by NewPackage. A quantity change redraws the
        /// weight label, a gross or net weight change refreshes the package and project names, and
        /// changes from senders of any other type are ignored.
        /// </summary>
        private void event_bsView_ViewFeedbackPackaging_CurrentItemChanged(object a, PropertyChangedEventArgs c)
        {
            if (a is Package_Row)
            {
                if (c.PropertyName == Package_Table.PKG_QTY)
                {
                    this.ShowWeightWorkshopNomenclature();
                }
                else if (c.PropertyName == Package_Table.PKG_GRS_WGT ||
                    c.PropertyName == Package_Table.PKG_NET_WGT)
                {
                    this.ShowPackageInfo();
                }
            }
        }
        /// <summary>
        /// Attached to mx_Project.PropertyChanged by AddProject. A change to the weight or the
        /// limit redraws the weight label, and a change of project redraws the names.
        /// </summary>
        private void event_bs_ViewPackageElement_CurrentItemChanged(object a, PropertyChangedEventArgs c)
        {
            if (a is PackageElement)
            {
                if (c.PropertyName == nameof(PackageElement.Weight) || c.PropertyName == nameof(PackageElement.MaxWeight))
                {
                    this.ShowWeightWorkshopNomenclature();
                }
                else if (c.PropertyName == nameof(PackageElement.Project))
                {
                    this.ShowPackageInfo();
                }
            }
        }
        private void event_FormShowModuleManager_PreviewKeyDown(object a, KeyEventArgs c)
        {
            // While a bar code is being decoded, Escape ends decoding and the key is swallowed;
            // other keys in that mode skip ManageKeyDown. Outside decoding every key goes to
            // ManageKeyDown. Handled is then left false, so the key still reaches the focused
            // control.
            if (this.Form.DecodingBarCode)
            {
                if (c.KeyCode == Keys.Escape)
                {
                    c.SuppressKeyPress = true;
                    this.Form.DecodingBarCode = false;
                    c.Handled = true;
                    return;
                }
            }
            else
            {
                this.ManageKeyDown(c.KeyCode);
            }
            c.Handled = false;
        }
        /// <summary>
        /// Runs before a row becomes checked and cancels the check when the part would push the
        /// total over the limit. Once a project with a MaxWeight is chosen, that limit is compared
        /// with the project's running Weight. Otherwise the limit of the part's own company is
        /// looked up, and weight stays 0, so only the part itself counts. Example: limit 500,
        /// running weight 480 and part 30 give 510, so the check is cancelled with an error. With
        /// no limit found, nothing is cancelled.
        /// </summary>
        private void event_ViewFeedback_BeforeRowChecked(object a, CancelEventArgs c)
        {
            //Annulation si poids max dépassé
            double? max;
            double weight = 0;

            // The sender is cast directly. This handler is attached only to
            // mx_TableFeedback.BeforeRowChecked, whose senders are feedback rows.
            ViewFeedbackPackaging_Row row = (ViewFeedbackPackaging_Row)a;
            if (this.mx_Project != null && this.mx_Project.MaxWeight.HasValue)
            {
                max = this.mx_Project.MaxWeight;
                weight = this.mx_Project.Weight;
            }
            else
            {
                max = this.GetCompanyWeightLimit(row.COM_ID.ToInt32());
            }

            if (max != null)
            {
                var add = row.PCE_PDS.ToDouble();

                if (max < weight + add)
                {
                    this.ShowError(TRAD_WEIGHT_EXCEEDED, null);

                    c.Cancel = true;
                }
            }
        }
        private void event_ViewFeedback_EnableChanged(object a, EventArgs c)
        {
            // Enabled drives the italic grey style applied in CellFormatting, so the grid is
            // repainted whenever it changes.
            this.Form.dgvParts.Refresh();
        }
        private void event_List_ViewFeedback_ListChanged(object a, ListChangedEventArgs c)
        {
            // Structural changes such as reset, add, delete or move are ignored. Only an item
            // change to the CheckState property reaches the package logic.
            switch (c.ListChangedType)
            {
                case ListChangedType.Reset:
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                case ListChangedType.ItemMoved:
                    break;
                case ListChangedType.ItemChanged:
                    if (c.PropertyDescriptor.Name == nameof(ViewFeedbackPackaging_Row.CheckState))
                    {
                        // NewIndex is used directly as an index into mx_TableFeedback, which
                        // relies on the grid list and this table sharing the same row order.
                        var view = this.mx_TableFeedback[c.NewIndex];

                        if (view != null)
                        {
                            // Only part rows change the package. Checking a part makes its project
                            // current if none is set and then adds one unit. Unchecking removes
                            // one unit, and once nothing is selected the project is dropped and an
                            // unsaved package is deleted. In both cases the tiles are recomputed.
                            if (view.IsPart())
                            {
                                if (view.IsChecked())
                                {
                                    var comId = view.COM_ID.ToInt32();
                                    var comName = view.COM_NAM.ToStringValue((string)null);

                                    // AddProject does nothing when a project is already set, so
                                    // the first part checked decides the project.
                                    this.AddProject(comId, comName);
                                    this.AddFeedBackToPackage(view);
                                }
                                else
                                {
                                    this.RemoveFeedBackFromPackage(view);

                                    if (this.mx_TableFeedback.NoSelection())
                                    {
                                        this.UnsetChoicePackage(true);
                                    }
                                }
                                this.SetButtonsState();
                            }
                        }
                    }
                    break;
            }
        }
        private void event_btnPrepare_Data_Clicked(object a, EventArgs c)
        {
            // Gives focus back to the grid, because ManageKeyDown toggles rows with Space only
            // while the grid is the active control.
            this.Form.dgvParts.Select();
            this.Form.dgvParts.Focus();
        }
        private void event_dgvParts_CellFormatting(object a, NormeLinGridViewCellFormattingEventArgs c)
        {
            // Enabled rows are drawn in regular black and disabled rows in italic grey. Each call
            // builds a new Font from the cell style's font.
            if (this.Form.dgvParts.Rows[c.RowIndex].DataBoundItem is ViewFeedbackPackaging_Row packaging)
            {
                if (packaging.Enabled)
                {
                    var style = c.CellStyle;
                    style.Font = new Font(style.Font, FontStyle.Regular);
                    style.ForeColor = Color.Black;
                }
                else
                {
                    var style = c.CellStyle;
                    style.Font = new Font(style.Font, FontStyle.Italic);
                    style.ForeColor = Color.Gray;
                }

                // On regrouped rows the drawing number and revision cells show empty text. Only
                // the displayed value changes; the bound row keeps its data.
                if (packaging.Regrouped)
                {
                    var dataProperty = this.Form.dgvParts.Columns[c.ColumnIndex].DataPropertyName;
                    if (dataProperty == ViewFeedbackPackaging_Working_Nomemclature.PAR_DWG_NUM_Col.ColumnName ||
                        dataProperty == ViewFeedbackPackaging_Working_Nomemclature.PAR_DWG_REV_Col.ColumnName)
                    {
                        c.Value = string.Empty;
                    }
                }
            }
        }
        private void event_PackagingList_Click(object a, EventArgs c)
        {
            this.ToggleCheckState();
        }
        private void event_dgvParts_BeginLoadDataAuto(object a, BeginLoadDataAutoEventArgs c)
        {
            // Detaches the handlers from the old feedback table before LoadingDataAuto replaces
            // it. This stops the old instance from changing the package and keeps the reattach in
            // LoadDataAutoCompleted from adding a second subscription.
            this.ShowBusyState();

            if (this.mx_TableFeedback != null)
            {
                this.mx_TableFeedback.ListChanged -= this.event_List_ViewFeedback_ListChanged;
                this.mx_TableFeedback.EnableChanged -= this.event_ViewFeedback_EnableChanged;
                this.mx_TableFeedback.BeforeRowChecked -= this.event_ViewFeedback_BeforeRowChecked;
            }
        }
        private void event_dgvParts_LoadingDataAuto(object a, LoadingDataAutoEventArgs c)
        {
            // Fetches a fresh feedback table for the context's company, workstation and employee,
            // grouped as the local GroupByProject setting says. The project limits are loaded only
            // on the first call, and the grid's filter is applied before the table is handed back
            // as the data source.
            this.GetDatabaseFeedback();
            this.GetDatabaseCompany();

            //添加过滤条件
            if (this.mx_TableFeedback != null)
            {
                this.mx_TableFeedback.Filter = c.Filter.Value;
            }

            c.DataSource = this.mx_TableFeedback;
        }
        private void event_dgvParts_LoadDataAutoCompleted(object a, LoadDataAutoCompletedEventArgs c)
        {
            // Restores the cursor and tiles and shows any load error. The handlers are then wired
            // to the new table, and ResetCurrentItem makes the binding source announce its current
            // row again.
            this.ShowNeutralState();

            if (c.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(c.Error);
            }

            if (this.mx_TableFeedback != null)
            {
                this.mx_TableFeedback.ListChanged += this.event_List_ViewFeedback_ListChanged;
                this.mx_TableFeedback.EnableChanged += this.event_ViewFeedback_EnableChanged;
                this.mx_TableFeedback.BeforeRowChecked += this.event_ViewFeedback_BeforeRowChecked;
            }

            this.Form.bsViewFeedbackPackaging.ResetCurrentItem();
        }

        private void event_dbPackage_OnSaveError(object a, NormeLinBaseSaveErrorEventArgs c)
        {
            // Only ValidateAsync reads this value. Saves started by UnsetChoicePackage leave it
            // for the next validation to clear.
            this.saveEx = c.Exception;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Drops the current project and package. The package's number, project and weights are
        /// reset and its handler detached. When deletePackage is true and the package was never
        /// saved, the row is removed and the database saved on a worker task; otherwise the resets
        /// are accepted on the row. Because the method is async void, callers continue before that
        /// save ends, and on the delete path mx_PackageView is set to null only after the save
        /// finishes.
        /// </summary>
        private async void UnsetChoicePackage(bool deletePackage = false)
        {
            if (this.mx_Project != null)
            {
                this.mx_Project.Clear();
                this.mx_Project.PropertyChanged -= this.event_bs_ViewPackageElement_CurrentItemChanged;
                this.mx_Project = null;
            }

            if (this.mx_PackageView != null)
            {
                this.mx_PackageView.PKG_NUM = DBNull.Value;
                this.mx_PackageView.COM_ID = DBNull.Value;
                this.mx_PackageView.COM_NAM = DBNull.Value;
                this.mx_PackageView.PKG_NET_WGT = 0;
                this.mx_PackageView.PKG_GRS_WGT = 0;

                this.mx_PackageView.PropertyChanged -= this.event_bsView_ViewFeedbackPackaging_CurrentItemChanged;


                if (deletePackage && this.mx_PackageView.IsSaved() == false)
                {
                    this.mx_Packages.Remove(this.mx_PackageView);

                    await this.SaveDatabaseAsync();
                }
                else
                {
                    this.mx_PackageView.AcceptChanges();
                }
                this.mx_PackageView = null;
            }
        }
        private void AddChoicePackage()
        {
            // Creates the list on demand and inserts the current package at the front.
            if (this._mList_Choice == null)
            {
                this._mList_Choice = new List<Package_Row>();
            }
            this._mList_Choice.Insert(0, this.mx_PackageView);
        }
        /// <summary>
        /// Builds a new package for the current project from every checked part. The next number
        /// comes from Package_Factory, and a null result or a value of 0 or below becomes 1.
        /// </summary>
        private void NewPackage()
        {
            var nextNum = Package_Factory.GetPackageNextNum(this.mx_Project.Project.ID);
            var num = nextNum.GetValueOrDefault();
            if (num <= 0)
            {
                num = 1;
            }

            if (this.mx_PackageView != null)
            {
                // The previous package's handler is detached first, so edits to that row no longer
                // refresh the labels.
                this.mx_PackageView.PropertyChanged -= this.event_bsView_ViewFeedbackPackaging_CurrentItemChanged;
            }
            this.mx_PackageView = null;

            //Valeur par défaut et Création du package
            this.mx_PackageView = new PackageView_Row(
                this.mx_Packages.GetTable());

            this.mx_PackageView.PropertyChanged += this.event_bsView_ViewFeedbackPackaging_CurrentItemChanged;

            this.mx_PackageView.COM_ID = this.mx_Project.Project.ID;
            // PKG_NUM holds -1 while the row is added and receives the real number only after
            // NewRow. ShowPackageInfo shows the empty value for any number that is not above 0.
            this.mx_PackageView.PKG_NUM = -1;

            this.mx_PackageView.PKG_GRS_WGT = 0;
            this.mx_PackageView.PKG_NET_WGT = 0;

            this.mx_PackageView.PKG_CMP = 1;

            this.mx_Packages.NewRow(this.mx_PackageView);

            this.mx_PackageView.PKG_NUM = num.ToString();

            // Detail rows are added with refreshPackageView set to false, and the weight is
            // applied once at the end. Example: checked parts of 10, 20 and 5 lead to a single
            // UpdateWeight(35, 35) instead of three increments, and both arguments carry the same
            // total.
            var projectTotalWeight = 0D;

            foreach (var item in this.mx_TableFeedback)
            {
                if (item.IsPart())
                {
                    if (item.IsChecked())
                    {
                        projectTotalWeight += item.PCE_PDS.ToDouble();

                        //Sauvegarde des détails du package
                        this.AddFeedBackToPackage(item, false);
                    }
                }
            }

            this.mx_PackageView.UpdateWeight(projectTotalWeight, projectTotalWeight);

            this.SetButtonsState();
        }
        private void Invert()
        {
            // Toggles every row in the table, whichever project it belongs to.
            if (this.mx_TableFeedback != null)
            {
                using (var enumerator = this.mx_TableFeedback.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        enumerator.Current.ToggleCheckState();
                    }
                }
            }
        }
        private void SelectAll()
        {
            if (this.mx_TableFeedback != null)
            {
                // Uses the project of the first checked row, or else of the grid's current row. It
                // passes -1 when neither exists, and SelectAllOfProject receives that id.
                int comId = -1;
                var row = this.mx_TableFeedback.FirstOrDefault(r => r.IsChecked());
                if (row != null)
                {
                    comId = row.GetComId();

                }
                else if (this.Form.dgvParts.CurrentRow != null && this.Form.dgvParts.CurrentRow.DataBoundItem != null)
                {
                    row = (ViewFeedbackPackaging_Row)this.Form.dgvParts.CurrentRow.DataBoundItem;
                    comId = row.GetComId();

                }
                this.mx_TableFeedback.SelectAllOfProject(comId);
            }
        }

        private void UnSelectAll()
        {
            if (this.mx_TableFeedback != null)
            {
                this.mx_TableFeedback.UnselectAll();
            }
        }

        private bool IsBusy()
        {
            // The grid's wait animation doubles as the flag for a load in progress.
            return this.Form.dgvParts.EnableWaitAnim;
        }
        private void GetDatabaseFeedback()
        {
            // Replaces mx_TableFeedback. The old instance's handlers were already detached in
            // event_dgvParts_BeginLoadDataAuto.
            this.mx_TableFeedback = ViewFeedbackPackaging_Factory.GetFeedbackPackaging(((IContext)this.Context).CpyId, Context.WsId, this.Context.EmpId, null, ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.GroupByProject);
        }

        private void GetDatabaseCompany()
        {
            // Loaded only once; later loads reuse the same project table.
            if (this._mProjectTable == null)
            {
                this._mProjectTable = NormeLin.Base.Project.Project_Factory.GetProjectsWithPackageWeightLimit(((IContext)this.Context).CpyId);
            }
        }
        private void SetButtonPanelState()
        {
            // The tile panel stays disabled while the grid is loading or while a tile task has set
            // mb_IsBusy.
            this.Form.metroTilePanelButtons.Enabled = !this.IsBusy() && !this.mb_IsBusy;
        }
        private void SetFeedbackView(ViewFeedbackPackaging_Row view)
        {
            if (this.mx_FeedbackView != view)
            {
                this.mx_FeedbackView = view;
            }
        }
        private void AddProject(int projectId, string projectName)
        {
            // Creates the project element only when none exists. Its limit comes from
            // GetCompanyWeightLimit, so it is null for projects missing from the limit table, and
            // the weight check then falls back to a lookup for each part.
            if (this.mx_Project == null)
            {
                this.mx_Project = new PackageElement();
                this.mx_Project.PropertyChanged += this.event_bs_ViewPackageElement_CurrentItemChanged;
                this.mx_Project.Project = new Element(projectName, projectId);
                this.mx_Project.MaxWeight = this.GetCompanyWeightLimit(projectId);
            }
        }
        private void AddCurrentFeedBackToPackage()
        {
            this.AddFeedBackToPackage(this.mx_FeedbackView, true);
        }
        /// <summary>
        /// Adds one unit of a part. With a package, the part's detail row gets its quantity raised
        /// by one or is created with quantity 1, and the package weight grows by the part weight
        /// when refreshPackageView is true. Without a package, the weight is added to
        /// mx_Project.Weight instead. With a null row, or with neither package nor project, nothing
        /// changes.
        /// </summary>
        private void AddFeedBackToPackage(ViewFeedbackPackaging_Row view, bool refreshPackageView = true)
        {
            if (view != null)
            {
                //Id nomenclature
                var dwgId = view.DWG_ID.ToInt32();
                var assId = view.ASS_ID.ToInt32();
                var pceId = view.PCE_ID.ToInt32();
                var guid = view.FBK_GUID.ToString();

                //Qte
                var qty = 1;

                //Poids unitaire
                var unitaryWeight = qty * view.PCE_PDS.ToDouble();

                if (this.mx_PackageView != null)
                {
                    PackageDet_Row newPkgDetail = null;

                    // A drawing or assembly id of 0 or below is looked up from the piece id. Any
                    // id found is kept on the row as AssignedDwgId or AssignedAssId.
                    if (dwgId <= 0 || assId <= 0)
                    {
                        this.mx_TableFeedback.FindIds(pceId, ref dwgId, ref assId);
                    }
                    if (dwgId > 0)
                    {
                        view.AssignedDwgId = dwgId;
                    }
                    if (assId > 0)
                    {
                        view.AssignedAssId = assId;
                    }

                    var filter = ViewFeedbackPackaging_Factory.GetPartFilter(dwgId, assId, pceId, true);
                    // An existing detail row is searched for only when the detail table has rows
                    // and the part filter is not blank. The filter is narrowed to this package's
                    // PKG_ID and this feedback GUID, and a miss or an empty table leads to a new
                    // row.
                    if (this.mx_PackagesDet.Count > 0 && string.IsNullOrWhiteSpace(filter) == false)
                    {
                        filter += $" AND {PackageDet_Table.Description.Fields.PKG_ID}={((Package_Row)this.mx_PackageView).PKG_ID} AND {PackageDet_Table.Description.Fields.PKG_DET_GUID}={guid}";

                        newPkgDetail = this.mx_PackagesDet.FindRow(filter);
                    }

                    if (newPkgDetail == null)
                    {
                        newPkgDetail = new PackageDet_Row(
                            this.mx_PackagesDet.GetTable());

                        {
                            newPkgDetail.PKG_ID = ((Package_Row)this.mx_PackageView).PKG_ID;
                            newPkgDetail.DWG_ID = dwgId;
                            newPkgDetail.ASS_ID = assId;
                            newPkgDetail.PCE_ID = pceId;
                            newPkgDetail.PKG_DET_GUID = view.FBK_GUID;
                            newPkgDetail.PKG_DET_QTY = qty;
                            this.mx_PackagesDet.NewRow(newPkgDetail);
                        }
                    }
                    else
                    {
                        // An existing detail row is incremented, for example from quantity 2 to 3.
                        newPkgDetail.PKG_DET_QTY = newPkgDetail.PKG_DET_QTY.ToInt32() + qty;
                    }
                    if (refreshPackageView)
                    {
                        this.mx_PackageView.UpdateWeight(unitaryWeight, unitaryWeight);
                    }
                }
                else if (this.mx_Project != null)
                {
                    this.mx_Project.Weight += unitaryWeight;
                }
            }
        }
        /// <summary>
        /// Takes one unit of a part back out, using a negative weight. The detail row is found by
        /// the part filter alone, without the package id or GUID. The weight is reduced only when
        /// such a row is found, and a quantity that falls to 0 or below removes the row. Example:
        /// quantity 1 minus 1 gives 0, so the detail row is removed and the package weight drops by
        /// the part weight.
        /// </summary>
        private void RemoveFeedBackFromPackage(ViewFeedbackPackaging_Row view)
        {
            if (view != null)
            {
                //Nomenclature concernée
                var dwgId = view.GetDwgId();
                var assId = view.GetAssId();

                var viewPceId = view.PCE_ID.ToInt32();

                var qty = 1;

                // Negated so that the same += and UpdateWeight calls subtract the part's weight.
                var unitaryWeight = qty * view.PCE_PDS.ToDouble() * -1;

                if (this.mx_PackageView != null)
                {
                    PackageDet_Row pkgDet = null;
                    var filter = ViewFeedbackPackaging_Factory.GetPartFilter(dwgId, assId, viewPceId, true);
                    if (string.IsNullOrWhiteSpace(filter) == false)
                    {
                        pkgDet = this.mx_PackagesDet.FindRow(filter);
                    }

                    if (pkgDet != null)
                    {
                        pkgDet.PKG_DET_QTY = pkgDet.PKG_DET_QTY.ToInt32() - qty;
                        if (pkgDet.PKG_DET_QTY.ToInt32() <= 0)
                        {
                            this.mx_PackagesDet.Remove(pkgDet);
                        }

                        this.mx_PackageView.UpdateWeight(unitaryWeight, unitaryWeight);
                    }
                }
                else if (this.mx_Project != null)
                {
                    this.mx_Project.Weight += unitaryWeight;
                }
            }
        }
        /// <summary>
        /// Asks for confirmation and starts PrepareAsync without waiting for it. With no package it
        /// does nothing.
        /// </summary>
        private void Prepare()
        {
            if (this.mx_PackageView != null)
            {
                var title = TRAD_PREPARE_TITLE;
                var confirm = new FormConfirm(TRAD_PREPARE_MESSAGE, title, true, false, "");
                confirm.StartPosition = FormStartPosition.CenterParent;
                confirm.Font = this.form.Font;
                if (confirm.ShowDialog() == DialogResult.OK)
                {
                    this.PrepareAsync();
                }
            }
        }
        /// <summary>
        /// Marks the package prepared and saves it on a worker task. The list is cleared before the
        /// status insert command is queued in dbcExecAfterLastTable for that Save. The finally
        /// block clears it again, so a later Save from Validate or a deletion does not run the
        /// command again. Errors are caught on the worker and shown once control is back on the UI
        /// thread.
        /// </summary>
        private async void PrepareAsync()
        {
            Exception prepareEx = null;

            this.mb_IsBusy = true;
            this.ShowBusyState();

            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    var packageId = -1;
                    if (this.mx_PackageView != null)
                    {
                        packageId = this.mx_PackageView.PKG_ID.ToInt32();
                        this.mx_PackageView.PKG_STA = (Int32)PackageStatus.Prepared;
                    }

                    // A package id of 0 or below writes nothing, although PKG_STA has already been
                    // changed on the row.
                    if (packageId > 0)
                    {
                        var innsertPackageStasus = PackageStatus_Factory.GetCommandInsertByPkgIds(
                            new List<Int32>() { packageId },
                            PackageStatus.Prepared,
                            CurrentUser.ID,
                            this.Context.EmpId);

                        this.mx_DB.dbcExecAfterLastTable.Clear();
                        this.mx_DB.dbcExecAfterLastTable.Add(innsertPackageStasus);
                        this.mx_DB.Save();
                    }
                }
                catch (Exception e)
                {
                    prepareEx = e;
                }
                finally
                {
                    this.mx_DB.dbcExecAfterLastTable.Clear();
                }
            });

            this.mb_IsBusy = false;

            this.ShowNeutralState();

            if (prepareEx != null)
            {
                this.ShowError(prepareEx);
            }

            // The grid is reloaded only when the package is both prepared and saved. In every case
            // the package is released without deletion before the tiles are recomputed.
            var reload = false;
            if (this.mx_PackageView != null)
            {
                if (mx_PackageView.IsPrepared())
                {
                    if (mx_PackageView.IsSaved())
                    {
                        reload = true;
                    }
                }
            }
            this.UnsetChoicePackage();

            this.SetButtonsState();

            if (reload)
            {
                this.LoadData();
            }
        }
        /// <summary>
        /// Asks for confirmation and starts PrintAsync without waiting for it. With no package it
        /// does nothing.
        /// </summary>
        private void Print()
        {
            if (this.mx_PackageView != null)
            {
                var title = TRAD_PRINT_TITLE;
                var confirm = new FormConfirm(TRAD_PRINT_MESSAGE, title, true, false, "");
                confirm.StartPosition = FormStartPosition.CenterParent;
                confirm.Font = this.form.Font;
                if (confirm.ShowDialog() == DialogResult.OK)
                {
                    this.PrintAsync();
                }
            }
        }
        /// <summary>
        /// Prints the package label report on a worker task. The report id comes from the
        /// workstation's WS_REP_ID_PKG. The report receives PKG_ID as an integer parameter,
        /// together with the package module, the current user and the configured language. It goes
        /// to the packaging label printer when Printers returns one, and otherwise printerSettings
        /// stays null. A missing report throws TRAD_REPORT_NOT_FOUND, which is caught and shown,
        /// while a missing workstation row or a package id of 0 or below ends without any message.
        /// </summary>
        private async void PrintAsync()
        {
            Exception printingEx = null;

            this.mb_IsBusy = true;
            this.ShowBusyState();

            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    var pkgId = -1;

                    if (this.mx_PackageView != null)
                    {
                        pkgId = ((Package_Row)this.mx_PackageView).PKG_ID.ToInt32();
                    }

                    if (pkgId > 0)
                    {
                        var row = NormeLin.Plm.Ws.Ws_Factory.GetById(this.Context.WsId).GetFirst();
                        if (row != null)
                        {
                            var report = Jalvavel.Edition.ReportCRFull_Factory.GetById(
                                row.WS_REP_ID_PKG.ToInt32()).GetFirst();

                            if (report != null)
                            {
                                var reportContext = new ReportContext();
                                reportContext.AddParam(
                                    Package_Table.PKG_ID,
                                    Package_Table.PKG_ID,
                                    ReportParamType.Integer).Value = pkgId;

                                PrinterSettings printerSettings = null;

                                var printer = Printers.GetPrinter(
                                    ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.PackagingLabelPrinter, true);
                                if (printer != null)
                                {
                                    printerSettings = printer.PrinterSettings;
                                }

                                reportContext.ReportModule = ReportModule.Package;
                                reportContext.UserId = ValvoNia.Base.CurrentUser.ID;

                                CrystalReportManager.PrintDocument(report, reportContext, (Langue)ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Language, printerSettings);
                                return;
                            }
                            throw new Exception(TRAD_REPORT_NOT_FOUND);
                        }
                    }
                }
                catch (Exception e)
                {
                    printingEx = e;
                }
            });
            this.mb_IsBusy = false;

            this.ShowNeutralState();
            if (printingEx != null)
            {
                this.ShowError(printingEx);
            }
        }
        /// <summary>
        /// Runs SaveDatabase on a worker task. The returned task is awaited by ValidateAsync and
        /// UnsetChoicePackage.
        /// </summary>
        private System.Threading.Tasks.Task SaveDatabaseAsync()
        {
            return System.Threading.Tasks.Task.Factory.StartNew(this.SaveDatabase);
        }
        private void SaveDatabase()
        {
            this.mx_DB.Save();
        }
        /// <summary>
        /// Creates a new SP_Database holding the package and detail tables fetched with id -1. The
        /// save-error handler is first detached from any previous instance so it is not left
        /// subscribed to it.
        /// </summary>
        private void GetDatabasePackageDetail()
        {
            if (this.mx_DB != null)
            {
                this.mx_DB.OnSaveError -= this.event_dbPackage_OnSaveError;
                this.mx_DB = null;
            }

            this.mx_DB = new SP_Database();

            this.mx_Packages = NormeLin.Plm.Ship.Package.Package_Factory.GetById(-1);
            this.mx_PackagesDet = PackageDet_Factory.GetById(-1);
            this.mx_DB.Add(this.mx_Packages);
            this.mx_DB.Add(this.mx_PackagesDet);
            // Links the detail PKG_ID to the package PKG_ID inside this database.
            this.mx_DB.AddDependency(this.mx_PackagesDet, new string[] { Package_Table.PKG_ID }, this.mx_Packages, new string[] { Package_Table.PKG_ID }, "FK Package detail on package");
            this.mx_DB.OnSaveError += this.event_dbPackage_OnSaveError;
        }
        /// <summary>
        /// Asks for confirmation and starts ValidateAsync without waiting for it. With no package
        /// it does nothing.
        /// </summary>
        private void Validate()
        {
            if (this.mx_PackageView != null)
            {
                var title = TRAD_VALIDATE_TITLE;
                var confirm = new FormConfirm(TRAD_VALIDATE_MESSAGE, title, true, false, "");
                confirm.StartPosition = FormStartPosition.CenterParent;
                confirm.Font = this.form.Font;
                if (confirm.ShowDialog() == DialogResult.OK)
                {
                    this.ValidateAsync();
                }
            }
        }
        /// <summary>
        /// Saves the whole database on a worker task. saveEx is cleared first, so only an error
        /// from this save is shown. ShowNeutralState then recomputes the tiles, which enables Print
        /// and Prepare once the package counts as saved.
        /// </summary>
        private async void ValidateAsync()
        {
            this.saveEx = null;
            this.mb_IsBusy = true;
            this.ShowBusyState();

            await this.SaveDatabaseAsync();

            this.mb_IsBusy = false;

            this.ShowNeutralState();

            if (this.saveEx != null)
            {
                this.ShowError(this.saveEx);
            }
        }
        private void BuildColumns()
        {
            // Columns are defined here by hand and bound to bsViewFeedbackPackaging. Every text
            // and measure column is read-only, and the check box column is the one the user edits.
            this.Form.dgvParts.AllowUserToChangeEditGrid = false;
            this.Form.dgvParts.AutoGenerateColumns = false;
            this.Form.dgvParts.AllowUserToAddRows = false;
            this.Form.dgvParts.EnableButtonNewInBar = false;
            this.Form.dgvParts.EnableButtonSupprInBar = false;
            this.Form.dgvParts.CanEditGrid = true;
            this.Form.dgvParts.EditGrid = true;
            this.Form.dgvParts.DataSource = this.Form.bsViewFeedbackPackaging;
            this.Form.dgvParts.AllowUserToOrderColumns = false;
            this.Form.dgvParts.MultiSelect = true;
            this.Form.dgvParts.SetSelectionMode(DataGridViewSelectionMode.FullRowSelect);
            this.Form.dgvParts.RowHeadersWidth = 30;
            this.Form.dgvParts.ColumnHeadersHeight = 26;

            // Three-state check box bound to CheckState, with each state drawn by its own image
            // from ilCheckBoxImages.
            var linkCol = new DataGridViewCheckBoxXColumn();

            linkCol.ThreeState = true;
            linkCol.CheckValueIndeterminate = CheckState.Indeterminate;
            linkCol.CheckBoxImageIndeterminate = this.Form.ilCheckBoxImages.Images["Checkbox_Filled_24x24"];
            linkCol.Checked = false;
            linkCol.CheckState = CheckState.Unchecked;

            linkCol.CheckValueChecked = CheckState.Checked;
            linkCol.CheckBoxImageChecked = this.Form.ilCheckBoxImages.Images["Checkbox_Checked_24x24"];

            linkCol.CheckValueUnchecked = CheckState.Unchecked;
            linkCol.CheckBoxImageUnChecked = this.Form.ilCheckBoxImages.Images["Checkbox_Unchecked_24x24"];

            linkCol.Width = 36;

            linkCol.HeaderText = "";

            linkCol.DataPropertyName = nameof(ViewFeedbackPackaging_Row.CheckState);
            linkCol.Name = nameof(ViewFeedbackPackaging_Row.CheckState);
            linkCol.ReadOnly = false;
            // The check box column and the image column are frozen, so they stay visible while the
            // grid scrolls sideways.
            linkCol.Frozen = true;
            linkCol.Resizable = DataGridViewTriState.False;

            this.Form.dgvParts.Columns.Add(linkCol);

            this.Form.dgvParts.RowTemplateHeight = 36;

            var col75 = ElnoRa.SP_DataGridViewColumn.AddImageColumn(ViewFeedbackPackaging_Working_Nomemclature.PAC_IMG_70x60_PATH_CALC_Col.ColumnName, SP_ImageColumnType.Pack75, true, false, true);
            col75.Frozen = true;
            this.Form.dgvParts.Columns.Add(col75);

            var colPAR_DWG_NUM = new DataGridViewTextBoxColumn();
            colPAR_DWG_NUM.HeaderText = Traduction.TradWord(TRAD_PAR_DWG_NUM);
            colPAR_DWG_NUM.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.PAR_DWG_NUM_Col.ColumnName;
            colPAR_DWG_NUM.Name = ViewFeedbackPackaging_Working_Nomemclature.PAR_DWG_NUM_Col.ColumnName;
            colPAR_DWG_NUM.ReadOnly = true;
            colPAR_DWG_NUM.Width = 150;
            this.Form.dgvParts.Columns.Add(colPAR_DWG_NUM);

            var colASS_TYPE = new DataGridViewTextBoxColumn();
            colASS_TYPE.HeaderText = Traduction.TradWord(TRAD_ASS_TYPE);
            colASS_TYPE.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.ASS_TYPE_Col.ColumnName;
            colASS_TYPE.Name = ViewFeedbackPackaging_Working_Nomemclature.ASS_TYPE_Col.ColumnName;
            colASS_TYPE.ReadOnly = true;
            colASS_TYPE.Width = 120;
            this.Form.dgvParts.Columns.Add(colASS_TYPE);

            var colA = new DataGridViewTextBoxColumn();
            colA.HeaderText = Traduction.TradWord(TRAD_FLO_NUM);
            colA.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.FLO_NUM_Col.ColumnName;
            colA.Name = ViewFeedbackPackaging_Working_Nomemclature.FLO_NUM_Col.ColumnName;
            colA.Width = 120;
            colA.ReadOnly = true;
            this.Form.dgvParts.Columns.Add(colA);

            var colMAT_COD = new DataGridViewTextBoxColumn();
            colMAT_COD.HeaderText = Traduction.TradWord(TRAD_MAT_COD);
            colMAT_COD.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.MAT_COD_Col.ColumnName;
            colMAT_COD.Name = ViewFeedbackPackaging_Working_Nomemclature.MAT_COD_Col.ColumnName;
            colMAT_COD.ReadOnly = true;
            colMAT_COD.Width = 120;
            this.Form.dgvParts.Columns.Add(colMAT_COD);

            var colPAR_DWG_REV_NUM = new DataGridViewTextBoxColumn();
            colPAR_DWG_REV_NUM.HeaderText = Traduction.TradWord(TRAD_PAR_DWG_REV_NUM);
            colPAR_DWG_REV_NUM.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.PAR_DWG_REV_Col.ColumnName;
            colPAR_DWG_REV_NUM.Name = ViewFeedbackPackaging_Working_Nomemclature.PAR_DWG_REV_Col.ColumnName;
            colPAR_DWG_REV_NUM.ReadOnly = true;
            colPAR_DWG_REV_NUM.Width = 100;
            this.Form.dgvParts.Columns.Add(colPAR_DWG_REV_NUM);

            var colTSK_NAM = new DataGridViewTextBoxColumn();
            colTSK_NAM.HeaderText = Traduction.TradWord(TRAD_TSK_NAM);
            colTSK_NAM.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.TSK_NAM_Col.ColumnName;
            colTSK_NAM.Name = ViewFeedbackPackaging_Working_Nomemclature.TSK_NAM_Col.ColumnName;
            colTSK_NAM.ReadOnly = true;
            colTSK_NAM.Width = 100;
            this.Form.dgvParts.Columns.Add(colTSK_NAM);

            var colROU_ID_NUM = new DataGridViewTextBoxColumn();
            colROU_ID_NUM.HeaderText = Traduction.TradWord(TRAD_ROU_NUM);
            colROU_ID_NUM.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.ROU_NUM_Col.ColumnName;
            colROU_ID_NUM.Name = ViewFeedbackPackaging_Working_Nomemclature.ROU_NUM_Col.ColumnName;
            colROU_ID_NUM.ReadOnly = true;
            colROU_ID_NUM.Width = 100;
            this.Form.dgvParts.Columns.Add(colROU_ID_NUM);

            var colCOM_NAM = new DataGridViewTextBoxColumn();
            colCOM_NAM.HeaderText = Traduction.TradWord(TRAD_COM_NAM);
            colCOM_NAM.DataPropertyName = nameof(ViewFeedbackPackaging_Row.COM_NAM);
            colCOM_NAM.Name = nameof(ViewFeedbackPackaging_Row.COM_NAM);
            colCOM_NAM.ReadOnly = true;
            colCOM_NAM.Width = 110;
            this.Form.dgvParts.Columns.Add(colCOM_NAM);

            ElnoRa.SPTextBoxMesureColumn PAR_DBX_LGT = new ElnoRa.SPTextBoxMesureColumn();
            PAR_DBX_LGT.HeaderText = Traduction.TradWord(TRAD_PAR_DBX_LGT);
            PAR_DBX_LGT.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.PAR_DBX_LGT_Col.ColumnName;
            PAR_DBX_LGT.Name = ViewFeedbackPackaging_Working_Nomemclature.PAR_DBX_LGT_Col.ColumnName;
            PAR_DBX_LGT.Width = 120;
            PAR_DBX_LGT.ReadOnly = true;
            PAR_DBX_LGT.DataPropertyUniteName = ViewFeedbackPackaging_Working_Nomemclature.LIBUNITE_MM_Col.ColumnName;
            PAR_DBX_LGT.AffichageUnite = true;
            PAR_DBX_LGT.Type = MeasurementType.Distance;
            this.Form.dgvParts.Columns.Add(PAR_DBX_LGT);


            ElnoRa.SPTextBoxMesureColumn col76 = new ElnoRa.SPTextBoxMesureColumn();
            col76.HeaderText = Traduction.TradWord(TRAD_PAR_DBX_WID);
            col76.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.PAR_DBX_WID_Col.ColumnName;
            col76.Name = ViewFeedbackPackaging_Working_Nomemclature.PAR_DBX_WID_Col.ColumnName;
            col76.Width = 120;
            col76.ReadOnly = true;
            col76.DataPropertyUniteName = ViewFeedbackPackaging_Working_Nomemclature.LIBUNITE_MM_Col.ColumnName;
            col76.AffichageUnite = true;
            col76.Type = MeasurementType.Distance;
            this.Form.dgvParts.Columns.Add(col76);

            ElnoRa.SPTextBoxMesureColumn colO_PDS = new ElnoRa.SPTextBoxMesureColumn();
            colO_PDS.HeaderText = Traduction.TradWord(TRAD_O_PDS);
            colO_PDS.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.PCE_PDS_Col.ColumnName;
            colO_PDS.Name = ViewFeedbackPackaging_Working_Nomemclature.PCE_PDS_Col.ColumnName;
            colO_PDS.Width = 100;
            colO_PDS.ReadOnly = true;
            colO_PDS.DataPropertyUniteName = ViewFeedbackPackaging_Working_Nomemclature.LIBUNITE_MM_Col.ColumnName;
            colO_PDS.AffichageUnite = true;
            colO_PDS.Type = MeasurementType.Poids;
            this.Form.dgvParts.Columns.Add(colO_PDS);

            var grLoc = new DataGridViewTextBoxColumn();
            grLoc.HeaderText = Traduction.TradWord(TRAD_GR_LOC);
            grLoc.DataPropertyName = ViewFeedbackPackaging_Working_Nomemclature.GR_LOC_Col.ColumnName;
            grLoc.Name = ViewFeedbackPackaging_Working_Nomemclature.GR_LOC_Col.ColumnName;
            grLoc.ReadOnly = true;
            grLoc.Width = 160;
            this.Form.dgvParts.Columns.Add(grLoc);

            // Sorting is turned off on every column, so clicking a header never reorders the rows.
            foreach (DataGridViewColumn c in this.Form.dgvParts.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            // Only these eight columns are offered in the header menu for hiding. The check box,
            // image, drawing number, revision, task and width columns are not listed.
            this.Form.dgvParts.SetColumnContextMenu_HideColumn(
                colASS_TYPE,
                colA,
                colMAT_COD,
                colROU_ID_NUM,
                colCOM_NAM,
                PAR_DBX_LGT,
                colO_PDS,
                grLoc);

            this.Form.dgvParts.ShowColumnContextMenu = true;
        }

        private void CloseWindow()
        {
            // Closes with DialogResult.None and without the confirmation that the close button
            // shows.
            this.Close(DialogResult.None);
        }
        private void SetButtonsState()
        {
            // Enables tiles according to the package stage, checked in this order. A saved and
            // prepared package allows only New, a saved one allows Print and Prepare, and an
            // unsaved one allows Validate once its weight is not null. Without a package, a chosen
            // project allows New, and otherwise every tile is off. The combined check must come
            // first, because a prepared package also counts as saved.
            if (this.mx_PackageView != null)
            {
                if (this.mx_PackageView.IsSaved() && this.mx_PackageView.IsPrepared())
                {
                    this.Form.btnNewPackage.Enabled = true;
                    this.Form.btnPrint.Enabled = false;
                    this.Form.btnValidate.Enabled = false;
                    this.Form.btnPrepare.Enabled = false;
                    return;
                }

                if (this.mx_PackageView.IsSaved())
                {
                    this.Form.btnNewPackage.Enabled = false;
                    this.Form.btnPrint.Enabled = true;
                    this.Form.btnValidate.Enabled = false;
                    this.Form.btnPrepare.Enabled = true;
                    return;
                }

                this.Form.btnNewPackage.Enabled = false;
                this.Form.btnPrint.Enabled = false;
                this.Form.btnValidate.Enabled = !this.mx_PackageView.IsWeightNull();
                this.Form.btnPrepare.Enabled = false;
                return;
            }

            if (this.mx_Project != null)
            {
                this.Form.btnNewPackage.Enabled = true;
                this.Form.btnPrint.Enabled = false;
                this.Form.btnValidate.Enabled = false;
                this.Form.btnPrepare.Enabled = false;
                return;
            }

            this.Form.btnNewPackage.Enabled = false;
            this.Form.btnPrint.Enabled = false;
            this.Form.btnValidate.Enabled = false;
            this.Form.btnPrepare.Enabled = false;
        }
        private void ShowNeutralState()
        {
            // Restores the cursors and recomputes both the panel and the tiles. DoEvents lets
            // these changes paint before the caller continues.
            this.Form.Cursor = Cursors.Default;
            this.Form.dgvParts.Cursor = Cursors.Default;
            this.SetButtonPanelState();
            this.SetButtonsState();
            Application.DoEvents();
        }
        private void ShowBusyState()
        {
            // Shows the wait cursor and disables the panel through SetButtonPanelState. DoEvents
            // paints this before the long-running work starts.
            this.Form.Cursor = Cursors.WaitCursor;
            this.Form.dgvParts.Cursor = Cursors.WaitCursor;
            this.SetButtonPanelState();
            Application.DoEvents();
        }
        private void LoadData()
        {
            // The feedback table is replaced through the grid's automatic load handlers above.
            this.Form.dgvParts.LoadDataAuto();
        }
        private void ShowPackageInfo()
        {
            // The package number is shown only when it is above 0, so -1 or an empty number falls
            // back to the empty value. The project name comes from the package row, else from
            // mx_Project, else the empty value.
            var packageName = TRAD_EMPTY_VALUE;
            var projectName = TRAD_EMPTY_VALUE;

            if (this.mx_PackageView != null)
            {
                if (this.mx_PackageView.PKG_NUM.ToInt32() > 0)
                {
                    packageName = this.mx_PackageView.PKG_NUM.ToStringValue(packageName);
                }
                projectName = this.mx_PackageView.COM_NAM.ToStringValue(projectName);
            }
            else if (this.mx_Project != null)
            {
                if (this.mx_Project.Project != null)
                {
                    projectName = this.mx_Project.Project.Name;
                }
            }

            this.Form.lblPackageName.Text = packageName;
            this.Form.lblProjectName.Text = projectName;
        }
        private void ShowWeightWorkshopNomenclature()
        {
            // Shows the package net weight, or the project's running weight before a package
            // exists, followed by the unit. A maximum suffix is added when the project limit is
            // above 0. Example: weight 120 and limit 500 fill the format with the converted 120,
            // the unit label and TRAD_WEIGHT_MAX plus the converted 500 plus TRAD_WEIGHT_MAX_END.
            // With no limit the third argument is null, which String.Format renders as empty.
            var packageWeight = 0D;
            var dMax = 0D;
            string sMax = null;

            if (this.mx_PackageView != null)
            {
                if (this.mx_PackageView.IsWeightNull() == false)
                {
                    packageWeight = this.mx_PackageView.PKG_NET_WGT.ToDouble();
                }
            }
            else if (this.mx_Project != null)
            {
                packageWeight = this.mx_Project.Weight;
            }

            if (this.mx_Project != null && this.mx_Project.MaxWeight.HasValue)
            {
                dMax = this.mx_Project.MaxWeight.Value;
            }

            if (dMax > 0)
            {
                sMax = TRAD_WEIGHT_MAX + this.mx_UnitConverter.SetVal(dMax) + TRAD_WEIGHT_MAX_END;
            }

            this.Form.lblWeight.Text = String.Format(TRAD_WEIGHT_FORMAT, this.mx_UnitConverter.SetVal(packageWeight), this.mx_UnitConverter.sLibUnit(), sMax);
        }
        private void ToggleCheckState()
        {
            // Toggles the current grid row, called both from the list click and from Space in
            // ManageKeyDown.
            if (this.Form.dgvParts.CurrentRow != null)
            {
                if (this.Form.dgvParts.CurrentRow.DataBoundItem != null)
                {
                    var view = (ViewFeedbackPackaging_Row)this.Form.dgvParts.CurrentRow.DataBoundItem;
                    view.ToggleCheckState();
                }
            }
        }

        private void ShowError(Exception ex)
        {
            // Only the direct inner exception supplies the sub-message; deeper inner exceptions
            // are not shown.
            var message = ex.Message;
            var inner = ex.InnerException;
            var sub = inner == null ? null : inner.Message;

            this.ShowError(message, sub);
        }
        private void ShowError(string message, string subMessage = null)
        {
            var title = TRAD_ERROR_TITLE;

            // Modal error dialog centred on its parent and shown in the form's font.
            var mbox = new FormConfirm(message, title, true, true, subMessage);
            mbox.StartPosition = FormStartPosition.CenterParent;
            mbox.Font = this.form.Font;
            mbox.ShowDialog();
        }
        /// <summary>
        /// Returns null when the limit table is not loaded or does not contain the id. Otherwise it
        /// returns COM_PKG_MAX_WGT converted to a double.
        /// </summary>
        private double? GetCompanyWeightLimit(int CompanyId)
        {
            if (this._mProjectTable != null)
            {
                var project = this._mProjectTable.FindPrimaryKey(CompanyId);
                if (project != null)
                {
                    return project.COM_PKG_MAX_WGT.ToDouble();
                }
            }
            return null;
        }
        /// <summary>
        /// Nothing else registered the screen's handlers (its form, in no part, did): the tiles, the selection buttons,
        /// the close (cancel) button, the message button and the grid's current row, formatting and automatic loading.
        /// </summary>
        protected override void HandleEvents()
        {
            // The base handlers are registered first, and each subscription below has a matching
            // removal in UnhandleEvents.
            base.HandleEvents();
            this.Form.btnNewPackage.Click += this.event_btnNewPackage_Click;
            this.Form.btnPrint.Click += this.event_btnPrint_Click;
            this.Form.btnValidate.Click += this.event_btnValidate_Click;
            this.Form.btnPrepare.Click += this.event_btnPrepare_Click;
            this.Form.btnSelectAll.Click += this.event_btnSelectAll_Click;
            this.Form.btnUnSelect.Click += this.event_btnUnSelectAll_Click;
            this.Form.btnInvert.Click += this.event_btnInvert_Click;
            this.Form.BtnCancel.Click += this.event_btnClose_Click;
            this.Form.BtnMessage.Click += this.BtnMessageClick;
            this.Form.dgvParts.CurrentRowChanged += this.event_dgvParts_CurrentRowChanged;
            this.Form.dgvParts.CellFormatting += this.event_dgvParts_CellFormatting;
            this.Form.dgvParts.BeginLoadDataAuto += this.event_dgvParts_BeginLoadDataAuto;
            this.Form.dgvParts.LoadingDataAuto += this.event_dgvParts_LoadingDataAuto;
            this.Form.dgvParts.LoadDataAutoCompleted += this.event_dgvParts_LoadDataAutoCompleted;
        }
        protected override void UnhandleEvents()
        {
            // Removes the same fourteen subscriptions that HandleEvents added, so that each one is
            // balanced.
            base.UnhandleEvents();
            this.Form.btnNewPackage.Click -= this.event_btnNewPackage_Click;
            this.Form.btnPrint.Click -= this.event_btnPrint_Click;
            this.Form.btnValidate.Click -= this.event_btnValidate_Click;
            this.Form.btnPrepare.Click -= this.event_btnPrepare_Click;
            this.Form.btnSelectAll.Click -= this.event_btnSelectAll_Click;
            this.Form.btnUnSelect.Click -= this.event_btnUnSelectAll_Click;
            this.Form.btnInvert.Click -= this.event_btnInvert_Click;
            this.Form.BtnCancel.Click -= this.event_btnClose_Click;
            this.Form.BtnMessage.Click -= this.BtnMessageClick;
            this.Form.dgvParts.CurrentRowChanged -= this.event_dgvParts_CurrentRowChanged;
            this.Form.dgvParts.CellFormatting -= this.event_dgvParts_CellFormatting;
            this.Form.dgvParts.BeginLoadDataAuto -= this.event_dgvParts_BeginLoadDataAuto;
            this.Form.dgvParts.LoadingDataAuto -= this.event_dgvParts_LoadingDataAuto;
            this.Form.dgvParts.LoadDataAutoCompleted -= this.event_dgvParts_LoadDataAutoCompleted;
        }
        /// <summary>
        /// Builds the columns and the package database before the first state refresh. Because no
        /// project or package exists yet, the labels start with the empty value, and grid data
        /// waits for OnShown.
        /// </summary>
        public override void Load()
        {
            base.Load();

            this.BuildColumns();
            this.GetDatabasePackageDetail();
            this.SetButtonsState();
            this.ShowPackageInfo();
            this.ShowWeightWorkshopNomenclature();
        }
        protected override void OnShown()
        {
            base.OnShown();
            // The first data load starts only once the form is visible.
            this.LoadData();
        }
        public override void ManageKeyDown(Keys keyCode)
        {
            // Escape closes at once through CloseWindow. Space toggles the current row only while
            // the grid has focus.
            if (keyCode == Keys.Escape)
            {
                this.CloseWindow();
                return;
            }
            if (keyCode == Keys.Space)
            {
                if (this.Form.ActiveControl == this.Form.dgvParts)
                {
                    this.ToggleCheckState();
                }
            }
        }
        protected override void Trad()
        {
            base.Trad();

            this.Form.btnUnSelect.Tooltip = ValvoNia.Base.Traduction.TradWord(TRAD_UNSELECT);
            this.Form.btnSelectAll.Tooltip = ValvoNia.Base.Traduction.TradWord(TRAD_SELECT);
            this.Form.btnInvert.Tooltip = ValvoNia.Base.Traduction.TradWord(TRAD_INVERT);
            //Button
            {
                // Each tile's title is translated first, and its tooltip is then set by
                // translating that translated title.
                this.Form.btnNewPackage.TitleText = ValvoNia.Base.Traduction.TradWord(this.Form.btnNewPackage.TitleText);
                ((BaseItem)this.Form.btnNewPackage).Tooltip = ValvoNia.Base.Traduction.TradWord(this.Form.btnNewPackage.TitleText);

                this.Form.btnPrint.TitleText = ValvoNia.Base.Traduction.TradWord(this.Form.btnPrint.TitleText);
                ((BaseItem)this.Form.btnPrint).Tooltip = ValvoNia.Base.Traduction.TradWord(this.Form.btnPrint.TitleText);

                this.Form.btnValidate.TitleText = ValvoNia.Base.Traduction.TradWord(this.Form.btnValidate.TitleText);
                ((BaseItem)this.Form.btnValidate).Tooltip = ValvoNia.Base.Traduction.TradWord(this.Form.btnValidate.TitleText);

                this.Form.btnPrepare.TitleText = ValvoNia.Base.Traduction.TradWord(this.Form.btnPrepare.TitleText);
                ((BaseItem)this.Form.btnPrepare).Tooltip = ValvoNia.Base.Traduction.TradWord(this.Form.btnPrepare.TitleText);
            }
        }
        public override void Dispose()
        {
            // Detaches the save-error handler from the instance that GetDatabasePackageDetail
            // created in Load, before the base disposal runs.
            this.mx_DB.OnSaveError -= this.event_dbPackage_OnSaveError;
            base.Dispose();
        }
        #endregion
    }
}
