/*
 * Declares the custom fields this nesting manager exposes and copies a part's nesting data into an
 * entity's named fields. GetCustomFields returns string-typed field descriptors with the
 * AllSection and Invisible settings. SetPartFields runs each text value through ToASCII with the
 * caller's encoder before storing it under a fixed key, and hands stock plate data to
 * SetStockPlateFields. SetProcessField writes only the process code. CPR_COD_PROCESS is written
 * both by SetPartFields and by SetProcessField, so whichever runs last decides the stored value;
 * STO_NUMCODTRATT is both declared here and filled from the stock plate's third comment.
 */
using System.Collections.Generic;

using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;

using Jalvavel.Solrozo.Base.Model;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    using System;
    using Interface;

    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds a new list on each call, so a caller can change the result without affecting
        /// later calls. Entries come back in the order they are added, and every one uses the
        /// String type, AllSection editability, Invisible visibility and a null final argument.
        /// </summary>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            List<ISolrozoCamCustomField> list = new List<ISolrozoCamCustomField>();
            list.Add(new SolrozoCamCustomField("CIR_NUM", "Medium", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("INL_NUM", "Inlay", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMDIM", "Length Without Margin", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMDIM2", "Width Without Margin", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMSHAPE", "Type", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMCODTRATT", "Recipe", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("PIE_NUM_RIV", "Revision", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("CLI_NUM", "Customer", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("CLI_NUMCODCLI", "Customer Code", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("RIF_NUMRIF", "Customer Reference", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("CIR_NUM", "Medium", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("INL_NUM", "Inlay", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORD_NUM_RIF", "Customer Order Reference", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORD_NUM_RIGA", "Customer Order Row", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("PRO_NUM_DTIN", "Production Input Date", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("PRO_NUM_DTOUT", "Production Output Date", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORD_NUM_DATA", "Customer Order Date", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORD_NUM_DTRI", "Customer Promised Delivery Date", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORD_NUM_DTES", "Customer Requested Delivery Date", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORD_NUM_DTCF", "Customer Confirmed Delivery Date", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("ORM_SC_SC", "Sales Document", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMDIM2", "Width Without Margin", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMDIM", "Length Without Margin", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("STO_NUMSHAPE", "Type", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            list.Add(new SolrozoCamCustomField("PIE_NUM_RIV", "Revision", FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Invisible, null));
            return list;
        }

        /// <summary>
        /// plateNesting must not be null, because MefName is read from it before any null check;
        /// entity must not be null either. Most values are written unconditionally. MEF_COD_LASER,
        /// PAR_NUM_RIP and PAR_COD_ODL are written only when their source holds a real value, so in
        /// the other cases any earlier value on the entity is left in place.
        /// </summary>
        private static void SetPartFields(
          IEntity entity,
          PlateNesting plateNesting,
          string name,
          string material,
          string marking,
          string parent,
          int repetitiveIndex,
          string productCode,
          string DocumentReference,
          Encoder encoder)
        {
            try
            {
                entity.SetFieldValue("PAR_NUM", (object)name.ToASCII(encoder));

                entity.SetFieldValue("MATERIAL_FIELD", material.ToASCII(encoder));

                entity.SetFieldValue("PARENT_FIELD", parent.ToASCII(encoder));

                #region Material

                // Null and empty names are handled alike. With MefName "" or null, emptyMEF
                // becomes true and MEF_COD_LASER is not written; with a non-empty name, such as
                // one holding a laser code, the converted text is stored.
                bool emptyMEF = false;

                if (plateNesting.MefName == null)
                {
                    emptyMEF = true;
                }
                else
                {
                    if (plateNesting.MefName == string.Empty)
                        emptyMEF = true;
                }

                if (!emptyMEF)
                    entity.SetFieldValue("MEF_COD_LASER", plateNesting.MefName.ToASCII(encoder));
                #endregion

                // -1 marks "no repetition index". An index of 3 is stored as the text "3"; an
                // index of -1 writes nothing.
                if (repetitiveIndex != -1)
                    entity.SetFieldValue("PAR_NUM_RIP", repetitiveIndex.ToString().ToASCII(encoder));


                entity.SetFieldValue("PAR_STRING", marking.ToASCII(encoder));

                entity.SetFieldValue("PIE_COD_COMM", DocumentReference.ToASCII(encoder));

                #region Bundle
                // A BundleId of 0 means no bundle and skips the write; a BundleId of 42 stores
                // "42" under PAR_COD_ODL.
                if (plateNesting.BundleId != 0)
                {
                    entity.SetFieldValue("PAR_COD_ODL", plateNesting.BundleId.ToString().ToASCII(encoder));
                }
                #endregion

                #region Lastra/Offcut
                // Runs before the offcut block, which reads StockPlate again on its own, so a null
                // StockPlate is handled separately in both places.
                SetStockPlateFields(entity, plateNesting.StockPlate, encoder);
                #endregion

                entity.SetFieldValue("CPR_COD_PROCESS", productCode);

                #region OffcutFilename
                // Starts empty so that CPR_OFFCUT_FILENAME is still written, as an empty value,
                // when there is no stock plate or its FileName is null or empty. Only a non-empty
                // FileName is passed to CompleteOffcutFileName.
                string offcut = "";
                if ((plateNesting.StockPlate != null)
                    && (!string.IsNullOrEmpty(plateNesting.StockPlate.FileName)))
                    offcut = SolrozoCamWrapperHelper.CompleteOffcutFileName(plateNesting.StockPlate.FileName);

                entity.SetFieldValue("CPR_OFFCUT_FILENAME", offcut.ToASCII(encoder));
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Always writes the same five keys, whether or not a plate is given, so the entity never
        /// keeps stale stock values from an earlier part.
        /// </summary>
        private static void SetStockPlateFields(IEntity entity, StockPlate stockPlate, Encoder encoder)
        {
            if (stockPlate != null)
            {
                // Casting and MaterialName go into the type and material codes, and Comment1 to
                // Comment3 go into three separate fields; Comment3 lands in STO_NUMCODTRATT, the
                // key GetCustomFields declares.
                entity.SetFieldValue("STO_TP_CODE", stockPlate.Casting.ToASCII(encoder));
                entity.SetFieldValue("MAT_CODE", stockPlate.MaterialName.ToASCII(encoder));
                entity.SetFieldValue("STO_NUMNOTEOUT", stockPlate.Comment1.ToASCII(encoder));
                entity.SetFieldValue("STO_NUMCATOPRG", stockPlate.Comment2.ToASCII(encoder));
                entity.SetFieldValue("STO_NUMCODTRATT", stockPlate.Comment3.ToASCII(encoder));
            }
            else
            {
                // With no stock plate, the five fields are filled with converted empty strings
                // rather than left untouched, which clears any values set before.
                entity.SetFieldValue("STO_TP_CODE", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("MAT_CODE", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("STO_NUMNOTEOUT", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("STO_NUMCATOPRG", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("STO_NUMCODTRATT", string.Empty.ToASCII(encoder));
            }
        }

        /// <summary>
        /// Writes only CPR_COD_PROCESS, replacing whatever SetPartFields stored there from
        /// productCode if it runs afterwards. Every exception is caught and dropped, so a failure
        /// leaves the field as it was and the caller carries on.
        /// </summary>
        private static void SetProcessField(IEntity entity, string parent, Encoder encoder)
        {
            try
            {
                // ToString on a string returns the same text, but a null parent throws
                // NullReferenceException here; the catch below absorbs it and no value is written.
                entity.SetFieldValue("CPR_COD_PROCESS", parent.ToString().ToASCII(encoder));
            }
            catch (Exception)
            {
            }
        }
    }
}
