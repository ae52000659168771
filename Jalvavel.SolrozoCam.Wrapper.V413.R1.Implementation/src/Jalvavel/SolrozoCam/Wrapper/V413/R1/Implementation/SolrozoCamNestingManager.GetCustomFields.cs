/*
 * Describes a fixed set of custom string fields and copies nesting and stock-plate data onto an
 * IEntity through SetFieldValue, passing most values through ToASCII with a caller-supplied
 * Encoder. GetCustomFields builds the field descriptions for two tables, TableName_MachiningPlate
 * and TableName_MachiningPartPosition. FillNestingFields and FillPlateDetails each fill one entity
 * from their inputs and both hand the stock-plate columns to FillStockPlateFields, so the two
 * paths write those five fields the same way. The methods keep no state between calls, and the
 * three public-facing fill helpers catch and discard any exception, so a failed write ends that
 * fill silently.
 */
using Actcut.SolrozoCAMConstants;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base.Model; 
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using Wpm.Implement.Manager;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;


namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Class to manage nesting operations on SolrozoCam 41.3.R1
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Private Method

        /// <summary>
        /// Returns a new list on every call, so callers may change it without affecting later
        /// calls. It holds 21 entries for TableName_MachiningPlate followed by 4 for
        /// TableName_MachiningPartPosition. Each entry is String, editable in AllSection, Visible,
        /// with null as the last argument. The list order matches the source order, which matters
        /// to any code that reads the entries by position.
        /// </summary>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            return new System.Collections.Generic.List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LNENNR                                                                    , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LTYP                                                                      , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null )
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LBEARBDATUM                                                               , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LBEARBZEIT                                                                , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LKUNDEN_ID                                                                , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LREFERENZID                                                               , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LREVISIONID                                                               , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LMATERIALSORTE_ID                                                         , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Job_LMATERIALSTYP_ID                                                          , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_MachiningPlate_BLATTNR                                                        , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible,null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Inventory_INVENTURZEIT                                                        , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Layout_LMASZ1                                                                 , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Layout_LMASZ2                                                                 , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Layout_LSTATUS                                                                , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_Layout_INDEX                                                                  , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_NCProgramm_NCPROGRAMMNAME                                                     , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_NCProgramm_ENDETIEFE                                                          , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_NCProgramm_NCPROGDATEINAME                                                    , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_NCProgramm_NCPROGDATEIDATUM                                                   , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_ArchivRestplatte_RESTPLATTEN_ID                                               , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)
                ,new SolrozoCamCustomField(TableName_MachiningPlate        , Field_ArchivRestplatte_RESTPLATTENNUMMERORIGINAL                                    , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible, null)


