/*
 * Writes nesting and stock plate values into an entity's fields, running each text value through
 * ToASCII with the given encoder first. SetNestingFields and SetPlateFields both hand the stock
 * plate to SetStockPlateFields. They then write an offcut file name field, which stays empty
 * unless the plate has a file name. Both report an exception by returning false. SetSingleField
 * writes one field and discards any exception.
 */
using System;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Wpm.Implement.Manager;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {

        /// <summary>
        /// Returns true only when every write finishes. Optional values are skipped rather than
        /// cleared, so their fields keep whatever the entity already held: an empty MefName, a
        /// number of -1, or a BundleId of 0.
        /// </summary>
        private static bool SetNestingFields(IEntity entity,
         PlateNesting nesting,
         string text1,
         string text2,
         string text3,
         string text4,
         int number,
         string rawValue,
         string text5,
         ValvoNia.Base.Tools.Encoder encoder)
        {
            // Starting empty means the offcut field is still written, as an empty value, when
            // there is no stock plate or it has no file name.
            string offcutFileName = string.Empty;
            // Any exception stops the remaining writes and returns false. Fields already written
            // keep their new values, and later fields keep their old ones, so the order of the
            // calls decides what survives a failure.
            try
            {
                entity.SetFieldValue(bx.yx(16451), (object)text1.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16465), (object)text2.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16474), (object)text4.ToASCII(encoder));
                if (!string.IsNullOrEmpty(nesting.MefName))
                {
                    entity.SetFieldValue(bx.yx(16425), (object)nesting.MefName.ToASCII(encoder));
                }
                if (number != -1)
                {
                    // For example, number 7 is written as the text "7". Only -1 leaves the field
                    // untouched, so 0 and other negative values are written.
                    entity.SetFieldValue(bx.yx(16416), (object)number.ToString().ToASCII(encoder));
                }
                entity.SetFieldValue(bx.yx(16441), (object)text3.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16433), (object)text5.ToASCII(encoder));
                if (nesting.BundleId != 0)
                {
                    entity.SetFieldValue(bx.yx(16393), (object)nesting.BundleId.ToString().ToASCII(encoder));
                }
                // Any exception inside SetStockPlateFields is not caught there; it reaches the
                // catch below and returns false, with the remaining fields unwritten.
                SolrozoCamNestingManager.SetStockPlateFields(entity, nesting.StockPlate, encoder);
                // Unlike every other field here, rawValue is stored as given, without the ToASCII
                // conversion.
                entity.SetFieldValue(bx.yx(16386), (object)rawValue);
                if (nesting.StockPlate != null && !string.IsNullOrEmpty(nesting.StockPlate.FileName))
                {
                    offcutFileName = SolrozoCamWrapperHelper.CompleteOffcutFileName(nesting.StockPlate.FileName);
                }
                entity.SetFieldValue(bx.yx(16410), (object)offcutFileName.ToASCII(encoder));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// With a null plate, the same five fields are set to empty text, so values left by an
        /// earlier plate do not remain. This method catches nothing; callers rely on their own try
        /// blocks.
        /// </summary>
        private static void SetStockPlateFields(Wpm.Implement.Manager.IEntity entity,
             StockPlate stockPlate,
             ValvoNia.Base.Tools.Encoder encoder)
        {
            if (stockPlate != null)
            {
                entity.SetFieldValue(bx.yx(16879), (object)stockPlate.Casting.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16871), (object)stockPlate.MaterialName.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16833), (object)stockPlate.Comment1.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16842), (object)stockPlate.Comment2.ToASCII(encoder));
                entity.SetFieldValue(bx.yx(16883), (object)stockPlate.Comment3.ToASCII(encoder));
                return;
            }
            entity.SetFieldValue(bx.yx(16879), (object)string.Empty.ToASCII(encoder));
            entity.SetFieldValue(bx.yx(16871), (object)string.Empty.ToASCII(encoder));
            entity.SetFieldValue(bx.yx(16833), (object)string.Empty.ToASCII(encoder));
            entity.SetFieldValue(bx.yx(16842), (object)string.Empty.ToASCII(encoder));
            entity.SetFieldValue(bx.yx(16883), (object)string.Empty.ToASCII(encoder));
        }
        /// <summary>
        /// Any exception from the conversion or the write is swallowed, so the caller cannot tell
        /// whether the field was set.
        /// </summary>
        private static void SetSingleField(Wpm.Implement.Manager.IEntity entity,
         string value,
         ValvoNia.Base.Tools.Encoder encoder)
        {
            try
            {
                entity.SetFieldValue(bx.yx(16808), (object)value.ToString().ToASCII(encoder));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same success rule as SetNestingFields. Here the plate number is always written, and only
        /// an optionalNumber of 0 is skipped.
        /// </summary>
        private static bool SetPlateFields(Wpm.Implement.Manager.IEntity entity,
             StockPlate stockPlate,
             int number,
             MaterialCodeType materialCodeType,
             Profile_Category profileCategory,
             int optionalNumber,
             ValvoNia.Base.Tools.Encoder encoder)
        {

            string offcutFileName = string.Empty;
            try
            {
                entity.SetFieldValue(bx.yx(16829), (object)number.ToString().ToASCII(encoder));

                // The material code is stored as its underlying integer, such as "3" for a member
                // whose value is 3, not as its name.
                entity.SetFieldValue(bx.yx(16797), (object)((int)materialCodeType).ToString().ToASCII(encoder));
                // The cast turns the enum's numeric value into one character, so a value of 65 is
                // written as "A".
                entity.SetFieldValue(bx.yx(16769), (object)((char)profileCategory).ToString().ToASCII(encoder));
                if (optionalNumber != 0)
                {
                    entity.SetFieldValue(bx.yx(16748), (object)optionalNumber.ToString().ToASCII(encoder));
                }
                SolrozoCamNestingManager.SetStockPlateFields(entity, stockPlate, encoder);
                if (stockPlate != null && !string.IsNullOrEmpty(stockPlate.FileName))
                {
                    offcutFileName = SolrozoCamWrapperHelper.CompleteOffcutFileName(stockPlate.FileName);
                }
                entity.SetFieldValue(bx.yx(16704), (object)offcutFileName.ToASCII(encoder));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

    }
}
