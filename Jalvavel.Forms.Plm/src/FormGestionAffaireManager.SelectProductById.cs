/*
 * Handles row changes in the contract, project, drawing, assembly, part and product grids of the
 * job management form. Each row handler reads an id and a name from the current grid row and
 * passes them on, with -1 and an empty name meaning "nothing selected". The contract and project
 * handlers update the cached element and current row, reselect by name, reset every lower level
 * with -1 and clear the lower binding sources, then raise OnContractChanged or OnProjectChanged.
 * The cascade runs in a fixed order: a contract change resets project, drawing, assembly and part,
 * and a project change resets drawing, assembly and part. SelectProductById selects a product by
 * id and falls back to the first product.
 */
#pragma warning disable 0219
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Enums;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
#pragma warning restore 0219

namespace Jalvavel.Forms.Plm {
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext,
        IAssemblyActionContext {
        #region Private Methods

        /// <summary>
        /// Scans the product grid for the row whose bound PartView_Row has PCE_ID equal to pceId.
        /// For example, with pceId 42 the first row with PCE_ID 42 becomes current and the product
        /// handler runs once. If no row matches, the first row is selected instead.
        /// </summary>
        private void SelectProductById(Int32 pceId) {
            for (Int32 i = 0; i < base.Form.dgvProduct.Rows.Count; i++) {
                // Rows not bound to a PartView_Row are skipped and can never match.
                PartView_Row ProductViewRowSelected = base.Form.dgvProduct.Rows[i].DataBoundItem as PartView_Row;
                if (ProductViewRowSelected != null &&
                    ConversionFunctions.StringToInt(ProductViewRowSelected.PCE_ID.ToString()) == pceId) {
                    // Setting CurrentCell moves CurrentRow, so the next line passes the row that
                    // was just selected.
                    base.Form.dgvProduct.CurrentCell = base.Form.dgvProduct.Rows[i].Cells["PCE_ID"];
                    this.OnProductRowChanged(base.Form.dgvProduct.CurrentRow);
                    // Returning here keeps the fallback below from overriding a match.
                    return;
                }
            }

            // With an empty grid nothing is selected and OnProductRowChanged is not called.
            if (0 < base.Form.dgvProduct.Rows.Count) {
                base.Form.dgvProduct.CurrentCell = base.Form.dgvProduct.Rows[0].Cells["PCE_ID"]; //1er produit
                this.OnProductRowChanged(base.Form.dgvProduct.CurrentRow);
            }
        }

        /// <summary>
        /// A null row reports -1 and an empty name. A row whose PCE_ID cell is null reports nothing
        /// at all. A null or DBNull NAME gives an empty name but still reports the id.
        /// </summary>
        private void OnContractRowChanged(DataGridViewRow atResult) {
            if (atResult == null) {
                this.OnContractElementChangedEvent(-1, "");
            }
            else {
                Object value = atResult.Cells["PCE_ID"].Value;
                if (value != null) {
                    Int32 num = Convert.ToInt32(value.ToString());
                    String id = "";
                    Object value2 = atResult.Cells["NAME"].Value;
                    if (value2 != null && value2 != DBNull.Value) {
                        id = value2.ToString();
                    }

                    this.OnContractElementChangedEvent(num, id);
                }
            }
        }

        /// <summary>
        /// Same pattern as the contract handler, but reads the ASS_ID and ASS_NAM cells.
        /// </summary>
        private void OnProjectRowChanged(DataGridViewRow atResult) {
            if (atResult == null) {
                this.OnProjectElementChangedEvent(-1, "");
            }
            else {
                Object value = atResult.Cells["ASS_ID"].Value;
                if (value != null) {
                    Int32 num = Convert.ToInt32(value.ToString());
                    String id = "";
                    Object value2 = atResult.Cells["ASS_NAM"].Value;
                    if (value2 != null && value2 != DBNull.Value) {
                        id = value2.ToString();
                    }

                    this.OnProjectElementChangedEvent(num, id);
                }
            }
        }

        /// <summary>
        /// Same pattern, reading DRI_ID and DRI_NAM.
        /// </summary>
        private void OnDrawingRowChanged(DataGridViewRow atResult) {
            if (atResult == null) {
                this.OnDrawingElementChangedEvent(-1, "");
            }
            else {
                Object value = atResult.Cells["DRI_ID"].Value;
                if (value != null) {
                    Int32 num = Convert.ToInt32(value.ToString());
                    String id = "";
                    Object value2 = atResult.Cells["DRI_NAM"].Value;
                    if (value2 != null && value2 != DBNull.Value) {
                        id = value2.ToString();
                    }

                    // The bound Drawing_Row is cached before the event is raised, so
                    // currentDrawing already matches the new selection when the handlers below
                    // run. It becomes null if the row is bound to another type.
                    this.currentDrawing = atResult.DataBoundItem as Drawing_Row;
                    this.OnDrawingElementChangedEvent(num, id);
                }
            }
        }

        /// <summary>
        /// A child row reports its parent's ASS_ID and name, plus its own internal guid when it has
        /// one. A top-level row reports its own ASS_ID, the name from its cell and
        /// ProjectGuid.Null. A null row, or one not bound to an AssemblyView_Row, reports -1.
        /// </summary>
        private void OnAssemblyRowChanged(DataGridViewRow atResult) {
            if (atResult != null) {
                AssemblyView_Row AssemblyViewRowSelected = atResult.DataBoundItem as AssemblyView_Row;
                if (AssemblyViewRowSelected != null) {
                    Int32 AssViewId = -1;
                    ProjectGuid guid = ProjectGuid.Null;
                    String AssName = String.Empty;
                    Object assViewItemAsmName = atResult.Cells["ASS_NAM"].Value;
                    // When ASS_NAM is null or DBNull the name stays empty and the guid stays Null,
                    // but the id is still taken below.
                    if (!CompareFunctions.NullOrDbNull(assViewItemAsmName)) {
                        if (AssemblyViewRowSelected.AssemblyViewRowPere != null) {
                            if (AssemblyViewRowSelected.HaveInternalGuid) {
                                guid = ProjectGuid.Parse(AssemblyViewRowSelected.InternalGuid.ToString());
                            }

                            AssName = AssemblyViewRowSelected.AssemblyViewRowPere.ASS_NAM.ToString();
                        }
                        else {
                            guid = ProjectGuid.Null;
                            AssName = assViewItemAsmName.ToString();
                        }
                    }

                    if (AssemblyViewRowSelected.AssemblyViewRowPere == null) {
                        // ToInt32 is given -1 as its fallback, matching the "nothing selected" id.
                        AssViewId = AssemblyViewRowSelected.ASS_ID.ToInt32(-1);
                    }
                    else {
                        AssViewId = AssemblyViewRowSelected.AssemblyViewRowPere.ASS_ID.ToInt32(-1);
                    }

                    this.OnAssemblyElementChangedEvent(AssViewId, guid, AssName);
                }
                else {
                    this.OnAssemblyElementChangedEvent(-1, ProjectGuid.Null, "");
                }
            }
            else {
                this.OnAssemblyElementChangedEvent(-1, ProjectGuid.Null, "");
            }
        }

        private void OnPartRowChanged(DataGridViewRow atResult) {
            if (atResult == null) {
                // The casts of -1 to PartsOfPRS stand for "no plane" throughout this file.
                this.OnPartElementChangedEvent(-1, ProjectGuid.Null, "", -1, (PartsOfPRS)(-1));
            }
            else {
                PartView_Row PartViewRowSelected = atResult.DataBoundItem as PartView_Row;
                Object rowPceIdObj = atResult.Cells["PCE_ID"].Value;
                if (rowPceIdObj != null) {
                    Int32 rowPceId = Convert.ToInt32(rowPceIdObj.ToString());
                    String rowCode = "";
                    Object rowCodeObj = atResult.Cells["DOCUMENT_NUMBER"].Value;
                    if (rowCodeObj != null && rowCodeObj != DBNull.Value) {
                        rowCode = rowCodeObj.ToString();
                    }

                    Int32 rowParentPceCode = -1;
                    PartsOfPRS partsOfPRS = (PartsOfPRS)(-1);
                    // The parent PCE_ID and the PRE_PLANE value are reported only for parts inside
                    // a sub-assembly. A top-level part reports a parent of -1 and the -1 plane.
                    if (PartViewRowSelected != null) {
                        if (PartViewRowSelected.RowIsPartOfSubAssembly) {
                            rowParentPceCode = Convert.ToInt32(PartViewRowSelected.ParentRow.PCE_ID);
                            partsOfPRS
                                = PartViewRowSelected.PRE_PLANE.ToEnumType<PartsOfPRS>((PartsOfPRS)(-1));
                        }
                    }

                    // The guid passed for parts is always ProjectGuid.Null here.
                    this.OnPartElementChangedEvent(rowPceId, ProjectGuid.Null, rowCode, rowParentPceCode,
                        partsOfPRS);
                }
            }
        }

        /// <summary>
        /// Unlike the other row handlers, a null row is ignored here rather than reported as -1.
        /// </summary>
        private void OnProductRowChanged(DataGridViewRow atResult) {
            if (atResult != null) {
                this.OnProductElementChangedEvent();
            }
        }

        private void OnContractElementChangedEvent(Int32 atResult, String bsResult) {
            // Repeating the current id is ignored unless no contract is cached. This keeps
            // re-entrant row events from redoing the cascade.
            if (this.contractElement.ID != atResult || this.currentContract == null) {
                this.contractElement.Set(bsResult, ProjectGuid.Null, atResult);
                if (this.currentLevel != Level.Contract) {
                    // Outside the Contract level the row is loaded through the factory by id.
                    // Cached lower rows are not cleared on this path.
                    this.currentContract = Contract_Factory.GetById(atResult).GetFirst();
                }
                else {
                    if (base.Form.dgvContract.CurrentRow != null &&
                        base.Form.dgvContract.CurrentRow.DataBoundItem != null) {
                        Contract_Row row = base.Form.dgvContract.CurrentRow.DataBoundItem as Contract_Row;
                        if (row != null) {
                            // At the Contract level the grid's bound row is used directly, and the
                            // cached project, drawing, assembly view and part view are dropped
                            // because they belonged to the previous contract.
                            this.currentContract = row;
                            this.currentAssemblyView = null;
                            this.currentDrawing = null;
                            this.currentProject = null;
                            this.currentPartView = null;
                        }
                    }
                }

                // The lower levels are reset only when previewLoaded is set. Otherwise only the contract
                // state changes.
                if (this.previewLoaded) {
                    if (atResult == -1) {
                        // An id of -1 reselects with a null name instead of the empty string.
                        this.SelectByName(Level.Contract, null);
                    }
                    else {
                        this.SelectByName(Level.Contract, bsResult);
                    }

                    // The lower levels are reset before their binding sources are cleared, and
                    // OnContractChanged runs last, after everything is cleared.
                    this.OnProjectElementChangedEvent(-1, "");
                    this.OnDrawingElementChangedEvent(-1, "");
                    this.OnAssemblyElementChangedEvent(-1, ProjectGuid.Null, "");
                    this.OnPartElementChangedEvent(-1, ProjectGuid.Null, "", -1, (PartsOfPRS)(-1));
                    base.Form.bsAssemblyViewTable.DataSource = null;
                    base.Form.bsPartViewTable.DataSource = null;
                    base.Form.bsProductViewTable.DataSource = null;
                    base.Form.bsProjectTable.DataSource = null;
                    base.Form.bsDrawingTable.DataSource = null;
                    this.OnContractChanged();
                }
            }
        }

        private void OnProjectElementChangedEvent(Int32 proId, String proName) {
            // The filter object carries proId so that its dvz member can be used as the
            // FirstOrDefault argument below.
            var projectFilter = new FormGestionAffaireManager.dm {
                id = proId
            };
            // As with contracts, an unchanged id with a cached project is ignored.
            if (this.projectElement.ID != projectFilter.id || this.currentProject == null) {
                this.projectElement.Set(proName, ProjectGuid.Null, projectFilter.id);
                if (this.currentLevel == Level.Project &&
                    base.Form.dgvProject.CurrentRow != null &&
                    base.Form.dgvProject.CurrentRow.DataBoundItem != null) {
                    Project_Row projectRow = base.Form.dgvProject.CurrentRow.DataBoundItem as Project_Row;
                    try {
                        // The grid row is replaced by a lookup in projectTable only when its
                        // COM_ID, read with a fallback of 0, differs from the requested id.
                        if (projectFilter.id != ObjectExtensions.ToInt32(projectRow.COM_ID, 0)) {
                            projectRow = projectTable.FirstOrDefault(projectFilter.dvz);
                        }
                    }
                    catch (Exception exp) {
                        // The exception is rethrown, wrapped, only when CurrentUser.IsUserSelbeRel
                        // is true. Otherwise it is swallowed and projectRow keeps the grid row.
                        if (CurrentUser.IsUserSelbeRel)
                            throw new Exception("FormGestionAffaire dgo2 GetProjectFirst:", exp);
                    }

                    // A null row leaves currentProject and the cached lower rows untouched.
                    if (projectRow != null) {
                        this.currentProject = projectRow;
                        this.currentAssemblyView = null;
                        this.currentDrawing = null;
                        this.currentPartView = null;
                    }
                }
                else {
                    // At any other level, or when the grid has no bound current row, the project
                    // is loaded through the factory by id.
                    this.currentProject = Project_Factory.GetById(projectFilter.id).GetFirst();
                }

                // Unlike the contract handler, the reselection and the cascade below do not depend
                // on previewLoaded.
                if (projectFilter.id == -1) {
                    this.SelectByName(Level.Project, null);
                }
                else {
                    this.SelectByName(Level.Project, proName);
                }


                // The contract-level binding source is kept, since only levels below the project
                // are cleared here.
                this.OnDrawingElementChangedEvent(-1, "");
                this.OnAssemblyElementChangedEvent(-1, ProjectGuid.Null, "");
                this.OnPartElementChangedEvent(-1, ProjectGuid.Null, "", -1, (PartsOfPRS)(-1));
                base.Form.bsAssemblyViewTable.DataSource = null;
                base.Form.bsPartViewTable.DataSource = null;
                base.Form.bsProductViewTable.DataSource = null;
                base.Form.bsDrawingTable.DataSource = null;
                this.OnProjectChanged();
            }
        }

        #endregion Private Methods
    }
}
