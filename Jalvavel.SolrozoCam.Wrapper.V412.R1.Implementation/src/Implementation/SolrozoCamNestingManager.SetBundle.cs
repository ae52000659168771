/*
 * Writes plate and offcut attributes onto an IEntity as named field values, passing most of them
 * through ToASCII with the supplied Encoder. SetBundle and SetPlateOffcut each write their own
 * fields, then hand the five material fields to SetMaterial, and finish with "Filename". That name
 * comes from the stock plate's file name via CompleteOffcutFileName, or is empty when there is
 * none. SetColorPixel writes one colour field on its own. The methods are static and keep no
 * state; they change only the entity passed in.
 */
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        #region Métodos Privados

        #region SetBundle

        /// <summary>
        /// Several values are optional: an empty MefName, a qtdeTotal of -1 and a BundleId of 0
        /// each skip their field, so whatever the entity already held there stays in place.
        /// </summary>
        private static void SetBundle(IEntity entity, PlateNesting plate, string plateFactor, string thickness, string residueThickness, string isMacro,
            int qtdeTotal, string currentPart, string plateAmount, Encoder encoder)
        {
            // Any exception thrown while setting a field is passed on to the caller; fields set
            // before the failure stay written and the rest are skipped.
            try
            {
                var nameBundle = string.Empty;

                entity.SetFieldValue("Expedition Time", plateFactor.ToASCII(encoder));
                entity.SetFieldValue("Plate Thickness", thickness.ToASCII(encoder));
                entity.SetFieldValue("Is Macro", isMacro.ToASCII(encoder));
                if (!string.IsNullOrEmpty(plate.MefName))
                {
                    entity.SetFieldValue("Plate Residue Name", plate.MefName.ToASCII(encoder));
                }
                // -1 marks "no total"; for example, 12 writes "12", while -1 writes nothing.
                if (qtdeTotal != -1)
                {
                    entity.SetFieldValue("Plate Qtde Total", (qtdeTotal).ToString().ToASCII(encoder));
                }
                entity.SetFieldValue("Residue Thickness", residueThickness.ToASCII(encoder));
                entity.SetFieldValue("Plate Total Amount", plateAmount.ToASCII(encoder));

                if (plate.BundleId != 0)
                {
                    entity.SetFieldValue("Plate Bundle Name", plate.BundleId.ToString().ToASCII(encoder));
                }

                // Writes all five material fields even when StockPlate is null, clearing them to
                // empty strings in that case.
                SetMaterial(entity, plate.StockPlate, encoder);

                entity.SetFieldValue("Expedition Location", currentPart);

                // The null check must come before reading FileName; with no stock plate or no file
                // name, "Filename" is still written, as an empty string.
                if (plate.StockPlate != null && !string.IsNullOrEmpty(plate.StockPlate.FileName))
                {
                    nameBundle = Jalvavel.SolrozoCam.Wrapper.SolrozoCamWrapperHelper.CompleteOffcutFileName(plate.StockPlate.FileName);
                }
                entity.SetFieldValue("Filename", nameBundle.ToASCII(encoder));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region SetMaterial

        /// <summary>
        /// Both branches write the same five fields, so a later call without a stock plate blanks
        /// values left by an earlier one. Comment2 goes to "Plate Comment" and Comment3 to "Plate
        /// Comment 2", as written here.
        /// </summary>
        private static void SetMaterial(IEntity entity, StockPlate stockPlate, Encoder encoder)
        {
            if (stockPlate != null)
            {
                entity.SetFieldValue("Plate Cast", stockPlate.Casting.ToASCII(encoder));
                entity.SetFieldValue("Plate Grade", stockPlate.MaterialName.ToASCII(encoder));
                entity.SetFieldValue("Plate Comment 1", stockPlate.Comment1.ToASCII(encoder));
                entity.SetFieldValue("Plate Comment", stockPlate.Comment2.ToASCII(encoder));
                entity.SetFieldValue("Plate Comment 2", stockPlate.Comment3.ToASCII(encoder));
            }
            else
            {
                entity.SetFieldValue("Plate Cast", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("Plate Grade", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("Plate Comment 1", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("Plate Comment", string.Empty.ToASCII(encoder));
                entity.SetFieldValue("Plate Comment 2", string.Empty.ToASCII(encoder));
            }
        }

        #endregion

        #region SetColorPixel

        /// <summary>
        /// Any exception from the conversion or the write is caught and discarded, so the caller
        /// carries on with the colour field unset.
        /// </summary>
        private static void SetColorPixel(IEntity entity, string colorPixel, Encoder encoder)
        {
            try
            {
                entity.SetFieldValue("Marking Colour Code", colorPixel.ToString().ToASCII(encoder));
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region SetPlateOffcut

        /// <summary>
        /// Unlike SetBundle, the total amount is written for every value of qtdeTotal, including
        /// -1.
        /// </summary>
        private static void SetPlateOffcut(IEntity entity, StockPlate stockPlate, int qtdeTotal, MaterialCodeType mType, Profile_Category category, int bundle, Encoder encoder)
        {
            try
            {
                entity.SetFieldValue("Plate Total Amount", qtdeTotal.ToString().ToASCII(encoder));

                switch (mType)
                {
                    case MaterialCodeType.Z_Isis_Plate:
                        // The index is the subgroup value cast to a char, and the type is the
                        // category's numeric value as decimal text.
                        entity.SetFieldValue("Z Axis Index", ((char)category.GetSubGroupType()).ToString().ToASCII(encoder));
                        entity.SetFieldValue("Z Axis Type", ((int)category).ToString().ToASCII(encoder));
                        break;

                    case MaterialCodeType.PlateRemnant_Plate:
                        // For this material type the bundle value is written even when it is 0.
                        entity.SetFieldValue("Plate Composed Of Length", bundle.ToString());
                        break;

                    default:
                        // For every other material type a bundle of 0 leaves "Plate Composed Of
                        // Length" untouched.
                        if (bundle != 0)
                        {
                            entity.SetFieldValue("Plate Composed Of Length", bundle.ToString().ToASCII(encoder));
                        }
                        break;

                }
                SetMaterial(entity, stockPlate, encoder);

                var nameFile = string.Empty;
                // Same filename rule as in SetBundle: the result is empty unless a stock plate
                // with a non-empty file name is given.
                if (stockPlate != null && !string.IsNullOrEmpty(stockPlate.FileName))
                {
                    nameFile = Jalvavel.SolrozoCam.Wrapper.SolrozoCamWrapperHelper.CompleteOffcutFileName(stockPlate.FileName);
                }
                entity.SetFieldValue("Filename", nameFile.ToASCII(encoder));


            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #endregion
    }
}
