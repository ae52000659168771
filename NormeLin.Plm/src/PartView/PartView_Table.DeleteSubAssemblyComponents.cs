/*
 * Tears down and builds subassemblies of profile parts in the part view table.
 * DeleteSubAssemblyComponents marks the subassembly's CAM features as deleted, writes the CAM back
 * to the part, resets the row and removes its child rows. BuildPlateSubAssembly checks the row
 * with CanBuildPlateSubAssembly and picks a list of levels from the profile category.
 * BuildSubAssemblyNotchedPlate then derives one profile and CAM per level through a flat standard
 * converter and creates one plate row per level with BuildSubPartAssemblyPlate. GetProblemText
 * reuses a single lazily created PartPbManager across calls.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using ValvoNia.Base;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D.Toolings;

using NormeLin.Base.Profile;
using NormeLin.Plm.PartTool;

using ValvoNia.Base.Enums;
using NormeLin.Plm.FlatStd;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        /// <summary>
        /// Delete the subassembly components and reset the subassembly
        /// </summary>
        /// <param name="SubAssemblyRow">The subAssembly row</param>
        public void DeleteSubAssemblyComponents(PartView_Row SubAssemblyRow)
        {
            // The check comes before any change, so a non-subassembly row leaves the CAM and child
            // rows untouched.
            if (!SubAssemblyRow.RowIsSubAssembly)
            {
                throw new Exception("You cannot delete this component : The component is not a subassembly");
            }

            // Remove hole
            CCam SubAssemblyCam = new CPostCam();
            // The CAM is parsed from the stored CamString into a new CPostCam, and all status
            // edits below apply to that object until it is written back.
            SubAssemblyCam.Lire(SubAssemblyRow.GetPartRow().GetManager(false).CamString);

            foreach (CamHole oneHole in SubAssemblyCam.Hole)
            {
                oneHole.Status = HoleStatus.Deleted;
            }
            foreach (var oneMacro in SubAssemblyCam.Macro)
            {
                // Only macros whose group is Marquage are marked deleted; macros of any other
                // group keep their status.
                if (ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetGroup(oneMacro.nom) == PartMacroGroup.Marquage)
                {
                    oneMacro.status = MacroStatus.Deleted;
                }
            }

            foreach (CamPath onePath in SubAssemblyCam.Scribing)
            {
                onePath.Status = PathStatus.Deleted;
            }
            foreach (CamMark oneMark in SubAssemblyCam.Mark)
            {
                // Only a mark with both coordinates at zero is deleted; a mark at (0, 5) fails the
                // test and becomes Neutral.
                if (oneMark.X == 0 && oneMark.Y == 0)
                {
                    oneMark.Status = MarkStatus.Deleted;
                }
                else
                {
                    oneMark.Status = MarkStatus.Neutral; /* to make the changed cam of subassembly(macros related to subassembly) visible in surface plan */
                }
            }

            // The edited CAM is pushed into the part's 3D data before the child rows are removed.
            SubAssemblyRow.GetPartRow().UpdateCam3DWithCam(SubAssemblyCam);

            int startIndex;
            SubAssemblyRow.UpdateParttool(true);
            SubAssemblyRow.Expand = false;
            // This undoes the value 1 that BuildSubAssemblyNotchedPlate sets when CutToLength is
            // requested.
            SubAssemblyRow.PCE_DORREVIK = 0;
            // Removal runs from the last index down, so each index still points to an existing
            // item; with 3 children it removes 2, 1, 0, and with none startIndex is -1 and the
            // loop is skipped.
            startIndex = SubAssemblyRow.SubAssemblyRowCollection.Count - 1;

            // Supprime les élements de la liste des subelements du subassembly
            for (int i = startIndex; i >= 0; i--)
            {
                SubAssemblyRow.SubAssemblyRowCollection.Remove(SubAssemblyRow.SubAssemblyRowCollection[i]);

            }

            SubAssemblyRow.DeletePartToolSubAssembly();

            // Raised last so bindings re-read RowIsSubAssemblyElementIn after the child rows are
            // gone.
            SubAssemblyRow.OnPropertyChanged("RowIsSubAssemblyElementIn");
        }

        public void ClearMetaData()
        {
            // Forwards to the part table behind this view.
            _partViewTableSource.PartTable.ClearMetaData();
        }
       

        public string GetProblemText(PartView_Row partviewRow)
        {
            // The manager is created on first use and kept, so Mode is set on every call to match
            // the row being checked.
            if (myPartPbManager == null)
            {
                myPartPbManager = new PartPbManager();
            }
            myPartPbManager.Mode = partviewRow.PartPbManagerMode;
            return myPartPbManager.GetPartProblemText(partviewRow.GetPartRow());
        }

        /// <summary>
        /// Builds one plate row for a level, named from the parent name plus a level suffix: parent
        /// "A12" at Niveau.principal gives "A12-P" with the translated comment "Subplate". Any
        /// other level leaves the name and comment null when passed on.
        /// </summary>
        private PartView_Row BuildSubPartAssemblyPlate(PartView_Row subPartAssemblyRow, Profile_Row profileRow, Niveau currentNiveau, CCam cam, string parentCamNameAndDxfName = null)
        {
            if (subPartAssemblyRow == null || profileRow == null)
            {
                throw new ArgumentNullException();
            }
            string elementNameAndDfxName = null;
            string comment1 = null;
            if (parentCamNameAndDxfName == null)
            {
                // When no base name is given, the subassembly row's trimmed PCE_NAM is used.
                parentCamNameAndDxfName = subPartAssemblyRow.PCE_NAM.ToString().Trim();
            }
            if (currentNiveau == Niveau.principal)
            {
                elementNameAndDfxName = parentCamNameAndDxfName + "-P";
                comment1 = Traduction.TradWord("Subplate");
            }
            else if (currentNiveau == Niveau.hautgauche)
            {
                elementNameAndDfxName = parentCamNameAndDxfName + "-HG";
                comment1 = Traduction.TradWord("Subgusset");
                
            }
            else if (currentNiveau == Niveau.bas)
            {
                elementNameAndDfxName = parentCamNameAndDxfName + "-B";
                comment1 = Traduction.TradWord("Subplate");
            }

            return AddSubPartAssemblyElement(subPartAssemblyRow, elementNameAndDfxName, profileRow, cam, null, null, comment1);
        }

        /// <summary>
        /// Build a subassembly with a plate for each level
        /// </summary>
        /// <param name="row"></param>
        /// <param name="openNewSubassembly"></param>
        /// <param name="niveaux"></param>
        /// <param name="options"></param>
        private void BuildSubAssemblyNotchedPlate(PartView_Row row, bool openNewSubassembly, Niveau[] niveaux, SubAssemblyOptions options)
        {
            if (row == null)
            {
                throw new ArgumentNullException("Subassembly must be specified.");
            }

            if (niveaux == null)
            {
                throw new ArgumentNullException();
            }
            if (options == null)
            {
                // A null options argument is replaced by defaults, so the later reads of
                // CutToLength and AddManualTooling need no null check.
                options = new SubAssemblyOptions();
            }
            Niveau niveau;

            // If the profile id finds no profile row, the method returns without building
            // anything.
            if (Profile_Factory.GetById(Convert.ToInt32(row.PRF_ID)).GetFirst() != null)
            {
                FlatStd_Table flatStdTable = FlatStd_Factory.GetForCompany(CurrentCompany.ID);
                CCam cam;
                CCam subPartCam = null;
                PartView_Row subPartRow;
                Profile_Row profileRow = null;
                bool newProfileNotInAnyPreconditionedProfile = true;
                subPartRow = row;

                subPartRow.Expand = true;

                cam = subPartRow.GetPartRow().GetManager(false).Cam;

                // A part without CAM gets one built from its row and stored in its 3D data;
                // PCE_CHK is cleared only when Param.PartChecking is off.
                if (cam.type == CamEntitee.NONE)
                {
                    cam = subPartRow.GetPartRow().BuildCam();
                    subPartRow.GetPartRow().UpdateCam3DWithCam(cam);
                    if (!Param.PartChecking)
                    {
                        subPartRow.GetPartRow().PCE_CHK = 0;
                    }
                }

                FlatStdConverterParams converterParams = FlatStdConverterParams.FromParams();
                converterParams.FlatStdTable = flatStdTable;
                converterParams.Table = true;
                FlatStdConverter flatStdConverter = new FlatStdConverter(converterParams);
                // The handler is attached only while the levels are converted and detached right
                // after the loop.
                flatStdConverter.ProfileFlatStdPlatRequired += FlatStdConverter_ProfileFlatStdPlatRequired;

                List<Tuple<Niveau, Profile_Row, CCam>> Lplate = new List<Tuple<Niveau, Profile_Row, CCam>>();

                // Each level yields a profile and a CAM, in the order of niveaux. The first null
                // profile stops the loop and clears the flag, so no plate is created; with levels
                // {bas, principal}, a null profile for bas means principal is never tried.
                for (int i = 0; i < niveaux.Length; i++)
                {
                    niveau = niveaux[i];
                    profileRow = BuildNewProfilePara(cam, niveau, flatStdConverter, out subPartCam, options);
                    Lplate.Add(new Tuple<Niveau, Profile_Row, CCam>(niveau, profileRow, subPartCam));

                    if (profileRow == null)
                    {
                        newProfileNotInAnyPreconditionedProfile = false;
                        break;
                    }
                }
                flatStdConverter.ProfileFlatStdPlatRequired -= FlatStdConverter_ProfileFlatStdPlatRequired;

                if (newProfileNotInAnyPreconditionedProfile)
                {
                    RenameSubAssemblyElementEventArgs args = new RenameSubAssemblyElementEventArgs(row.PCE_NAM.ToString().Trim());
                    // The name in args is used as the base name of every plate after
                    // CreateSubAssemblyNotchedPlates has been called with the plate count.
                    CreateSubAssemblyNotchedPlates(args, niveaux.Length);

                    // Editing sub-part quantities is forced on while the plates are added, then
                    // restored to its earlier value.
                    bool canEditSubPartPRSQty = row.CanEditSubPartPRSQty;
                    row.CanEditSubPartPRSQty = true;

                    List<PartView_Row> subPartRowList = new List<PartView_Row>();

                    foreach (var item in Lplate)
                    {
                        PartView_Row newSubPartRow = BuildSubPartAssemblyPlate(subPartRow, item.Item2, item.Item1, item.Item3, args.ElementName);
                        subPartRowList.Add(newSubPartRow);
                    }

                    row.CanEditSubPartPRSQty = canEditSubPartPRSQty;
                    PostCreationOperationForSubPart(row, options);
                    // An opened subassembly is expanded; otherwise only the change notification is
                    // raised.
                    if (openNewSubassembly)
                    {
                        row.Expand = true;
                    }
                    else
                    {
                        row.OnPropertyChanged("RowIsSubAssemblyElementIn");
                    }
                    if (options.CutToLength)
                    {
                        row.PCE_DORREVIK = 1;
                    }

                    // partToolRows stays null unless AddManualTooling is set, and each plate
                    // receives that value.
                    PartTool_Row[] partToolRows = null;
                    if (options.AddManualTooling)
                    {
                        partToolRows = row.GetParttoolWithoutCor();
                    }
                    foreach (PartView_Row subAssemblyPartRow in subPartRowList)
                    {
                        subAssemblyPartRow.AddParttool(partToolRows);
                    }

                    // Region operations run for the parent first, then for each plate, which also
                    // gets UpdateGrpFab when it has a part row.
                    BuildRegionOperationForTable(row, Usinage.FabricationMetier, ComNbRev);

                    foreach (PartView_Row subAssemblyPartRow in subPartRowList)
                    {
                        BuildRegionOperationForTable(subAssemblyPartRow, Usinage.FabricationMetier, ComNbRev);
                        if (subAssemblyPartRow.GetPartRow() != null)
                        {
                            subAssemblyPartRow.GetPartRow().UpdateGrpFab(false);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Build a subassembly with the cuts lengths
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cuts"></param>
        /// <param name="openNewSubassembly"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public bool BuildSplittedProfileSubAssembly(PartView_Row row, double[] cuts, bool openNewSubassembly, SubAssemblyOptions options, string cmt1, 
                                                     bool fromEnd = false)
        {
            // This overload discards the created rows that the out-parameter overload returns.
            PartView_Row[] PartViewRow = null;
              return BuildSplittedProfileSubAssembly(row, cuts, openNewSubassembly, options,cmt1,out PartViewRow, fromEnd);

        }
    

        public void BuildPlateSubAssembly(PartView_Row row, bool openNewSubassembly, SubAssemblyOptions options)
        {
            if (CanBuildPlateSubAssembly(row))
            {
                Niveau[] niveaux = null;

                // Tube and caisson profiles get three plates in the order hautgauche, bas,
                // principal; semelle profiles get bas, principal. CanBuildPlateSubAssembly only
                // accepts these three categories, so one of these branches sets niveaux.
                if (row.PRF_CAT.ToString() == Param.GetTubeProfilePrefix(Unite.Metrique).ToString() ||
                    row.PRF_CAT.ToString() == Param.GetCaissonProfilePrefix(Unite.Metrique).ToString())
                {
                    niveaux = new Niveau[]
                    {
                        Niveau.hautgauche, Niveau.bas, Niveau.principal
                    };
                }
                else if (row.PRF_CAT.ToString() == Param.GetSemelleProfilePrefix(Unite.Metrique).ToString())
                {
                    niveaux = new Niveau[]
                    {
                        Niveau.bas, Niveau.principal
                    };
                }

                BuildSubAssemblyNotchedPlate(row, openNewSubassembly, niveaux, options);


            }
        }

        /// <summary>
        /// Indicates whether <see cref="BuildPlateSubAssembly(PartView_Row, bool, SubAssemblyOptions)"/> can be called
        /// for the specified <see cref="PartView_Row"/> without doing anything.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool CanBuildPlateSubAssembly(PartView_Row row)
        {
            // True only for a non-null row that is neither a subassembly nor part of one, when a
            // gusset prefix is configured, the profile id is neither null nor DBNull, and the
            // category string equals the metric tube, caisson or semelle prefix.
            if (row != null && !row.RowIsSubAssembly && !row.RowIsPartOfSubAssembly && Param.GetGussetPrefix(Unite.Metrique) != null
                                       && row.PRF_ID != null && row.PRF_ID != DBNull.Value &&
                                       (row.PRF_CAT.ToString() == Param.GetTubeProfilePrefix(Unite.Metrique).ToString() ||
                                        row.PRF_CAT.ToString() == Param.GetCaissonProfilePrefix(Unite.Metrique).ToString()
                                        || row.PRF_CAT.ToString() == Param.GetSemelleProfilePrefix(Unite.Metrique).ToString()))
            {
                return true;
            }
            return false;

        }
    }
}
