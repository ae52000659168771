/*
 * Turns a part's machine CAM data into a 3D model and gives private lookups for the records tied
 * to that part. Each lookup reads an id from PartBaseRow, converts it to int and hands it to a
 * factory. Profile, material, treatment and painting use their own id columns. The project tables
 * and every per-part feature table, from block toolings to graphics, are keyed by PCE_ID. These
 * methods keep no state, so each call goes back to its factory.
 */
namespace NormeLin.Plm.Cam3D
{
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Graphics.Model;
    using ValvoNia.Services.Cad;
    using NormeLin.Base.Material;
    using NormeLin.Base.Material_Typ;
    using NormeLin.Base.Painting;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Treatment;
    using NormeLin.Plm.FoldingParameters;
    using NormeLin.Plm.Part;
    using NormeLin.Plm.PartBlockTooling;
    using NormeLin.Plm.PartBreak;
    using NormeLin.Plm.PartChamfer;
    using NormeLin.Plm.PartContour;
    using NormeLin.Plm.PartDeformation;
    using NormeLin.Plm.PartDeformationItem;
    using NormeLin.Plm.PartDraft;
    using NormeLin.Plm.PartFold;
    using NormeLin.Plm.PartGraphics;
    using NormeLin.Plm.PartHole;
    using NormeLin.Plm.PartHoleOptions;
    using NormeLin.Plm.PartLeadcut;
    using NormeLin.Plm.PartMacro;
    using NormeLin.Plm.PartMarking;
    using NormeLin.Plm.PartMilling;
    using NormeLin.Plm.PartPbGeometry;
    using NormeLin.Plm.PartScribing;
    using NormeLin.Plm.PartToolPath;
    using System.Data;

    public sealed partial class Cam3DPartRowManager : Cam3DRowManager
    {
        #region Methods

        #region Misc
        /// <summary>
        /// Converts the machine CAM data held in partCam into a 3D model. Nothing happens when partCam is
        /// null or its type is not PartMachine.
        /// </summary>
        private void ConvertCamToCam3D(bool toOwnCam3D = true)
        {
            if (partCam != null && partCam.type == CamEntitee.PartMachine)
            {
                // With the default of true, base.cam3D is passed by ref so the converter can fill
                // or replace the field held by the base class.
                if (toOwnCam3D)
                {
                    // The return keeps the second, overload-only conversion below from also
                    // running on the same partCam.
                    CamConverter.ToCam3D(ref base.cam3D, partCam);

                    return;
                }

                // When toOwnCam3D is false, only the single-argument overload runs, and nothing
                // from that call is stored on this manager.
                CamConverter.ToCam3D(partCam);
            }
        }

        #endregion

        #region GetParts

        private Profile_Table GetProfile()
        {
            // The profile is looked up by PRF_ID with null as the second argument, as in the
            // material, treatment and painting lookups.
            return Profile_Factory.GetById(PartBaseRow.PRF_ID.ToInt32(), null);
        }
        private Material_Table GetMaterial()
        {
            return Material_Factory.GetById(PartBaseRow.MAT_ID.ToInt32(), null);
        }
        private Material_Typ_Table GetMaterialType()
        {
            // The material type is not looked up by a type id of its own but through the part's
            // MAT_ID, using GetByMatId with no second argument.
            return Material_Typ_Factory.GetByMatId(PartBaseRow.MAT_ID.ToInt32());
        }
        private Treatment_Table GetTreatment()
        {
            // The treatment is looked up by TRT_ID in the same form as the profile lookup.
            return Treatment_Factory.GetById(PartBaseRow.TRT_ID.ToInt32(), null);
        }
        private Painting_Table GetPainting()
        {
            // The painting is looked up by PNT_ID in the same form as the profile lookup.
            return Painting_Factory.GetById(PartBaseRow.PNT_ID.ToInt32(), null);
        }
        #endregion GetParts

        #region GetProject