// --------------------------------------------MachiningPartPosition------------------------------------------                  
                ,new SolrozoCamCustomField(TableName_MachiningPartPosition , Field_Part_PARTNR                                                                   , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible,null )
                ,new SolrozoCamCustomField(TableName_MachiningPartPosition , Field_PartPosition_TEILELAYOUTSTATUS                                                , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible,null )
                ,new SolrozoCamCustomField(TableName_MachiningPartPosition , Field_ArchivTeil_TEILENUMMER                                                        , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible,null )
                ,new SolrozoCamCustomField(TableName_MachiningPartPosition , Field_ArchivTeil_BENENNUNG                                                          , FieldDescriptionType.String, FieldDescriptionEditableType.AllSection, FieldDescriptionVisibilityType.Visible,null )

            };
        }


        /// <summary>
        /// Writes the plate-level fields for one nested plate. Some values are written every time,
        /// some only when present, and the offcut id is always written. plate_Counting uses -1 to
        /// mean "no index", and p.BundleId uses 0 to mean "no bundle".
        /// </summary>
        private static void FillNestingFields(IEntity entity, PlateNesting p, string name, string project, string assembly, string assemblyOrder, int plate_Counting, string plate_FileName, string plate_Division, Encoder encode)
        {
            // Any exception, for example a null p at the MefName check, is caught and dropped.
            // Fields already written before the failure keep their new values, and the later
            // fields are not written.
            try
            {
                entity.SetFieldValue(Field_Job_LMATERIALSORTE_ID, name.ToASCII(encode));

                entity.SetFieldValue(Field_Job_LREFERENZID, project.ToASCII(encode));

                entity.SetFieldValue(Field_Layout_LMASZ2, assemblyOrder.ToASCII(encode));

                // A null or empty MefName leaves Field_Job_LREVISIONID as it was instead of
                // clearing it.
                if (!string.IsNullOrEmpty(p.MefName))
                {
                    entity.SetFieldValue(Field_Job_LREVISIONID, p.MefName.ToASCII(encode));
                }

                // With -1 the index field is not touched. Any other value is written as its
                // decimal text, so 3 becomes "3" and 0 becomes "0".
                if (plate_Counting != -1)
                {
                    entity.SetFieldValue(Field_Layout_INDEX, plate_Counting.ToString().ToASCII(encode));
                }

                entity.SetFieldValue(Field_Layout_LMASZ1, assembly.ToASCII(encode));

                entity.SetFieldValue(Field_Job_LTYP, plate_Division.ToASCII(encode));

                // A BundleId of 0 skips the write, so an earlier value of Field_Job_LKUNDEN_ID
                // stays. A BundleId of 42 writes "42".
                if (p.BundleId != 0)
                    entity.SetFieldValue(Field_Job_LKUNDEN_ID, p.BundleId.ToString().ToASCII(encode));

                // Called inside the try, so an exception raised there is swallowed here as well. A
                // null StockPlate clears the five stock-plate fields instead of skipping them.
                FillStockPlateFields(entity, p.StockPlate, encode);

                // This is the only value in this method written without ToASCII, so plate_FileName
                // reaches the entity unencoded.
                entity.SetFieldValue(Field_Layout_LSTATUS, plate_FileName);

                // The offcut id is derived only when a stock plate exists and has a non-empty
                // FileName. That name goes through CompleteOffcutFileName before encoding.
                if (!(null == p.StockPlate) && !(string.IsNullOrEmpty(p.StockPlate.FileName)))
                {
                    string plate_Counting_FileName = SolrozoCamWrapperHelper.CompleteOffcutFileName(p.StockPlate.FileName);
                    entity.SetFieldValue(Field_ArchivRestplatte_RESTPLATTEN_ID, plate_Counting_FileName.ToASCII(encode));
                }
                else
                {
                    // Without a usable stock-plate file name the field is explicitly set to an
                    // encoded empty string, so a value from an earlier plate cannot carry over.
                    entity.SetFieldValue(Field_ArchivRestplatte_RESTPLATTEN_ID, string.Empty.ToASCII(encode));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the same five fields in both branches. With a plate they get Casting,
        /// MaterialName and Comment1 to Comment3; without one they get encoded empty strings. It
        /// has no try block, so exceptions go to the caller. Both callers in this class catch them.
        /// </summary>
        private static void FillStockPlateFields(IEntity entity, StockPlate sp, Encoder encode)
        {
            // Only sp itself is checked for null. Its string properties are passed straight to
            // ToASCII, so how a null property behaves depends on that extension.
            if (null != sp)
            {
                entity.SetFieldValue(Field_Job_LMATERIALSTYP_ID, sp.Casting.ToASCII(encode));
                entity.SetFieldValue(Field_Comment4, sp.MaterialName.ToASCII(encode));
                entity.SetFieldValue(Field_Comment1, sp.Comment1.ToASCII(encode));
                entity.SetFieldValue(Field_Comment2, sp.Comment2.ToASCII(encode));
                entity.SetFieldValue(Field_Comment3, sp.Comment3.ToASCII(encode));
            }
            else
            {
                entity.SetFieldValue(Field_Job_LMATERIALSTYP_ID, string.Empty.ToASCII(encode));
                entity.SetFieldValue(Field_Comment4, string.Empty.ToASCII(encode));
                entity.SetFieldValue(Field_Comment1, string.Empty.ToASCII(encode));
                entity.SetFieldValue(Field_Comment2, string.Empty.ToASCII(encode));
                entity.SetFieldValue(Field_Comment3, string.Empty.ToASCII(encode));
            }
        }

        /// <summary>
        /// Writes index into the "PART:POSNUM" field, whose name is given as a table:field literal
        /// rather than a named constant.
        /// </summary>
        private static void WriteTextField(IEntity entity, string index, Encoder encode)
        {
            try
            {
                // Calling ToString on a string returns that same string. A null index throws here,
                // and the catch below swallows it, so nothing is written.
                entity.SetFieldValue("PART:POSNUM", index.ToString().ToASCII(encode));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Fills plate detail fields from explicit arguments instead of a PlateNesting. Like
        /// FillNestingFields, it treats a bundleId of 0 as absent and sends the stock-plate columns
        /// to FillStockPlateFields. Its offcut file name goes to
        /// Field_ArchivRestplatte_RESTPLATTENNUMMERORIGINAL, whereas FillNestingFields writes the
        /// same kind of value to Field_ArchivRestplatte_RESTPLATTEN_ID.
        /// </summary>
        private static void FillPlateDetails(IEntity entity, StockPlate nestingStockPlate, int llast, MaterialCodeType lmaterialcode, Profile_Category stockType, int bundleId, Encoder encode)
        {
            try
            {
                // The field name is built by putting TABLE_AND_FIELD_NAME_SEPARATOR in front of
                // the constant. llast is written as decimal text, for example 7 becomes "7".
                entity.SetFieldValue(TABLE_AND_FIELD_NAME_SEPARATOR + Field_ArchivRestplatte_LASTEN_ID, llast.ToString().ToASCII(encode));

                // The enum is stored by its numeric value, not its name. A member whose underlying
                // value is 2 is written as "2".
                entity.SetFieldValue("BLATT:PLATTENTYYPI_ID", ((int)lmaterialcode).ToString().ToASCII(encode));

                // The enum's underlying value is cast to a char, so the field gets one character.
                // An underlying value of 65 gives "A".
                entity.SetFieldValue("BLATT:WERKSTUECK", ((char)stockType).ToString().ToASCII(encode));

                // A bundleId of 0 leaves Field_Job_LKUNDEN_ID untouched. Other values are written
                // as decimal text.
                if (0 != bundleId)
                    entity.SetFieldValue(Field_Job_LKUNDEN_ID, bundleId.ToString().ToASCII(encode));

                FillStockPlateFields(entity, nestingStockPlate, encode);

                // The same null-or-empty test as in FillNestingFields decides between the
                // completed offcut file name and an explicit empty string, so the field is always
                // overwritten.
                if (!(null == nestingStockPlate) && !(string.IsNullOrEmpty(nestingStockPlate.FileName)))
                {
                    string offcutNumberOritinal = SolrozoCamWrapperHelper.CompleteOffcutFileName(nestingStockPlate.FileName);
                    entity.SetFieldValue(Field_ArchivRestplatte_RESTPLATTENNUMMERORIGINAL, offcutNumberOritinal.ToASCII(encode));
                }
                else
                {
                    entity.SetFieldValue(Field_ArchivRestplatte_RESTPLATTENNUMMERORIGINAL, string.Empty.ToASCII(encode));
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
