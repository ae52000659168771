/*
 * Copies values from the part's base database row into the first part of the cam3D project
 * structure and into its shared treatment and painting lists. SetTreatmentName and SetPaintingName
 * look up the row's id in a context table, convert the found row to a cam3D object, and then
 * either replace the entry the part already points to or add it and store the new id on the part.
 * SetInformation copies the descriptive fields, profile dimensions, reference offset, weights,
 * surface, type and tooling reference, writing each field only when its column holds a value. All
 * three methods read the class's cam3D, PartBaseRow and Context, and each does nothing when cam3D
 * or the base row is null or the project has no parts.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Base.Painting;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Part;
using System;

namespace NormeLin.Plm.Cam3D
{
    public sealed partial class Cam3DPartRowManager : Cam3DRowManager
    {
        private void SetTreatmentName()
        {
            if ((cam3D != null) && (PartBaseRow != null) && (cam3D.ProjectStructure.Parts != null) && (cam3D.ProjectStructure.Parts.Count > 0))
            {
                // Only the first part of the project structure is updated, and any other parts
                // keep their treatment.
                ValvoNia.Cad.Cam3D.ProjectStructure.Part firstProject = cam3D.ProjectStructure.Parts.GetFirst();

                if (!CompareFunctions.NullOrDbNull(PartBaseRow.TRT_ID))
                {
                    // A negative id such as -1 means the part has no treatment, so nothing is
                    // changed.
                    if (PartBaseRow.TRT_ID.ToInt32() > -1)
                    {
                        if (Context.ContainTable(Cam3DUpdateContextSource.Treatment))
                        {

                            // The row is looked up by its integer treatment id, and a missing row
                            // ends the method without changes.
                            var treatmentSourceRow = Context.GetTable(Cam3DUpdateContextSource.Treatment).Rows.Find(PartBaseRow.TRT_ID.ToInt32());

                            if (treatmentSourceRow != null)
                            {
                                // The found row must be an SP_DataRow wrapping a Treatment_Row,
                                // because either cast throws InvalidCastException for any other
                                // type.
                                Treatment_Row? treatmentRow = (Treatment_Row)((SP_DataRow)treatmentSourceRow).Row;
                                if(treatmentRow is not null)
                                {
                                    Treatment cam3dTreatment = (Treatment)treatmentRow.ToCam3D();

                                    if (cam3dTreatment is not null)
                                    {
                                        // When the part already holds a treatment id of 0 or more,
                                        // the entry at that id is replaced in place, so the part
                                        // keeps the same reference.
                                        if (firstProject.TreatmentId > -1)
                                        {
                                            cam3D.BaseData.Treatments[(int)firstProject.TreatmentId] = cam3dTreatment;
                                        }
                                        else
                                        {
                                            // The new treatment is added and then looked up again
                                            // by its Name to read the Id the collection gave it.
                                            // That id is stored on the part, so a later call takes
                                            // the replace branch instead of adding again.
                                            cam3D.BaseData.Treatments.Add(cam3dTreatment);
                                            int id = cam3D.BaseData.Treatments.GetItemByKey(cam3dTreatment.Name).Id;
                                            firstProject.TreatmentId = id;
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
        /// Uses the same checks and replace-or-add steps as SetTreatmentName, but works from
        /// PNT_ID, the Painting context table and the paintings list.
        /// </summary>
        private void SetPaintingName() 
        {
            if ((cam3D != null) && (PartBaseRow != null) && (cam3D.ProjectStructure.Parts != null) && (cam3D.ProjectStructure.Parts.Count > 0))
            {
                ValvoNia.Cad.Cam3D.ProjectStructure.Part firstProject = cam3D.ProjectStructure.Parts.GetFirst();

                if (!CompareFunctions.NullOrDbNull(PartBaseRow.PNT_ID))
                {
                    // A negative painting id such as -1 means the part has no painting, so nothing
                    // is changed.
                    if (PartBaseRow.PNT_ID.ToInt32() > -1)
                    {
                        if (Context.ContainTable(Cam3DUpdateContextSource.Painting))
                        {
                           var paintingSourceRow = Context.GetTable(Cam3DUpdateContextSource.Painting).Rows.Find(PartBaseRow.PNT_ID.ToInt32());

                            if (paintingSourceRow != null)
                            {
                                // The found row must be an SP_DataRow wrapping a Painting_Row, or
                                // the cast throws.
                                Painting_Row? paintingRow = (Painting_Row)((SP_DataRow)paintingSourceRow).Row;
                                if (paintingRow is not null)
                                {
                                    Painting? cam3dPainting = (Painting)paintingRow.ToCam3D();

                                    if (cam3dPainting is not null)
                                    {
                                        // An existing painting id of 0 or more is overwritten at
                                        // that id. Otherwise the painting is added and its id is
                                        // read back by name and stored on the part.
                                        if (firstProject.PaintingId > -1)
                                        {
                                            cam3D.BaseData.Paintings[(int)firstProject.PaintingId] = cam3dPainting;
                                        }
                                        else
                                        {
                                            cam3D.BaseData.Paintings.Add(cam3dPainting);

                                            int id = cam3D.BaseData.Paintings.GetItemByKey(cam3dPainting.Name).Id;
                                            firstProject.PaintingId = id;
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
        /// Each field is written only when its column is neither null nor DBNull, so an empty
        /// column leaves the part's current value unchanged.
        /// </summary>
        private void SetInformation()
        {
            if ((cam3D != null) && (PartBaseRow != null) && (cam3D.ProjectStructure.Parts != null)) 
            {
                if (cam3D.ProjectStructure.Parts.Count > 0)
                {
                    ValvoNia.Cad.Cam3D.ProjectStructure.Part firstPart = cam3D.ProjectStructure.Parts.GetFirst();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_NAM))
                        firstPart.Name = PartBaseRow.PCE_NAM.ToString();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_DES))
                        firstPart.Description = PartBaseRow.PCE_DES.ToString();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_CMT1))
                        firstPart.Comment1 = PartBaseRow.PCE_CMT1.ToString();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_CMT2))
                        firstPart.Comment2 = PartBaseRow.PCE_CMT2.ToString();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_CMT3))
                        firstPart.Comment3 = PartBaseRow.PCE_CMT3.ToString();

                    // The PCE_APP column is copied into Comment4.
                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_APP))
                        firstPart.Comment4 = PartBaseRow.PCE_APP.ToString();

                    // Enum.Parse accepts a Unite member name or a numeric string, and throws
                    // ArgumentException for text that is neither.
                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_UNI))
                        firstPart.Unit = (Unite)Enum.Parse(typeof(Unite), PartBaseRow.PCE_UNI.ToString());

                    // Only BARE and PLATBAR profiles get dimensions from the row: BARE takes the
                    // length, and PLATBAR takes the length and width. Any other profile type is
                    // left unchanged.
                    if (firstPart.GetProfileItem() != null)
                    {
                        switch (firstPart.GetProfileItem().ProfileType)
                        {
                            case ProfileType.BARE:
                                {
                                    var bare = firstPart.GetProfileItem();

                                    if(!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_LEN))
                                        bare.Length = PartBaseRow.PCE_LEN.ToDouble();

                                    break;
                                }
                            case ProfileType.PLATBAR:
                                {
                                    var plate = firstPart.GetProfileItem();

                                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_LEN))
                                        plate.Length = PartBaseRow.PCE_LEN.ToDouble();

                                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_WDT))
                                        plate.Width = PartBaseRow.PCE_WDT.ToDouble();

                                    break;
                                }
                        }
                    }

                    // The offset is set only when a PartRow exists. It needs both PCE_REF_X and
                    // PCE_REF_Y; for example, X = 12.5 with Y empty adds a zero vector rather than
                    // (12.5, 0). An offset is added in both branches.
                    if (PartRow != null)
                    {
                        if (!CompareFunctions.NullOrDbNull(PartRow.PCE_REF_X) && !CompareFunctions.NullOrDbNull(PartRow.PCE_REF_Y))
                        {
                            // set Part OffSet
                            Point3D offSet = new Point3D();

                            if (PartRow.PCE_REF_X != null)
                                offSet.X = PartRow.PCE_REF_X.ToDouble();

                            if (PartRow.PCE_REF_Y != null)
                                offSet.Y = PartRow.PCE_REF_Y.ToDouble();

                            firstPart.AddOffset(new Vector3D(offSet));
                        }
                        else
                        {
                            firstPart.AddOffset(new Vector3D());
                        }
                    }

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_PDS))
                        firstPart.NetWeight = PartBaseRow.PCE_PDS.ToDouble();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_PDS_BRUT))
                        firstPart.GrossWeight = PartBaseRow.PCE_PDS_BRUT.ToDouble();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_SUR))
                        firstPart.Surface = PartBaseRow.PCE_SUR.ToDouble();

                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_TYP_NAM))
                        firstPart.PartType = PartBaseRow.PCE_TYP_NAM.ToString();

                    // The reference text is converted to the ToolingReference enum, with
                    // ToolingReference.None passed as the default.
                    if (!CompareFunctions.NullOrDbNull(PartBaseRow.PCE_REF))
                        firstPart.ToolingReference = PartBaseRow.PCE_REF.ToEnumType(ToolingReference.None);
                }
            }
        }
    }
}
