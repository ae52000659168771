/*
 * Loads the stock available for one profile into a material's StockPlates list, and reports
 * materials that have no stock. FillStocks first filters nestDorrevikTable to rows with quantity
 * left for the profile. It merges each row into a matching plate already in the list, or adds it
 * at the front. It then clears the filter and adds one fictitious plate per commercial length of
 * the profile. The ref counter fakeId is shared with the caller, so fictitious plates get distinct
 * identifiers across calls. ShowMaterialsMissingFromStock only formats and displays a list of
 * materials.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Neststk;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Gestionnaire nesting profiles
    /// </summary>
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        /// <summary>
        /// Récupération des stocks
        /// </summary>
        /// <param name="ishopRef">Référence i-shop</param>
        /// <param name="profileId">Profil</param>
        /// <param name="fakeId">Identifiant fictif suivant pour les barres commerciales</param>
        private void FillStocks(MaterialData ishopRef, int profileId, ref int fakeId)
        {
            // Keeps only rows with quantity left that match the profile; with profileId 42 the
            // filter reads "(NST_QTY>NST_USED_QTY) AND (NST_SIZ=42)". The filter stays set while
            // the loop below enumerates the rows.
            nestDorrevikTable.Filter = "(NST_QTY>NST_USED_QTY) AND (NST_SIZ={0})".FormatString(profileId);

            if (nestDorrevikTable.Count > 0)
            {
                // The list is created only when at least one stock row matches.
                if (ishopRef.StockPlates == null)
                    ishopRef.StockPlates = new List<StockPlate>();

                foreach (Neststk_Row row in nestDorrevikTable)
                {
                    StockPlate plate = new StockPlate();
                    // A probe plate carrying only the format reference; Contains and IndexOf
                    // compare it through StockPlate equality to find an entry already built for
                    // the same stock.
                    plate.FormatReference = row.NST_FORMAT.EmptySiNull();
                    if (ishopRef.StockPlates.Contains(plate))
                    {
                        //Matière déjà référencée
                        plate = ishopRef.StockPlates[ishopRef.StockPlates.IndexOf(plate)];
                        // Merging adds the row's raw quantities: an entry with Quantity 7 and a
                        // row with NST_QTY 5 and NST_USED_QTY 2 give Quantity 12 and UsedQuantity
                        // raised by 2. Casting takes the latest row's value.
                        plate.Quantity += row.NST_QTY.ToInt32();
                        plate.UsedQuantity = plate.UsedQuantity + row.NST_USED_QTY.ToInt32();
                        plate.Casting = row.NST_CST.ToString();
                    }
                    else
                    {
                        plate.ProfileId = row.PRF_ID.ToInt32();
                        plate.Id = row.NST_ID.ToInt32();
                        // Without location text on the row, the name is looked up by LOC_ID in
                        // locationTable; if the table or the row is missing, StorageLocation stays
                        // unset.
                        if (row.NST_LOC == DBNull.Value)
                        {
                            if (locationTable != null)
                            {
                                NormeLin.Base.Location.Location_Row l = locationTable.FindPrimaryKey(row.LOC_ID.ToInt32());
                                if (l != null)
                                    plate.StorageLocation = l.LOC_NAM.ToStringValue();
                            }
                        }
                        else
                        {
                            plate.StorageLocation = row.NST_LOC.ToStringValue();
                        }

                        // The warehouse name comes from storageTable by STR_ID only when that
                        // table is loaded and the stock table reports storage support; otherwise
                        // the row's own NST_STR text is used.
                        if (storageTable != null && nestDorrevikTable.WithStorageTable())
                        {
                            NormeLin.Base.Storage.Storage_Row r = storageTable.FindPrimaryKey(row.STR_ID.ToInt32());
                            if (r != null)
                                plate.Warehouse = r.STR_NAM.ToStringValue();
                        }
                        else
                            plate.Warehouse = row.NST_STR.ToStringValue();
                        plate.Casting = row.NST_CST.ToStringValue();
                        plate.Length = row.NST_LEN.ToDouble();
                        plate.Width = row.NST_WDT.ToDouble();
                        // New plates store the remaining quantity and start with zero used, e.g.
                        // NST_QTY 10 and NST_USED_QTY 3 give Quantity 7 and UsedQuantity 0.
                        plate.Quantity = row.NST_QTY.ToInt32() - row.NST_USED_QTY.ToInt32();
                        plate.UsedQuantity = 0;
                        plate.StockType = row.NST_TYP.ToEnumType<StockType>(StockType.Stock);

                        plate.GapLeft = row.NST_GAP_LEFT.ToDouble();
                        plate.GapTop = row.NST_GAP_TOP.ToDouble();
                        plate.Comment1 = row.NST_CMT1.ToStringValue();
                        plate.Thickness = row.PRF_A.ToDouble();
                        plate.GapBottom = row.NST_GAP_BOTTOM.ToDouble();
                        plate.Comment2 = row.NST_CMT2.ToStringValue();
                        plate.GapRight = row.NST_GAP_RIGHT.ToDouble();
                        plate.Comment3 = row.NST_CMT3.ToStringValue();
                        // A zero profile thickness falls back to the material's thickness.
                        if (plate.Thickness == 0)
                        {
                            plate.Thickness = ishopRef.Thickness;
                        }
                        plate.MaterialCode = row.MAT_COD_NAM.ToString();
                        // An empty material code or name on the row falls back to the material's
                        // own values.
                        if (string.IsNullOrEmpty(plate.MaterialCode))
                            plate.MaterialCode = ishopRef.MaterialCode;
                        plate.MaterialName = row.MAT_NAM.ToString();
                        if (string.IsNullOrEmpty(plate.MaterialName))
                            plate.MaterialName = ishopRef.MaterialName;
                        plate.TreatmentName = row.TRT_NOM.ToStringValue();
                        plate.FinishName = row.PNT_NOM.ToStringValue();
                        plate.Commande = row.NST_ORD.ToStringValue();
                        // Priority is set only for positive values; zero or negative leaves the
                        // plate's default.
                        if (row.NST_PRI.ToInt32() > 0)
                        {
                            plate.Priority = row.NST_PRI.ToInt32();
                        }
                        if (!string.IsNullOrWhiteSpace(row.NST_FILENAME.ToStringValue(string.Empty)))
                        {
                            // The file name is resolved under the PLM_UPLOADED_FILES folder; for
                            // example, "part.dxf" is joined to that folder with the platform
                            // separator.
                            plate.FileName = System.IO.Path.Combine("PLM_UPLOADED_FILES", row.NST_FILENAME.ToStringValue());
                        }
                        plate.ProfileId = row.PRF_ID.ToInt32();
                        // Inserting at index 0 puts each new plate before earlier ones, so added
                        // rows end up in reverse order, ahead of plates already present.
                        ishopRef.StockPlates.Insert(0, plate);
                    }
                }
            }
            // The filter is cleared so later users of nestDorrevikTable see all rows.
            nestDorrevikTable.Filter = "";

            #region Ajout des barres commerciales en tant que stockplates fictifs
            // Commercial lengths are added only when the profile exists in profileTable.
            NormeLin.Base.Profile.Profile_Row profileRow = profileTable.FindPrimaryKey(profileId);
            if (profileRow != null)
            {
                NormeLin.Base.ProfileBizLength.ProfileBizLength_Table _blTable = GetProfileBizLengthTable();
                // The list is only created when biz lengths exist; the loop below is skipped
                // when _blTable is null.
                if (_blTable != null && !_blTable.IsEmpty())
                {
                    if (ishopRef.StockPlates == null)
                        ishopRef.StockPlates = new List<StockPlate>();
                }
                if (_blTable != null)
                foreach (NormeLin.Base.ProfileBizLength.ProfileBizLength_Row row in _blTable.GetLongueurCommerciale(profileRow))
                {
                    StockPlate plate = new StockPlate();
                    // The probe plate has default values. When equality finds a matching entry,
                    // only that entry's quantity is reset, and no duplicate is added.
                    if (!ishopRef.StockPlates.Contains(plate))
                    {
                        plate.ProfileId = profileRow.PRF_ID.ToInt32();
                        plate.StockType = 0;
                        plate.Thickness = profileRow.PRF_A.ToDouble();
                        plate.Quantity = 9999;
                        plate.UsedQuantity = 0;
                        // Each fictitious plate takes the current fakeId and then decrements the
                        // counter. Starting at n, the plates get n, n-1 and so on, and the caller
                        // continues from the next value.
                        plate.Id = fakeId--;
                        plate.IsBizLength = true;
                        if (plate.Thickness == 0)
                        {
                            plate.Thickness = ishopRef.Thickness;
                        }
                        plate.MaterialCode = ishopRef.MaterialCode;
                        plate.MaterialName = ishopRef.MaterialName;
                        if (ishopRef.MaterialId.HasValue)
                            plate.MaterialId = ishopRef.MaterialId.GetValueOrDefault();
                        // Fictitious plates differ only by length: Width is zero and Length is the
                        // commercial length PBL_LEN.
                        plate.Width = 0;
                        plate.Length = row.PBL_LEN.ToDouble();
                        ishopRef.StockPlates.Insert(0, plate);
                    }
                    else
                    {
                        plate = ishopRef.StockPlates[ishopRef.StockPlates.IndexOf(plate)];
                        plate.Quantity = 9999;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Logs the event, then shows one information box listing the materials under a translated
        /// header.
        /// </summary>
        private void ShowMaterialsMissingFromStock(IEnumerable<MaterialData> ishopRefs)
        {
            Log.WriteLog(LogEventType.Information, "FormNesting", "materialMissingFromStock", "");

            string message = Traduction.TradWord("MatériaussuivantsmanquantsdansleStockMatière") + "/" + Traduction.TradWord("Symb´ole/Profil");
            // Each material adds one line made of its WsName and ProfileName separated by a slash,
            // matching the header's two-part layout.
            foreach (MaterialData ir in ishopRefs)
                message += Environment.NewLine + ir.WsName + "/" + ir.ProfileName;

            ElnoRa.MessageBox.Show(message, Traduction.TradWord("MessagedInformation"), SP_Message_Image.Info);
        }
    }
}
