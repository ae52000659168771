/*
 * Loads the current CAD import nomenclature into the control's inputs, fills a list of
 * nomenclatures from part rows already stored for the current company, locks part of the tree for
 * a report, stores the last entered inputs in configuration and translates the visible texts.
 * UpdateUserControl reads _currentCadImportNomenclature without a null check, so that field must
 * be set before it is called. UpdatePartInfos changes the nomenclature objects it is given in
 * place and returns nothing. SaveInput reads _lastCadImportNomenclature.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using ElnoRa.Data.Alridex.Production;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Import;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Part;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.Cad {
    public partial class CadNomenclatureControl : SpUserControl, ICustomTradItem {

        /// <summary>
        /// The contract box is written only when Param.Contract is set; otherwise it keeps whatever
        /// text it already had, while project, drawing, assembly and part are always overwritten.
        /// </summary>
        public void UpdateUserControl() {
            if (Param.Contract) {
                acdtbContract.Text = _currentCadImportNomenclature.Contract;
            }
            acdtbProject.Text = _currentCadImportNomenclature.Project;
            acdtbDrawing.Text = _currentCadImportNomenclature.Drawing;
            acdtbAssembly.Text = _currentCadImportNomenclature.Assembly;
            acdtbPart.Text = _currentCadImportNomenclature.Part;
            acdtbProject.Reset();
            acdtbDrawing.Reset();
            acdtbAssembly.Reset();
            acdtbPart.Reset();
            // A missing profile, material, treatment or painting passes a null name to its
            // selection method rather than skipping the call.
            var profile = _currentCadImportNomenclature.Profile;
            UpdateProfileSelection(profile?.Name);
            var material = _currentCadImportNomenclature.Material;
            UpdateMaterialSelection(material?.Name);
            var treatment = _currentCadImportNomenclature.Treatment;
            UpdateTreatmentSelection(treatment?.Name);
            var painting = _currentCadImportNomenclature.Painting;
            UpdatePaintingSelection(painting?.Name);
            UpdatePartTypeSelection(_currentCadImportNomenclature.PartType);
            // Both the calculated length and width boxes take the nomenclature's single Unit.
            tbmCalculatedLength.SP_Unite = _currentCadImportNomenclature.Unit;
            tbmCalculatedWidth.SP_Unite = _currentCadImportNomenclature.Unit;
            // Control states are refreshed before the error provider is cleared with null, and the
            // repaint comes last.
            UpdateControlsState(true);
            UpdateErrorProvider(null);
            Refresh();
        }

        /// <summary>
        /// A null or empty list does nothing. The first loop gathers (project, part) pairs, leaving
        /// out null entries and entries with an empty project or part, so that one batch call can
        /// fetch all the part rows.
        /// </summary>
        public void UpdatePartInfos(List<CadImportNomenclature> partNomenclatures) {
            if (partNomenclatures != null && partNomenclatures.Count > 0) {
                var tabFilterArraysForPartInfo = new List<TabGenericStringString>();
                foreach (var p2 in partNomenclatures) {
                    if (p2 != null && !string.IsNullOrEmpty(p2.Project) && !string.IsNullOrEmpty(p2.Part)) {
                        tabFilterArraysForPartInfo.Add(new TabGenericStringString(p2.Project, p2.Part));
                    }
                }
                var t = Part_Factory.GetPartInfoFromNames(CurrentCompany.ID, tabFilterArraysForPartInfo);
                foreach (var current in partNomenclatures) {
                    var partNomenc = current;
                    // Each nomenclature's project is looked up by name, and entries whose id is
                    // zero or negative are skipped.
                    var projectId = Project_Factory.GetProjectId(CurrentCompany.ID, partNomenc.Project);
                    if (projectId <= 0) {
                        continue;
                    }
                    // The row is matched on part name only, and the first row whose PCE_NAM equals
                    // the nomenclature's Part is used; no row means the entry is left unchanged.
                    var part_Row = t.Where((Part_Row x) => x.PCE_NAM?.ToString() == partNomenc.Part).FirstOrDefault();
                    if (part_Row != null) {
                        // The profile is filled only when _showProfile is set; the other fields have no
                        // such switch.
                        if (_showProfile && part_Row.PRF_ID.ToInt32() > 0) {
                            // Profiles are found with FindById, while the other lookups use
                            // FindPrimaryKey. An id of zero or less leaves the existing value in
                            // place.
                            var profile_Row = _profiles.FindById(part_Row.PRF_ID.ToInt32());
                            if (profile_Row != null) {
                                var profile = profile_Row.ToCam3D() as Profile;
                                // If ToCam3D does not give a Profile, the nomenclature's Profile
                                // is set to null, which clears any earlier value instead of
                                // keeping it; the same holds for material, treatment and painting
                                // below.
                                partNomenc.Profile = ((profile != null) ? profile.GetView() : null);
                            }
                        }
                        if (part_Row.MAT_ID.ToInt32() > 0) {
                            var material_Row = _materials.FindPrimaryKey(part_Row.MAT_ID.ToInt32());
                            if (material_Row != null) {
                                var material = material_Row.ToCam3D() as Material;
                                partNomenc.Material = ((material != null) ? material.GetView() : null);
                            }
                        }
                        if (part_Row.TRT_ID.ToInt32() > 0) {
                            var treatment_Row = _treatments.FindPrimaryKey(part_Row.TRT_ID.ToInt32());
                            if (treatment_Row != null) {
                                var treatment = treatment_Row.ToCam3D() as Treatment;
                                partNomenc.Treatment = ((treatment != null) ? treatment.GetView() : null);
                            }
                        }
                        if (part_Row.PNT_ID.ToInt32() > 0) {
                            var painting_Row = _paintings.FindPrimaryKey(part_Row.PNT_ID.ToInt32());
                            if (painting_Row != null) {
                                var painting = painting_Row.ToCam3D() as Painting;
                                partNomenc.Painting = ((painting != null) ? painting.GetView() : null);
                            }
                        }
                        if (part_Row.PCE_TYP_ID.ToInt32() > 0) {
                            var part_Type_Row = _partTypes.FindPrimaryKey(part_Row.PCE_TYP_ID.ToInt32());
                            if (part_Type_Row != null) {
                                // The part type is stored as its name string, the form
                                // UpdatePartTypeSelection receives in UpdateUserControl.
                                partNomenc.PartType = part_Type_Row.PCE_TYP_NAM.ToString();
                            }
                        }
                        // Text fields are copied only when the stored value is non-empty, so an
                        // empty database value never erases text the nomenclature already has.
                        if (!string.IsNullOrEmpty(part_Row.PCE_DES?.ToString())) {
                            current.Description = part_Row.PCE_DES?.ToString();
                        }
                        if (!string.IsNullOrEmpty(part_Row.PCE_CMT1?.ToString())) {
                            current.Comment1 = part_Row.PCE_CMT1?.ToString();
                        }
                        if (!string.IsNullOrEmpty(part_Row.PCE_CMT2?.ToString())) {
                            current.Comment2 = part_Row.PCE_CMT2?.ToString();
                        }
                        if (!string.IsNullOrEmpty(part_Row.PCE_CMT3?.ToString())) {
                            current.Comment3 = part_Row.PCE_CMT3?.ToString();
                        }
                        if (!string.IsNullOrEmpty(part_Row.PCE_APP?.ToString())) {
                            // The stored PCE_APP value is placed in Comment4.
                            current.Comment4 = part_Row.PCE_APP?.ToString();
                        }
                    }
                }
            }
        }

        public void LockReport() {
            // BeginUpdate and EndUpdate wrap all visibility changes so the tree is redrawn once at
            // the end rather than after each node.
            advTree.BeginUpdate();
            node1.Visible = false;
            node2.Visible = false;
            node3.Visible = false;
            node7.Visible = false;
            node8.Visible = false;
            node9.Visible = false;
            node10.Visible = false;
            node11.Visible = false;
            node12.Visible = false;
            node13.Visible = false;
            node14.Visible = false;
            // Besides hiding the listed nodes, the project and part boxes and the copy-import
            // button are disabled; drawing, assembly and contract stay editable here.
            acdtbProject.Enabled = false;
            acdtbPart.Enabled = false;
            btnCpyNomenclatureImport.Enabled = false;
            advTree.EndUpdate();
        }

        /// <summary>
        /// Only contract, project, drawing and assembly are kept; part is not saved. Nothing is
        /// written when _lastCadImportNomenclature is null.
        /// </summary>
        public void SaveInput() {
            if (_lastCadImportNomenclature != null) {
                // The four values are serialized with GetConfiguration and stored as one string
                // under _lastInputAttribute.
                string lastInputSavingSerialized = new LastInputSaving {
                    LastContractInput = _lastCadImportNomenclature.Contract,
                    LastProjectInput = _lastCadImportNomenclature.Project,
                    LastDrawingInput = _lastCadImportNomenclature.Drawing,
                    LastAssemblyInput = _lastCadImportNomenclature.Assembly
                }.GetConfiguration();
                SpConfiguration.SetAttribute(_lastInputAttribute, lastInputSavingSerialized, true);
            }
        }

        /// <summary>
        /// This always returns false. DoTrad below translates the tree nodes and both buttons
        /// itself.
        /// </summary>
        bool ICustomTradItem.TradSubItems => false;

        void ICustomTradItem.DoTrad() {
            foreach (DevComponents.AdvTree.Node item in advTree.Nodes) {
                // Only the top-level nodes of advTree are translated; child nodes keep their text.
                item.Text = Traduction.TradWord(item.Text);
            }
            // Each text is translated from its current value, so a second call to DoTrad passes
            // text that is already translated back through TradWord.
            btnCpyNomenclatureImport.Text = Traduction.TradWord(btnCpyNomenclatureImport.Text);
            btnCpyNomencFile.Text = Traduction.TradWord(btnCpyNomencFile.Text);
        }
    }
}
