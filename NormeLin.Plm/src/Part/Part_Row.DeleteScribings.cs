/*
 * Edits the cutting data (a CCam) held by this part row's manager and keeps the row's serialized
 * copy in step with it. Scribings and markings are deleted by type, new markings are converted and
 * imported, and a fresh cam can be built from the part's profile and dimensions. Each edit goes
 * through UpdateCam3DWithCam, which puts the cam on the manager, writes its bytes to PCE_CAM and,
 * unless manager updating is suspended, rebuilds the manager at the context level. The rest of the
 * code computes perimeters, sets check-state columns without leaving the row modified, and builds
 * a group macro cam while queueing a database command to run after the table's collection is
 * processed.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Base.Profile;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using NormeLin.Plm.OptimizeCuttingView.GroupMacroPart;
using NormeLin.Plm.ToolStd;

namespace NormeLin.Plm.Part
{
    using PartMarking = ValvoNia.Cad.Cam3D.Toolings.PartMarking;
	public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
	{
        //new
        /// <summary>
        /// efface Scribing
        /// </summary>
        public bool DeleteScribings(PartScribingType type = PartScribingType.All)
        {
            // Deletion only acts on a cam of type Piece that has at least one scribing. In every
            // other case the method returns false, and neither the cam nor PCE_CAM is touched.
            var cam = GetManager().Cam;
            if (cam != null)
                if (cam.type == CamEntitee.Piece)
                    if (cam.Scribing.Count > 0)
                    {
                        // For All, the whole list is cleared and RemoveScribingInput receives
                        // ScribingType.Nothing, not the mapped value used in the else branch.
                        if (type == PartScribingType.All)
                        {
                            //vide
                            cam.Scribing.Clear();

                            if (cam.Input.Count > 0)
                                cam.RemoveScribingInput(ScribingType.Nothing);
                        }
                        else
                        {
                            // typeTemp stays Nothing until the first loop pass, where the switch
                            // maps the PartScribingType to the ScribingType of the same name, or
                            // to All by default. Later passes skip the switch, so the mapping runs
                            // once.
                            ScribingType typeTemp = ScribingType.Nothing;

                            //efface ce que l'on doit effacer
                            for (int i = cam.Scribing.Count - 1; i >= 0; i--)
                            {
                                // The loop walks from the end so that RemoveAt never shifts an
                                // item not yet visited. For example, with [IdMark, OrderMark,
                                // IdMark] and type IdMark, index 2 is removed, index 1 is kept and
                                // index 0 is removed, leaving [OrderMark].
                                if (typeTemp == ScribingType.Nothing)
                                    switch (type)
                                    {
                                        case PartScribingType.All:

                                            typeTemp = ScribingType.All;

                                            break;

                                        case PartScribingType.IdMark:

                                            typeTemp = ScribingType.IdMark;

                                            break;

                                        case PartScribingType.OrderMark:

                                            typeTemp = ScribingType.OrderMark;

                                            break;

                                        case PartScribingType.QuantityMark:

                                            typeTemp = ScribingType.QuantityMark;

                                            break;

                                        case PartScribingType.IndexMark:

                                            typeTemp = ScribingType.IndexMark;

                                            break;

                                        case PartScribingType.StandardMark:

                                            typeTemp = ScribingType.StandardMark;

                                            break;

                                        case PartScribingType.AssyName:

                                            typeTemp = ScribingType.AssyName;

                                            break;

                                        case PartScribingType.CageNumber:

                                            typeTemp = ScribingType.CageNumber;

                                            break;

                                        case PartScribingType.Drawer:

                                            typeTemp = ScribingType.Drawer;

                                            break;

                                        default:

                                            typeTemp = ScribingType.All;

                                            break;
                                    }

                                // Only scribings whose Type equals the mapped value exactly are
                                // removed.
                                if (cam.Scribing[i].Type == typeTemp)
                                    cam.Scribing.RemoveAt(i);
                            }

                            // The cam's inputs are only cleaned up when it has any, using the same
                            // mapped type as the list filter.
                            if (cam.Input.Count > 0)
                                cam.RemoveScribingInput(typeTemp);
                        }

                        // The cam is written back and true is returned even if no scribing matched
                        // the type.
                        UpdateCam3DWithCam(cam);

                        return true;
                    }

            return false;
        }

        //new
        /// <summary>
        /// ajoute 1 liste de marquages
        /// </summary>
        public bool AddMarkings(List<PartMarking> markings, PartMarkingType type = PartMarkingType.All)
        {
            // A null list throws. An empty list still deletes the existing markings of the given
            // type and rewrites the cam.
            if (markings == null)
                throw new ArgumentNullException();

            //charge le cam ou le génère selon manager
            CCam cam = GetManager().Cam;
            // If the manager has no cam or its cam belongs to another entity type, a new cam is
            // built from the profile and the part size.
            if (cam == null || cam.type != CamEntitee.Piece)
                cam = BuildCam();

            // BuildCam returns null when the part's profile is not found. The method then returns
            // false without deleting anything.
            if (cam != null)
            {
                //efface larmes actuels
                DeleteMarkings(type);

                //importe les nouveaux
                foreach (PartMarking mark in markings)
                {
                    // DeleteMarkings above works on the manager's current cam, not on a cam just
                    // built here. Each PartMarking is converted, and only a non-null result is
                    // appended to the cam's Mark list.
                    CamMark markCam = CamConverter.ToCam(mark);
                    if (markCam != null)
                        cam.Mark.Add(markCam);

                    if (cam.Input.Count > 0)
                    {
                        var inputType = MarkType.Nothing;

                        // The mapping is the same for every mark. Automatic and Auto both give
                        // MarkType.Automatic, and any other value falls back to All.
                        switch (type)
                        {
                            case PartMarkingType.All:
                                inputType = MarkType.All;
                                break;
                            case PartMarkingType.Automatic:
                            case PartMarkingType.Auto:
                                inputType = MarkType.Automatic;
                                break;
                            case PartMarkingType.Manual:
                                inputType = MarkType.Manual;
                                break;
                            case PartMarkingType.Code:
                                inputType = MarkType.Code;
                                break;
                            case PartMarkingType.Fabrication:
                                inputType = MarkType.Fabrication;
                                break;
                            default:
                                inputType = MarkType.All;
                                break;
                        }

                        // The marking's bloc input is rebuilt once per imported mark, and only
                        // when the cam already has inputs.
                        cam.RebuildMarkingBlocInput(markCam, inputType);
                    }
                }

                // Writing back serializes the cam into PCE_CAM, so the new markings are saved with
                // the row.
                UpdateCam3DWithCam(cam);

                // When part checking is enabled, PCE_CHK is set to 0 after markings change.
                if (Param.PartChecking)
                    PCE_CHK = 0;

                return true;
            }

            return false;
        }

        //new
        /// <summary>
        /// efface markings
        /// </summary>
        public bool DeleteMarkings(PartMarkingType type = PartMarkingType.All)
        {
            // This follows the same guards as DeleteScribings: the cam must be non-null, of type
            // Piece, and hold at least one mark, otherwise false is returned.
            var cam = GetManager().Cam;
            if (cam != null)
                if (cam.type == CamEntitee.Piece)
                    if (cam.Mark.Count > 0)
                    {
                        if (type == PartMarkingType.All)
                        {
                            //vide
                            cam.Mark.Clear();

                            if (cam.Input.Count > 0)
                                cam.RemoveMarkInput(MarkType.Nothing);
                        }
                        else
                        {
                            // The mapping is done once, on the first pass. Automatic and Auto both
                            // map to MarkType.Automatic, and unknown values map to All.
                            var typeTemp = MarkType.Nothing;

                            //efface ce que l'on doit effacer
                            for (int i = cam.Mark.Count - 1; i >= 0; i--)
                            {
                                if (typeTemp == MarkType.Nothing)
                                    switch (type)
                                    {
                                        case PartMarkingType.All:

                                            typeTemp = MarkType.All;

                                            break;

                                        case PartMarkingType.Automatic:
                                        case PartMarkingType.Auto:

                                            typeTemp = MarkType.Automatic;

                                            break;

                                        case PartMarkingType.Manual:

                                            typeTemp = MarkType.Manual;

                                            break;

                                        case PartMarkingType.Fabrication:

                                            typeTemp = MarkType.Fabrication;

                                            break;

                                        case PartMarkingType.Code:

                                            typeTemp = MarkType.Code;

                                            break;

                                        default:

                                            typeTemp = MarkType.All;

                                            break;
                                    }

                                // The backward loop keeps indexes valid while matching marks are
                                // removed.
                                if (cam.Mark[i].Type == typeTemp)
                                    cam.Mark.RemoveAt(i);
                            }

                            if (cam.Input.Count > 0)
                                cam.RemoveMarkInput(typeTemp);
                        }

                        UpdateCam3DWithCam(cam);

                        return true;
                    }

            return false;
        }

        //new
        /// <summary>
        /// Cam App
        /// </summary>
        public CCam BuildCam()
        {
            //chargement du profil associer à la pièce
            Profile_Row profilRow = Profile_Factory.GetById(PRF_ID.ToInt32()).FirstOrDefault();

            //construction du cam si profil valide
            if (profilRow != null)
            {
                // Only the first profile row found for PRF_ID is used. Length and width come from
                // PCE_LEN and PCE_WDT, and the unit is parsed from PCE_UNI with millimetres as the
                // fallback.
                CCam cam = new CCam();
                cam.InitCam(profilRow.ToProfileCam(), PCE_LEN.ToDouble(), PCE_WDT.ToDouble(), (Unite)PCE_UNI.ToEnumType(typeof(Unite), Unite.mm), true);

                return cam;
            }

            return null;
        }

        //new
        /// <summary>
        /// cree le cam 3D avec un cam
        /// met à jour datarow pour save en base
        /// </summary>
        public void UpdateCam3DWithCam(CCam cam, bool useCurentCam3D = false)
        {
            // Toolings are always taken from the database. The update level is forced to CAM
            // unless useCurentCam3D keeps the level already set on the context.
            GetManager().Context.ToolingsSource = Cam3DUpdateToolingsSource.GetToolingsFromDatabase;
            if (useCurentCam3D == false)
                GetManager().Context.Level = Cam3DUpdateLevel.CAM;

            // The cam is stored on the manager first, and PCE_CAM is then serialized from the
            // manager's cam, so both hold the same state.
            GetManager().Cam = cam;
            PCE_CAM = CamHelper.GetCamBytes(GetManager().Cam);

            // While SuspendManagerUpdating is set, only the cam and its bytes change. Otherwise
            // the manager is updated with validation at the context's level.
            if (SuspendManagerUpdating == false)
                UpdateManager(Cam3DUpdateMode.WithValidation, GetManager().Context.Level);
        }

        //NEW
        /// <summary>
        /// Indique si la pièce le cam3D est à jour avec la configuration en base
        /// </summary>
        public bool IsUpToDate()
        {
            // The check is delegated to the base implementation with the profile dimension and
            // part base names as given here.
            return base.IsUpToDate("Data.Base.Profile.Profile_Dim", "Data.Plm.Part.Part_Base");
        }

        /// <summary>
        /// est un template de pièce
        /// </summary>
        public bool IsTemplatePart()
        {
            // COM_STD is parsed as a ProjectTypeStd and compared with ModelePiece.
            return COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.ModelePiece;
        }

        //NEW
        /// <summary>
        /// met à jour le périmètre interne et externe
        /// </summary>
        public void CalcPerimetre()
        {
            // Nothing is computed when the manager has no cam string, so the stored perimeters
            // keep their previous values.
            if (string.IsNullOrEmpty(GetManager().CamString) == false)
                if (GetManager().Cam.Outline.Count > 0)
                {
                    double peri_int = 0;
                    double peri_ext = 0;

                    // When the cam has an outline, GetPerimetre fills both values by reference and
                    // they are copied to the row.
                    GetManager().Cam.GetPerimetre(ref peri_ext, ref peri_int);

                    PCE_PERI_EXT = peri_ext;
                    PCE_PERI_INT = peri_int;
                }
                else
                {
                    // With no outline, both perimeters are reset to 0 and only the external one
                    // may be rebuilt from the profile category. The internal perimeter stays 0.
                    PCE_PERI_EXT = 0;
                    PCE_PERI_INT = 0;

                    if (Profile_Row != null)
                    {
                        /*
                         * PLANCHE, TOLE :
                         * périmètre extérieur = (longueur + largeur) * 2
                         */
                        if (Profile_Row.PRF_CAT.ToString() == "TOLE" && Convert.ToDouble(PCE_LEN) > 0)
                        {
                            // For TOLE, the width must be present and positive as well as the
                            // length. For example, length 2000 and width 1000 give 2000*2 + 1000*2
                            // = 6000.
                            if (CompareFunctions.NullOrDbNull(PCE_WDT) == false && Convert.ToDouble(PCE_WDT) > 0)
                            {
                                PCE_PERI_EXT = (Convert.ToDouble(PCE_LEN) * 2) + (Convert.ToDouble(PCE_WDT) * 2);
                            }
                        }

                        //SINUSOIDE
                        if (Profile_Row.PRF_CAT.ToString() == "SINE" && Convert.ToDouble(PCE_LEN) > 0)
                        {
                            // SINE uses the same rectangle rule as TOLE.
                            if (CompareFunctions.NullOrDbNull(PCE_WDT) == false && Convert.ToDouble(PCE_WDT) > 0)
                            {
                                PCE_PERI_EXT = (Convert.ToDouble(PCE_LEN) * 2) + (Convert.ToDouble(PCE_WDT) * 2);
                            }
                        }

                        //ONDULATION
                        if (Profile_Row.PRF_CAT.ToString() == "ONDU" && Convert.ToDouble(PCE_LEN) > 0)
                        {
                            // ONDU uses the same rectangle rule as TOLE.
                            if (CompareFunctions.NullOrDbNull(PCE_WDT) == false && Convert.ToDouble(PCE_WDT) > 0)
                            {
                                PCE_PERI_EXT = (Convert.ToDouble(PCE_LEN) * 2) + (Convert.ToDouble(PCE_WDT) * 2);
                            }
                        }

                        //PORTIQUE
                        if (Profile_Row.PRF_CAT.ToString() == "PORT" && Convert.ToDouble(PCE_LEN) > 0)
                        {
                            // PORT uses the profile height PRF_H instead of the width, with no
                            // width check. For example, length 3000 and height 200 give 6400.
                            PCE_PERI_EXT = (Convert.ToDouble(PCE_LEN) * 2) + (Convert.ToDouble(Profile_Row.PRF_H) * 2);
                        }
                    }
                }
        }

        //NEW
        /// <summary>
        /// Construction d'un guid part
        /// NOTE: utiliser uniquement dans la sauvegarde de la pièce et en cas d'export XML
        /// </summary>
        public void BuildGuid()
        {
            // The guid is built by the factory from this part's id.
            Part_Factory.BuildGuidPart(PCE_ID.ToInt32());
        }

        //NEW
        /// <summary>
        /// Supprime le guid de la pièce
        /// NOTE: utiliser uniquement dans la sauvegarde de la pièce
        /// </summary>
        public void DeleteGuid()
        {
            // The factory removes the guid for this part's id.
            Part_Factory.DeleteGuidPart(PCE_ID.ToInt32());
        }

        /// <summary>
        /// Indique le order et si la pièce possède une erreur d'import
        /// </summary>
        public void SetPartCheckState(PartCheckState state, bool errorImport)
        {
            //Update d'une pièce en cours d'édition
            if (DataRow.RowState == DataRowState.Unchanged)
            {
                //DAL
                string column = "PCE_CHK";
                // The write only happens when the row is Unchanged, and AcceptChanges afterwards
                // keeps it Unchanged. Added or modified rows are left as they are. errorImport
                // selects the import-error column instead of PCE_CHK.
                if (errorImport)
                    column = "PCE_CHK_IMPORT_ERROR";

                //order
                if (state == PartCheckState.None)
                {
                    // None is stored as DBNull rather than as a number.
                    this[column] = DBNull.Value;
                }
                else
                {
                    // Any other state is stored as its integer value.
                    this[column] = (int)state;
                }

                //DB
                DataRow.AcceptChanges();
            }
        }

        #region Sequence Factory

        /// <summary>
        /// groupMacro must have at least one entry, because its first element supplies the length
        /// that is subtracted.
        /// </summary>
        public void BuildCamForGroupMacroMacro(GroupMacroList groupMacro, Profile_Row profile, PartTool_Table partToolTable, int nbRev, CamFromManager getCamAutoMark)
        {
            //new cam
            GroupMacroPartManager gmpm = new GroupMacroPartManager();

            //get the max length of the group macro profile with gmg length
            double lenght = PCE_LEN.ToDouble() - (2 * groupMacro[0].NestdetRow.PCE_LEN.ToDouble());
            // The usable length is the part length minus twice the first nested length, clamped at
            // zero. For example, 6000 − 2*250 = 5500, while 6000 − 2*3500 is negative and becomes
            // 0.
            if (lenght < 0)
                lenght = 0;

            //build
            CCam cam = gmpm.Build(groupMacro, lenght);

            // The cam is stored before tooling assignment, so AffecteUsiCorrespondance reads the
            // new cam from the manager.
            UpdateCam3DWithCam(cam);

            //affecte les usinages
            PartTool_Factory.AffecteUsiCorrespondance(PCE_ID.ToInt32(), GetManager().Cam, partToolTable, nbRev, this, profile.PRF_CAT);

            //save
            //info> set the default command value
            DbCommand addUsiCorrespondanceCommand = ToolStd_Factory.GetCommandAffecteUsinageStandard("PcOpt_UsinageStandardCorrespondanceAffecter", "@PCE_ID", null, "@PRF_CCAMBYTES");

            // set the parameter PCE_ID
            ConnexionManager.PlmMain.AddParameter(addUsiCorrespondanceCommand, "@PCE_ID", DbType.Int32, "@PCE_ID", DataRowVersion.Current);

            // PCE_ID is bound to this row's current value, and the command is wrapped with the row
            // so it can read it.
            DbRowCommand addUsiCorrespondanceRowCommand = new DbRowCommand(addUsiCorrespondanceCommand, this);

            // The command is not run here. It is queued on the table and runs after the collection
            // is processed.
            Table.DbRowCommandExecAfterCollection.Add(addUsiCorrespondanceRowCommand);
        }

        #endregion
    }
}