        private DataTable GetProject()
        {
            // The project is found from the part's PCE_ID rather than from a project id column.
            DataTable projectTable = Part_Factory.GetProject(PartBaseRow.PCE_ID.ToInt32());
            // The name is set on the table the factory returned, replacing any name it had, so the
            // factory must return a table and not null.
            projectTable.TableName = "PART_PROJECT";
            return projectTable;
        }
        private DataTable GetProjectVentilation()
        {
            // Ventilation follows the same pattern as GetProject: fetch by PCE_ID, then give the
            // table a fixed name.
            DataTable ventilationTable = Part_Factory.GetProjectVentilation(PartBaseRow.PCE_ID.ToInt32());
            ventilationTable.TableName = "PROJECT_VENTILATION";
            return ventilationTable;
        }
        private DataTable GetProjectItems()
        {
            // Project items follow the same pattern, and the fixed name keeps them apart from the
            // other two project tables.
            DataTable itemsTable = Part_Factory.GetProjectItems(PartBaseRow.PCE_ID.ToInt32());
            itemsTable.TableName = "PROJECT_ITEMS";
            return itemsTable;
        }

        #endregion GetProject

        #region GetPartBlockToolings
        private PartBlockTooling_Table GetPartBlockToolings()
        {
            // From here on, each feature table is fetched with the same PCE_ID, so all of them
            // describe the one part held in PartBaseRow.
            return PartBlockTooling_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartBlockToolings

        #region  GetPartContours
        private PartContour_Table GetPartContours()
        {
            return PartContour_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartContours

        #region GetPartBreaks
        private PartBreak_Table GetPartBreaks()
        {
            return PartBreak_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartBreaks

        #region  GePartHoles
        private PartHole_Table GetPartHoles()
        {
            return PartHole_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GePartHoles

        #region GetPartHoleOptions
        private PartHoleOptions_Table GetPartHoleOptions()
        {
            // Hole options are a table separate from the holes returned by GetPartHoles, yet both
            // use the same part id.
            return PartHoleOptions_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartHoleOptions

        #region GetPartMarking
        private PartMarking_Table GetPartMarking()
        {
            return PartMarking_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartMarking

        #region GetPartScribing
        private PartScribing_Table GetPartScribing()
        {
            return PartScribing_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartScribing

        #region GetPartLeadcut
        private PartLeadcut_Table GetPartLeadcut()
        {
            return PartLeadcut_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartLeadcut

        #region GetPartMacro
        private PartMacro_Table GetPartMacro()
        {
            return PartMacro_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion

        #region GetPartChamfer
        private PartChamfer_Table GetPartChamfer()
        {
            return PartChamfer_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartChamfer

        #region GetPartMilling
        private PartMilling_Table GetPartMilling()
        {
            return PartMilling_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartMilling

        #region GetPartFold
        private PartFold_Table GetPartFold()
        {
            return PartFold_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartFold

        #region GetPartToolPaths
        private PartToolPath_Table GetPartToolPaths()
        {
            // Tool paths come from their own factory, not from partCam, which ConvertCamToCam3D
            // reads instead.
            return PartToolPath_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartToolPaths

        #region GetPartDrafts
        private PartDraft_Table GetPartDrafts()
        {
            return PartDraft_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartDrafts

        #region GetPartDeformation
        private PartDeformation_Table GetPartDeformation()
        {
            return PartDeformation_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartDeformation
        #region GetPartDeformationItems
        private PartDeformationItem_Table GetPartDeformationItems()
        {
            // Deformation items are fetched with the part's PCE_ID, not with an id taken from a
            // row of the GetPartDeformation result.
            return PartDeformationItem_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartDeformationItems

        #region GetPartPbGeometry
        private PartPbGeometry_Table GetPartPbGeometry()
        {
            return PartPbGeometry_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion

        #region GetPartGraphics
        private PartGraphics_Table GetPartGraphics()
        {
            // Graphics are keyed by PCE_ID like the other feature tables and are fetched again on
            // every call.
            return PartGraphics_Factory.GetById(PartBaseRow.PCE_ID.ToInt32());
        }
        #endregion GetPartGraphics

        #endregion
    }
}
