/*
 * Loads a part's stored data from the update context's tables into the cam3D model and into this
 * manager's graphics fields. Each method first checks that the needed objects exist and that the
 * base row has a PCE_ID of zero or more. It then selects matching rows by company ID or by PCE_ID,
 * converts each row with ToSpRow and ToCam3D or ToEntity, and attaches the result to the first
 * part, the company data or a local field. SetPartDeformations must load deformations before their
 * items, because items are placed by PDEF_ORD into the deformations already on the part.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Graphics.Model;
using NormeLin.Base;
using NormeLin.Plm.FoldingParameters;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartDeformation;
using NormeLin.Plm.PartDeformationItem;
using NormeLin.Plm.PartGraphics;
using NormeLin.Plm.PartPbGeometry;
using Jalvavel.Graphics;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Cam3D {

    public sealed partial class Cam3DPartRowManager : Cam3DRowManager {

        #region Private Methods
        /// <summary>
        /// Adds folding parameters to the model's company data only when the project has a first
        /// part with a part profile item whose profile type is Point; in every other case it
        /// returns without changes.
        /// </summary>
        private void SetFoldingParameters() {
            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = null;
            FoldingParameter foldingParameter;
            if (this.cam3D != null && this.PartBaseRow != null) {
                if (this.cam3D.ProjectStructure.Parts != null && this.cam3D.ProjectStructure.Parts.Count > 0) {
                    part = this.cam3D.ProjectStructure.Parts.GetFirst();
                    if (part.GetPartProfileItem() != null) {
                        if (part.GetProfileItem().ProfileType == ValvoNia.Cad.Cam3D.ProfileType.Point) {
                            // A null or DBNull PCE_ID, or one below zero, skips loading entirely.
                            if (!CompareFunctions.NullOrDbNull(this.PartBaseRow.PCE_ID) && this.PartBaseRow.PCE_ID.ToInt32(0) > -1) {

                                if (this.Context.ContainTable(Cam3DUpdateContextSource.FoldingParameters)) {
                                    DataTable foldingParametersTable = this.Context.GetTable(Cam3DUpdateContextSource.FoldingParameters);
                                    // Rows are filtered by the current company rather than by the
                                    // part, so every folding parameter of that company is added;
                                    // with company ID 5 the filter expression is "COM_ID=5"-style
                                    // text built from the column constant.
                                    DataRow[] rows = foldingParametersTable.Select(FOLDINGPARAMETERS_Row_Base.COL_COM_ID + '=' + ValvoNia.Base.CurrentCompany.ID);
                                    if (rows != null) {
                                        DataRow[] array = rows;
                                        foreach (DataRow dataRow in array) {
                                            foldingParameter = dataRow.ToSpRow<FoldingParameters_Row>().ToCam3D() as FoldingParameter;
                                            this.cam3D.CompanyData.FoldingParameters.Add(foldingParameter);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads deformations and then their items onto the first part of the project structure,
        /// both matched by this part's PCE_ID.
        /// </summary>
        private void SetPartDeformations() {
            ValvoNia.Cad.Cam3D.PartData.PartDeformationItem deformationItem;
            PartDeformations partDeformations;
            if (this.cam3D != null) {
                if (this.PartBaseRow != null) {
                    if (this.cam3D.ProjectStructure.Parts != null && this.cam3D.ProjectStructure.Parts.Count > 0) {
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part = this.cam3D.ProjectStructure.Parts.GetFirst();
                        if (!CompareFunctions.NullOrDbNull(this.PartBaseRow.PCE_ID) && this.PartBaseRow.PCE_ID.ToInt32(0) > -1) {
                            if (this.Context.ContainTable(Cam3DUpdateContextSource.PartDeformations)) {
                                DataTable partDeformationTable = this.Context.GetTable(Cam3DUpdateContextSource.PartDeformations);

                                // The filter is built by concatenating the column name, '=' and
                                // the numeric PCE_ID, for example a PCE_ID of 42 selects rows
                                // where that column equals 42.
                                DataRow[] rows = partDeformationTable.Select(PARTDEFORMATION_Row_Base.COL_PCE_ID + '=' + this.PartBaseRow.PCE_ID.ToInt32(0));
                                if (rows != null) {
                                    foreach (DataRow dataRow in rows) {
                                        ValvoNia.Cad.Cam3D.PartData.PartDeformation partDeformation = dataRow.ToSpRow<PartDeformation_Row>().ToCam3D() as ValvoNia.Cad.Cam3D.PartData.PartDeformation;
                                        // Deformations are appended in the order Select returns
                                        // them, and that order is what the item pass below indexes
                                        // into.
                                        part.AddDeformation(partDeformation);
                                    }
                                }
                            }
                            // This pass runs whether or not the deformation table was present, and
                            // it relies on the deformations added above to exist for each item's
                            // PDEF_ORD.
                            if (this.Context.ContainTable(Cam3DUpdateContextSource.PartDeformationItems)) {
                                DataTable partDeformationItemTable = this.Context.GetTable(Cam3DUpdateContextSource.PartDeformationItems);
                                DataRow[] rows = partDeformationItemTable.Select(PARTDEFORMATIONITEM_Row_Base.COL_PCE_ID + '=' + this.PartBaseRow.PCE_ID.ToInt32(0));
                                if (rows != null) {
                                    foreach (DataRow dataRow in rows) {
                                        PartDeformationItem_Row row = dataRow.ToSpRow<PartDeformationItem_Row>();
                                        deformationItem = row.ToCam3D() as ValvoNia.Cad.Cam3D.PartData.PartDeformationItem;
                                        // The deformation collection is read from the part again
                                        // for every item row, so it always reflects all
                                        // deformations added so far.
                                        partDeformations = part.GetDeformations();
                                        // PDEF_ORD picks which deformation receives the item; its
                                        // item collection is created on the first item that
                                        // targets it, so later items with the same PDEF_ORD join
                                        // the same collection.
                                        if (partDeformations[row.PDEF_ORD.ToInt32(0)].DeformationItems == null) {
                                            partDeformations[row.PDEF_ORD.ToInt32(0)].DeformationItems = new PartDeformationItems();
                                        }
                                        partDeformations[row.PDEF_ORD.ToInt32(0)].DeformationItems.Add(deformationItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies geometry-problem rows for this part onto the first part as errors, keeping them
        /// in sequence by their PBG_ORD.
        /// </summary>
        private void SetErrors() {
            PartError error;
            if (this.cam3D != null) {
                if (this.PartBaseRow != null) {
                    if (this.cam3D.ProjectStructure.Parts != null && this.cam3D.ProjectStructure.Parts.Count > 0) {
                        ValvoNia.Cad.Cam3D.ProjectStructure.Part part = this.cam3D.ProjectStructure.Parts.GetFirst();
                        if (!CompareFunctions.NullOrDbNull(this.PartBaseRow.PCE_ID) && this.PartBaseRow.PCE_ID.ToInt32(0) > -1) {
                            if (this.Context.ContainTable(Cam3DUpdateContextSource.PartPbGeometry)) {
                                DataTable partPbGeometryTable = this.Context.GetTable(Cam3DUpdateContextSource.PartPbGeometry);
                                DataRow[] rows = partPbGeometryTable.Select(PARTPBGEOMETRY_Row_Base.COL_PCE_ID + '=' + this.PartBaseRow.PCE_ID.ToInt32(0));
                                if (rows != null) {
                                    foreach (DataRow dataRow in rows) {
                                        PartPbGeometry_Row row = dataRow.ToSpRow<PartPbGeometry_Row>();
                                        error = row.ToCam3D() as PartError;
                                        // An error is appended only when the part's current error
                                        // count equals the row's PBG_ORD: with no errors, a row
                                        // with PBG_ORD 0 is added, then the count of 1 accepts
                                        // PBG_ORD 1, and so on. A row whose PBG_ORD does not match
                                        // the count at that moment is skipped, and nothing is
                                        // added when GetErrors returns null.
                                        if (part.GetErrors() != null && part.GetErrors().Count == row.PBG_ORD.ToInt32(0)) {
                                            part.AddError(error);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds this part's display data in one of two forms chosen by Display3DUseBReps:
        /// graphics items collected into this.graphics, or B-rep entities collected into
        /// this.entities. Unlike the other methods it does not check cam3D.
        /// </summary>
        private void SetGraphics() {
            Jalvavel.Graphics.GraphicsItem item;
            PartGraphics_Row row;
            GraphicsEntity entity;
            if (this.PartBaseRow != null) {
                if (!CompareFunctions.NullOrDbNull(this.PartBaseRow.PCE_ID) && this.PartBaseRow.PCE_ID.ToInt32(0) > -1) {
                    // PGR_TYPE 120 splits the rows: without B-reps only types below 120 are turned
                    // into graphics items, and with B-reps only types of 120 and above are turned
                    // into entities.
                    if (!ValvoNia.Base.Param.Display3DUseBReps) {
                        List<Jalvavel.Graphics.GraphicsItem> items = new List<Jalvavel.Graphics.GraphicsItem>();
                        if (this.Context.ContainTable(Cam3DUpdateContextSource.PartGraphics)) {
                            DataTable partPGraphicsTable = this.Context.GetTable(Cam3DUpdateContextSource.PartGraphics);
                            DataRow[] rows = partPGraphicsTable.Select(PARTGRAPHICS_Row_Base.COL_PCE_ID + '=' + this.PartBaseRow.PCE_ID.ToInt32(0));
                            if (rows != null) {
                                foreach (DataRow dataRow in rows) {
                                    row = dataRow.ToSpRow<PartGraphics_Row>();
                                    if (row.PGR_TYPE.ToInt32(-1) < 120) {
                                        item = row.ToCam3D();
                                        items.Add(item);
                                    }
                                }
                            }
                        }
                        // this.graphics is replaced only when at least one item was found; with no
                        // matching rows it keeps whatever value it held before.
                        if (items.Count > 0) {
                            Jalvavel.Graphics.PartGraphics part = new Jalvavel.Graphics.PartGraphics();
                            // The PartObject wraps the PartGraphics before any items are added,
                            // and the items are then added to that same PartGraphics instance.
                            this.graphics = new PartObject(part);
                            foreach (Jalvavel.Graphics.GraphicsItem item_ in items) {
                                part.AddItem(item_);
                            }
                        }
                    } else {
                        // In B-rep mode the entity list is always replaced with a new empty list,
                        // even when the table is missing or no rows match.
                        this.entities = new List<GraphicsEntity>();
                        if (this.Context.ContainTable(Cam3DUpdateContextSource.PartGraphics)) {
                            DataTable partPGraphicsTable = this.Context.GetTable(Cam3DUpdateContextSource.PartGraphics);
                            DataRow[] rows = partPGraphicsTable.Select(PARTGRAPHICS_Row_Base.COL_PCE_ID + '=' + this.PartBaseRow.PCE_ID.ToInt32(0));
                            if (rows != null) {
                                foreach (DataRow dataRow in rows) {
                                    row = dataRow.ToSpRow<PartGraphics_Row>();
                                    if (row.PGR_TYPE.ToInt32(-1) >= 120) {
                                        entity = row.ToEntity().Entity;
                                        // Rows whose conversion yields no entity are left out of
                                        // the list.
                                        if (entity != null) {
                                            this.entities.Add(entity);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }

}
