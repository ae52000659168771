/*
 * Fills the part editor's profile-related and side panels from the current part row held in
 * partviewRow. Init_Profil loads the profile by PRF_ID into the shared profile field, which the
 * tool grid also receives. It then sets the perimeter panel, the profile search query, the
 * dimension text and any custom geometry. The fabrication-group handlers save the group id in
 * dgvPartTool.ValGrpFabBefore and compare it with the current GRP_ID to flag a forced group.
 * InitSubAssembly, Init_GUID and PercageReference_Show show, hide and fill the sub-assembly, GUID
 * and drilling-indicator controls from partviewRow and Param settings.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data;
using ValvoNia.Base;
using System.ComponentModel;
using ValvoNia.Base.Extensions;
using ElnoRa;
using NormeLin.Base;
using NormeLin.Base.Company;
using NormeLin.Base.Profile;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using NormeLin.Plm.PartView;
using Path = System.Windows.Shapes.Path;
using NormeLin.Plm.GrpFab;
using Jalvavel.Forms.Base;
using Control = System.Windows.Forms.Control;

namespace Jalvavel.Forms.Plm
{
    #region FormPartManager
    public sealed partial class FormPartManager : FormPartViewBaseManager<FormPart>
    {
        /// <summary>
        /// Rebuilds the dimension text box from the shared profile field, so it must run after
        /// profile is set, as Init_Profil does. It writes one "name: value" line per pair from
        /// GetDimListAndValueForProfile, with the key translated; a pair whose key translates to
        /// "Height" with value "200" gives "Height: 200" and a newline.
        /// </summary>
        public void WriteProfilDimInTextBox()
        {
            // Clearing first keeps the appends below from stacking onto text from a previous part;
            // with no profile the box stays empty.
            Form.tbProfilDim.Text = "";
            if (profile != null)
            {
                foreach (KeyValuePair<ProfileDim, string> keyValuePair in profile.GetDimListAndValueForProfile())
                {
                    string dimName = Traduction.TradWord(Traduction.GetTradEnumKeyWord(keyValuePair.Key));
                    Form.tbProfilDim.Text += string.Format(@"{0}: {1}{2}", dimName, keyValuePair.Value, Environment.NewLine);
                }
            }
        }
        #region Methods

        /// <summary>
        /// Loads the current part's profile and refreshes every control that depends on it; the
        /// value stored in profile here is what WriteProfilDimInTextBox and AfterSelectedProfile
        /// later read.
        /// </summary>
        private void Init_Profil()
        {
            Profile_Row profilRow = null;
            // A null, DBNull or non-positive PRF_ID means no profile, so a PRF_ID of 0 leaves
            // profilRow null; otherwise the first row returned for that id is used.
            if (!CompareFunctions.NullOrDbNull(partviewRow.PRF_ID) && Convert.ToInt32(partviewRow.PRF_ID) > 0)
            {
                profilRow = Profile_Factory.GetById(Convert.ToInt32(partviewRow.PRF_ID)).GetFirst();
            }
            else
            {
                profilRow = null;
            }

            // The chained assignment puts the tool grid and this manager on the same profile row.
            Form.dgvPartTool.Profile_Row = profile = profilRow;
            if (profile != null)
            {
                // The perimeter panel shows only for categories U, T, L and M; any other category,
                // or no profile, hides it.
                Form.grpPnlPerimetre.Visible = profile.PRF_CAT.ToString() == "U"
                                               || profile.PRF_CAT.ToString() == "T"
                                               || profile.PRF_CAT.ToString() == "L"
                                               || profile.PRF_CAT.ToString() == "M";
            }
            else
            {
                Form.grpPnlPerimetre.Visible = false;
            }
            // When editing an existing part that has a profile, the profile search list is
            // narrowed to that category; in creation mode or without a profile an empty category
            // is passed.
            if (profile != null && !bEnCreation)
            {
                Form.dbstbProfile.Requete = Profile_Factory.GetProfileQuery( profile.PRF_CAT.ToString());
            }
            else
            {
                Form.dbstbProfile.Requete = Profile_Factory.GetProfileQuery( string.Empty);
            }

            // Profil / Dimensions
            WriteProfilDimInTextBox();
            // The null-conditional makes this false when there is no profile; only a custom
            // profile with stored geometry bytes gets its 3D paths deserialized and handed to the
            // watcher, otherwise the watcher is left untouched.
            if (profile?.GetCategory() == Profile_Category.Custom)
            {
                if (!profile.PRF_GEO.IsNullOrDbNull())
                {
                    List<Path3D> paths3D = PathSerializer.GetPath3DListFromBytes((byte[])profile.PRF_GEO);
                    Form.sP_ProfileCatWatcher1.SetGeometries(paths3D);
                }
            }
        }


        /// <summary>
        /// MaterialEditor_OnEvent_PopulateForRequest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaterialEditor_OnEvent_PopulateForRequest(object sender, System.EventArgs e)
        {
            // Sets which manager form type the search box creates for its request; the four
            // handlers below do the same for treatment, painting, part type and profile.
            Form.dbstbMaterial.UserControlCreationType = typeof(FormMaterialManager);
        }

        /// <summary>
        /// TreatmentEditor_OnEvent_PopulateForRequest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreatmentEditor_OnEvent_PopulateForRequest(object sender, System.EventArgs e)
        {
            Form.dbstbTreatment.UserControlCreationType = typeof(FormTreatmentManager);
        }

        /// <summary>
        /// PaintingEditor_OnEvent_PopulateForRequest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaintingEditor_OnEvent_PopulateForRequest(object sender, System.EventArgs e)
        {
            Form.dbstbPainting.UserControlCreationType = typeof(FormPaintingManager);
        }

        /// <summary>
        /// PartTypeEditor_OnEvent_PopulateForRequest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PartTypeEditor_OnEvent_PopulateForRequest(object sender, System.EventArgs e)
        {
            Form.dbstbType.UserControlCreationType = typeof(FormPartTypeManager);
        }

        /// <summary>
        /// dbstbProfile_OnEvent_PopulateForRequest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dbstbProfile_OnEvent_PopulateForRequest(object sender, System.EventArgs e)
        {
            Form.dbstbProfile.UserControlCreationType = typeof(FormProfileManager);
        }

        /// <summary>
        /// Apres la modification du profil 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterSelectedProfile(object sender, System.EventArgs e)
        {
            // The automatic group assignment runs only when PCE_MAN converts to 0; for any other
            // value the selected profile changes no group.
            if (System.Convert.ToInt32(((Part_Base_Row)partviewRow.GetPartRow()).PCE_MAN) == 0)
            {
                // The group id is saved before SetGrpProfil can change GRP_ID, so the comparison
                // below has a baseline.
                Form.dgvPartTool.ValGrpFabBefore = ((Part_Base_Row)partviewRow.GetPartRow()).GRP_ID;
                // Recomputes the part's group from the automatic group table, the current profile
                // and the weight value in tbmPoids.
                partviewRow.GetPartRow().SetGrpProfil(
                    partviewTable.GetPartTable().DsGrpProfilAuto, profile, Form.tbmPoids.SP_Val, true, false);
                // Both ids are compared by value, with -1 as the fallback for a missing id. A
                // different group marks the group as forced.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Form.dgvPartTool.ValGrpFabBefore, -1) !=
                    ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((Part_Base_Row)partviewRow.GetPartRow()).GRP_ID, -1))
                    partviewRow.GetPartRow().GrpProfilForced = true;
            }
        }

        /// <summary>
        /// AfterSelectedGrpFab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterSelectedGrpFab(object sender, System.EventArgs e)
        {
            // Records the group id as it stands after the user's choice, so a later
            // AfterSelectProfil compares against that pick.
            Form.dgvPartTool.ValGrpFabBefore = ((Part_Base_Row)partviewRow.GetPartRow()).GRP_ID;
        }

        /// <summary>
        /// BeforeSelectedGrpFab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeSelectedGrpFab(object sender, System.EventArgs e)
        {
            // Saves the group id before the selection list opens, as the baseline for the
            // after-selection handlers.
            Form.dgvPartTool.ValGrpFabBefore = ((Part_Base_Row)partviewRow.GetPartRow()).GRP_ID;
            // A part without a profile queries with -1 as the profile id; otherwise the list is
            // filtered by the current company and the part's profile id.
            if (((Part_Base_Row)partviewRow.GetPartRow()).PRF_ID == DBNull.Value)
                Form.dbstbGrpFab.Requete = GrpFab_Factory.sRequeteGrpFabForCompanyAndProfile(CurrentCompany.ID, -1);
            else
                Form.dbstbGrpFab.Requete = GrpFab_Factory.sRequeteGrpFabForCompanyAndProfile(CurrentCompany.ID,
                    Convert.ToInt32(partviewRow.GetPartRow().PRF_ID));
        }

        /// <summary>
        /// AfterSelectProfil
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AfterSelectProfil(object sender, System.EventArgs e)
        {
            // Example: saved 12 and current 15 sets the flag; DBNull on both sides gives -1
            // against -1 and leaves it. The flag is only ever set to true here, never cleared.
            if (!(partviewRow == null) && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(Form.dgvPartTool.ValGrpFabBefore, -1) !=
                ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(partviewRow.GetPartRow().GRP_ID, -1))
                partviewRow.GetPartRow().GrpProfilForced = true;
        }

        /// <summary>
        /// Mettre sur l'écran le controle pour les sous assemblages
        /// </summary>
        private void InitSubAssembly()
        {
            // The sub-assembly tab is shown only when all of these hold: a part row exists,
            // pre-assembly is enabled in Param, the row has a sub-assembly collection, and the row
            // is not itself part of a sub-assembly. Every other branch hides it.
            if (partviewRow != null)
            {
                if (Param.bPreAssemblage)
                {
                    if (partviewRow.SubAssemblyRowCollection != null)
                    {
                        if (!partviewRow.RowIsPartOfSubAssembly)
                        {
                            bool bPreAssemblageValide = true;
                            // An existing part, or one added from an existing part, must not
                            // already be used as a sub-assembly part; a new part skips this
                            // database lookup.
                            if (!bEnCreation || enModeAjouterExistant)
                            {
                                bPreAssemblageValide = !Part_Factory.ExistAsSubassemblyPart(System.Convert.ToInt32(partviewRow.PCE_ID));
                            }

                            if (bPreAssemblageValide)
                            {
                                Form.tiSubAssemblyPart.Visible = true;
                                Form.bsSubAssembly.DataSource = partviewRow.SubAssemblyRowCollection;
                            }
                            else
                                Form.tiSubAssemblyPart.Visible = false;
                        }
                        else
                            Form.tiSubAssemblyPart.Visible = false;
                    }
                    else
                        Form.tiSubAssemblyPart.Visible = false;
                }
                else
                    Form.tiSubAssemblyPart.Visible = false;
            }
            else
                Form.tiSubAssemblyPart.Visible = false;
            // Reads the visibility just set, so the id column's search query, built from the
            // project key in ecCle0, is configured only when the tab is shown.
            if (Form.tiSubAssemblyPart.Visible)
            {
                ((DbSearchTextBoxColumn)Form.dgvSubAssembly.Columns["Peg_Id"]).ModeRequete = true;
                ((DbSearchTextBoxColumn)Form.dgvSubAssembly.Columns["Peg_Id"]).Requete =
                 Part_Factory.sRequeteIdNamForProject(Convert.ToInt32(Form.ecCle0.ValeurCle));
            }
        }

        /// <summary>
        /// Pour Griser certaines cellules de la grille (SubAssembly)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cell"></param>
        private void dgvSubAssembly_CellFormatting(object sender, DataGridViewCellFormattingEventArgs cell)
        {
            // When the grid and the column are editable and the row is bound, the cell's read-only
            // state comes from the bound PartView_Row for that column's property, and the method
            // returns.
            if (!Form.dgvSubAssembly.ReadOnly)
                if (!Form.dgvSubAssembly.Columns[cell.ColumnIndex].ReadOnly)
                    if (Form.dgvSubAssembly.Rows[cell.RowIndex].DataBoundItem != null)
                    {
                        Form.dgvSubAssembly.Rows[cell.RowIndex].Cells[cell.ColumnIndex].ReadOnly =
                            ((PartView_Row)Form.dgvSubAssembly.Rows[cell.RowIndex].DataBoundItem).IsReadOnlyProperty(Form.dgvSubAssembly.Columns[cell.ColumnIndex].DataPropertyName);
                        return;
                    }
            // Otherwise the new-row placeholder allows editing only the PCE_COMMENT column; other
            // rows keep their current state.
            if (Form.dgvSubAssembly.Rows[cell.RowIndex].IsNewRow)
                Form.dgvSubAssembly.Rows[cell.RowIndex].Cells[cell.ColumnIndex].ReadOnly =
                    (Form.dgvSubAssembly.Columns[cell.ColumnIndex].DataPropertyName != "PCE_COMMENT");
        }


        /// <summary>
        /// <para>Show the guid of the part </para>
        /// <para>By default two types of guid</para>
        /// <para>Internal and external guid of the part. </para>
        /// </summary>
        private void Init_GUID()
        {
            // Clearing on each call stops repeated initialization from adding the columns twice;
            // they are rebuilt into the firstTextColumn and secondTextColumn fields.
            Form.dgvGUID.Columns.Clear();
            if (Param.GestionGuid)
            {
                if (partviewRow.HaveGuid)
                {
                    firstTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Int", "System.String", true);
                    firstTextColumn.HeaderText = Traduction.TradWord("Internal ID");
                    firstTextColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // Weights of 55 and 45 split the fill width roughly 55% to 45% between the
                    // internal and external id columns.
                    firstTextColumn.FillWeight = 55f;

                    secondTextColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Ext", "System.String", true);
                    secondTextColumn.HeaderText = Traduction.TradWord("External ID ");
                    secondTextColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    secondTextColumn.FillWeight = 45f;

                    Form.bsGUID.DataSource = partviewRow.GuidList;


                    firstTextColumn.Resizable = DataGridViewTriState.False;
                    Form.dgvGUID.Columns.Add(firstTextColumn);
                    secondTextColumn.Resizable = DataGridViewTriState.False;
                    Form.dgvGUID.Columns.Add(secondTextColumn);

                    // A column for a missing guid kind is hidden, not removed, so both columns
                    // always exist once this branch runs.
                    if (!partviewRow.HaveInternalGuid)
                    {
                        firstTextColumn.Visible = false;
                    }
                    if (!partviewRow.HaveExternalGuid)
                    {
                        secondTextColumn.Visible = false;
                    }

                    // The tab appears only when at least one guid kind exists and the grid has
                    // rows after binding.
                    Form.tiGuidPart.Visible = (partviewRow.HaveInternalGuid || partviewRow.HaveExternalGuid) &&
                                              Form.dgvGUID.Rows.Count > 0;
                    // In technical debug mode a label shows the binding source's item count
                    // followed by the translated word, e.g. "3 Count".
                    if (Variables.IsModeDebugTech)
                    {
                        Form.lblGuidCount.Text = string.Format("{0} {1}", Form.bsGUID.Count, Traduction.TradWord("Count"));
                        Form.lblGuidCount.Visible = true;
                    }

                    // Returning skips the reset below, which is reached only when GUID management
                    // is off or the part has no guid; it unbinds the source and hides the tab.
                    return;
                }
            }
            Form.bsGUID.DataSource = null;
            Form.tiGuidPart.Visible = false;
        }

        /// <summary>
        /// Afficher les indicateurs de percages
        /// </summary>
        private void PercageReference_Show()
        {
            // With no part row nothing changes, so the buttons keep whatever state they had.
            if (partviewRow != null)
                if (partviewRow.GetPartRow() != null)
                {
                    // These None and false defaults are what the buttons receive when category C
                    // or PT skips the lookup, so all four end up disabled.
                    PercageRef percageRef = ValvoNia.Cad.Cam.Blocs.PercageRef.None;
                    PercageRef indicatorAileSup = ValvoNia.Cad.Cam.Blocs.PercageRef.None;
                    PercageRef indicatorAileInf = ValvoNia.Cad.Cam.Blocs.PercageRef.None;
                    PercageRef indicatorAmeArriere = ValvoNia.Cad.Cam.Blocs.PercageRef.None;
                    bool aileSup = false;
                    bool aileInf = false;
                    bool ameArriere = false;
                    bool ame = false;
                    if (partviewRow.PRF_CAT.ToString() != "C" && partviewRow.PRF_CAT.ToString() != "PT")
                    {
                        partviewRow.GetPartRow().GetPercageReference(
                            out percageRef, out indicatorAileSup, out indicatorAileInf, out indicatorAmeArriere,
                            out ame, out aileSup, out aileInf, out ameArriere);
                    }

                    // Each button is enabled from its own flag and given its matching indicator;
                    // rbpAme receives the general percageRef rather than a side-specific one.
                    Form.rbpAme.Enabled = ame;
                    Form.rbpAileSup.Enabled = aileSup;
                    SetPercageRef(Form.rbpAileSup, indicatorAileSup);
                    Form.rbpAileInf.Enabled = aileInf;
                    SetPercageRef(Form.rbpAileInf, indicatorAileInf);
                    Form.rbpAmeArriere.Enabled = ameArriere;
                    SetPercageRef(Form.rbpAmeArriere, indicatorAmeArriere);
                    SetPercageRef(Form.rbpAme, percageRef);
                }
        }

        #endregion
       
    }

    #endregion
}
