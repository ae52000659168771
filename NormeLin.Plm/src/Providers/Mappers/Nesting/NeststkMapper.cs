/*
 * Converts nesting stock data in both directions between generated Neststk_Row records and Neststk
 * objects. NeststkRowToNeststk copies one row into an object obtained through MapperHelper, and
 * NeststkTableToNeststkList applies it to every row of a table. NeststkToNeststkRow writes an
 * INeststk back into an existing row, and NeststkToNewNeststkRow does the same into a freshly
 * constructed row. The two directions use the same column-to-property pairs, so a column added to
 * one side needs matching lines on the other.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Neststk;
using Jalvavel.Logic.Objects.Nesting;
using System;

namespace NormeLin.Plm.Providers.Mappers.Nesting
{
    /// <summary>
    /// Holds only static mapping methods and keeps no state, so calls can come in any order.
    /// </summary>
    class NeststkMapper
    {
        /// <summary>
        /// Returns null when the row is null; otherwise every mapped property of the returned
        /// object is overwritten from the row, except StockType in one case noted below.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Nesting.Neststk NeststkRowToNeststk(Neststk_Row neststkRow)
        {
            Jalvavel.Logic.Objects.Nesting.Neststk neststk = null;

            if (neststkRow != null)
            {
                // The object comes from MapperHelper rather than a constructor, and all the
                // assignments below are applied to that instance.
                neststk = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Nesting.Neststk>(neststkRow);

                // Id, NestingId, ProfileId, RevisionNumber and StandardGap are non-nullable, so
                // these conversions pass default(int), which is 0, as the default argument, while
                // the other numeric columns use the Nullable conversions.
                neststk.Id = neststkRow.NST_ID.ToInt32(default(int));
                neststk.DrawingId = neststkRow.DWG_ID.ToInt32Nullable();
                neststk.Width = neststkRow.NST_WDT.ToDoubleNullable();
                // StockType is assigned only when the type column converts to a value of 0 or
                // more; for a value of -1 the assignment is skipped and StockType keeps whatever
                // the referenced object already held.
                if (neststkRow.NST_TYP.ToInt32(default(int)) >= 0)
                    neststk.StockType = neststkRow.NST_TYP.ToEnumType<ValvoNia.Base.Enums.StockType>();
                neststk.StorageId = neststkRow.STR_ID.ToInt32Nullable();
                neststk.LocationId = neststkRow.LOC_ID.ToInt32Nullable();
                neststk.NestingId = neststkRow.NES_ID.ToInt32(default(int));
                neststk.MaterialId = neststkRow.MAT_ID.ToInt32Nullable();
                neststk.TopGap = neststkRow.NST_GAP_TOP.ToDoubleNullable();
                neststk.BottomGap = neststkRow.NST_GAP_BOTTOM.ToDoubleNullable();
                neststk.Quantity = neststkRow.NST_QTY.ToInt32Nullable();
                neststk.Length = neststkRow.NST_LEN.ToDoubleNullable();
                neststk.ExternalLength = neststkRow.NST_LEX.ToDoubleNullable();
                neststk.ProfileId = neststkRow.PRF_ID.ToInt32(default(int));
                neststk.ProjectId = neststkRow.COM_ID.ToInt32Nullable();
                neststk.Tolerance = neststkRow.NST_TOL.ToDoubleNullable();
                neststk.LinkId = neststkRow.LNK_ID.ToInt32Nullable();
                // Unit, Rotation, LockFlag, CutToLength and ImportFlag are converted with the
                // enum's default value passed as the argument.
                neststk.Unit = neststkRow.NST_UNI.ToEnumType(default(ValvoNia.Base.Enums.Unite));
                neststk.Format = neststkRow.NST_FORMAT.ToTrimNullable();
                neststk.DeliveryDate = neststkRow.NST_DATE_LIV.ToDateTimeNullable();
                neststk.Rotation = neststkRow.NST_ROT.ToEnumType(default(ZalneBex.Enums.Nesting.NestingStockRotation));
                neststk.LockFlag = neststkRow.NST_LCK.ToEnumType(default(ZalneBex.Enums.Nesting.NestingStockLock));
                neststk.CutToLength = neststkRow.NST_CTL.ToEnumType(default(ZalneBex.Enums.Nesting.NestingStockCutToLength));
                neststk.Order = neststkRow.NST_ORD.ToTrimNullable();
                neststk.LeftGap = neststkRow.NST_GAP_LEFT.ToDoubleNullable();
                neststk.RightGap = neststkRow.NST_GAP_RIGHT.ToDoubleNullable();
                neststk.Supplier = neststkRow.NST_SUP.ToTrimNullable();
                neststk.Comment1 = neststkRow.NST_CMT1.ToTrimNullable();
                neststk.Comment2 = neststkRow.NST_CMT2.ToTrimNullable();
                neststk.Comment3 = neststkRow.NST_CMT3.ToTrimNullable();
                neststk.Certificate = neststkRow.NST_CER.ToTrimNullable();
                neststk.ExternalReference = neststkRow.NST_REF.ToTrimNullable();
                neststk.RevisionNumber = neststkRow.NST_REV.ToInt32(default(int));
                neststk.Guid = neststkRow.NST_GUID.ToTrimNullable();                
                neststk.Filename = neststkRow.NST_FILENAME.ToTrimNullable();                
                neststk.StandardGap = neststkRow.NST_STD_GAP.ToInt32(default(int));
                neststk.ImportFlag = neststkRow.NST_IMP.ToEnumType(default(ZalneBex.Enums.Nesting.NestingStockImportOrigin));
                neststk.TrackingNumber = neststkRow.NST_CST.ToTrimNullable();
                neststk.PlateOffcutId = neststkRow.PLO_ID.ToInt32Nullable();
                neststk.TreatmentId = neststkRow.TRT_ID.ToInt32Nullable();
                neststk.ContractId = neststkRow.CNT_ID.ToInt32Nullable();
                neststk.StorageName = neststkRow.NST_STR.ToTrimNullable();
                neststk.LocationName = neststkRow.NST_LOC.ToTrimNullable();
                neststk.ReceptionDate = neststkRow.NST_DRE.ToDateTimeNullable();
                neststk.NextDeliveryDate = neststkRow.NST_NEXT_DATE_LIV.ToDateTimeNullable();
                neststk.CountryId = neststkRow.CTY_ID.ToInt32Nullable();
                neststk.Priority = neststkRow.NST_PRI.ToInt32Nullable();
                neststk.BundleNestingId = neststkRow.BDN_ID.ToInt32Nullable();
                neststk.BundleStockId = neststkRow.BDS_ID.ToInt32Nullable();
                neststk.OriginId = neststkRow.NST_CLEIMP.ToTrimNullable();
                // BarsQuantity is the one value mapped here that NeststkToNeststkRow does not
                // write back to the row.
                neststk.BarsQuantity = neststkRow.BarsQuantity.ToInt32Nullable();
            }

            return neststk;
        }

        /// <summary>
        /// Returns null, not an empty list, both for a null table and for a table with no rows, so
        /// callers must check for null before iterating.
        /// </summary>
        internal static NeststkList NeststkTableToNeststkList(Neststk_Table neststkTable)
        {
            NeststkList neststkList = null;

            if (neststkTable != null)
            {
                if (neststkTable.Count > 0)
                {
                    neststkList = new NeststkList();

                    // Rows are mapped in the table's enumeration order, and each row goes through
                    // NeststkRowToNeststk.
                    foreach (Neststk_Row neststkRow in neststkTable)
                    {
                        neststkList.Add(NeststkRowToNeststk(neststkRow));
                    }
                }
            }

            return neststkList;
        }

        /// <summary>
        /// Neither argument is checked, so a null neststk or row throws a NullReferenceException on
        /// the first assignment. The row's previous values are overwritten column by column.
        /// </summary>
        internal static void NeststkToNeststkRow(INeststk neststk, Neststk_Row neststkRow)
        {
            // The row keeps a reference to the object it was filled from.
            neststkRow.LogicObject = neststk;
            neststkRow.NST_ID = neststk.Id;
            neststkRow.DWG_ID = neststk.DrawingId;
            neststkRow.NST_WDT = neststk.Width;
            // Enum properties are stored as integers: most are cast to int? so the nullable
            // columns accept them, and ImportFlag at NST_IMP is cast to a plain int.
            neststkRow.NST_TYP = (int?)neststk.StockType;
            neststkRow.STR_ID = neststk.StorageId;
            neststkRow.LOC_ID = neststk.LocationId;
            neststkRow.NES_ID = neststk.NestingId;
            neststkRow.MAT_ID = neststk.MaterialId;
            neststkRow.NST_GAP_TOP = neststk.TopGap;
            neststkRow.NST_GAP_BOTTOM = neststk.BottomGap;
            neststkRow.NST_QTY = neststk.Quantity;
            neststkRow.NST_LEN = neststk.Length;
            neststkRow.NST_LEX = neststk.ExternalLength;
            neststkRow.PRF_ID = neststk.ProfileId;
            neststkRow.COM_ID = neststk.ProjectId;
            neststkRow.NST_TOL = neststk.Tolerance;
            neststkRow.LNK_ID = neststk.LinkId;
            neststkRow.NST_UNI = (int?)neststk.Unit;
            neststkRow.NST_FORMAT = neststk.Format;
            neststkRow.NST_DATE_LIV = neststk.DeliveryDate;
            neststkRow.NST_ROT = (int?)neststk.Rotation;
            neststkRow.NST_LCK = (int?)neststk.LockFlag;
            neststkRow.NST_CTL = (int?)neststk.CutToLength;
            neststkRow.NST_ORD = neststk.Order;
            neststkRow.NST_GAP_LEFT = neststk.LeftGap;
            neststkRow.NST_GAP_RIGHT = neststk.RightGap;
            neststkRow.NST_SUP = neststk.Supplier;
            neststkRow.NST_CMT1 = neststk.Comment1;
            neststkRow.NST_CMT2 = neststk.Comment2;
            neststkRow.NST_CMT3 = neststk.Comment3;
            neststkRow.NST_CER = neststk.Certificate;
            neststkRow.NST_REF = neststk.ExternalReference;
            neststkRow.NST_REV = neststk.RevisionNumber;
            neststkRow.NST_GUID = neststk.Guid;            
            neststkRow.NST_FILENAME = neststk.Filename;            
            neststkRow.NST_STD_GAP = neststk.StandardGap;
            neststkRow.NST_IMP = (int)neststk.ImportFlag;
            neststkRow.NST_CST = neststk.TrackingNumber;
            neststkRow.PLO_ID = neststk.PlateOffcutId;
            neststkRow.TRT_ID = neststk.TreatmentId;
            neststkRow.CNT_ID = neststk.ContractId;
            neststkRow.NST_STR = neststk.StorageName;
            neststkRow.NST_LOC = neststk.LocationName;
            neststkRow.NST_DRE = neststk.ReceptionDate;
            neststkRow.NST_NEXT_DATE_LIV = neststk.NextDeliveryDate;
            neststkRow.CTY_ID = neststk.CountryId;
            neststkRow.NST_PRI = neststk.Priority;
            neststkRow.BDN_ID = neststk.BundleNestingId;
            neststkRow.BDS_ID = neststk.BundleStockId;
            // BarsQuantity is not written here, so it is not carried from the object to the row.
            neststkRow.NST_CLEIMP = neststk.OriginId;
        }

        /// <summary>
        /// The table is used only to build the new row, which this method returns without adding it
        /// to the table.
        /// </summary>
        internal static Neststk_Row NeststkToNewNeststkRow(INeststk neststk, Neststk_Table neststkTable)
        {
            Neststk_Row newNeststkRow = new Neststk_Row(neststkTable.GetTable());
            // Filling goes through NeststkToNeststkRow, so new and existing rows get the same
            // column values and the same LogicObject link.
            NeststkToNeststkRow(neststk, newNeststkRow);

            return newNeststkRow;
        }
    }
}
