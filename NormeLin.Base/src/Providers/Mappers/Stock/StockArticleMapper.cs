/*
 * Converts stock article data between the data-layer rows of StockArticle_Table and the Jalvavel
 * stock article objects, in both directions. Reading starts in
 * StockArticleTableToStockArticleList, which passes each row to StockArticleRowToStockArticle;
 * that method copies the scalar columns and builds the related profile, equality profile,
 * material, treatment, product and valuation unit objects from joined columns of the same row.
 * Writing goes through ToNewRow, which creates a row for a table and fills it with
 * ToStockArticleRow, or ToStockArticleRow can be called directly to update an existing row.
 */
using ValvoNia.Base.Enums;

using ValvoNia.Base.Extensions;

using NormeLin.Base.StockArticle;

using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;

using ZalneBex.Enums;

using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    using StockArticle = Jalvavel.Logic.Objects.Stock.StockArticle;
    using Material = Jalvavel.Logic.Objects.Base.Material;
    using Product = Jalvavel.Logic.Objects.Base.Product;
    using Profile = Jalvavel.Logic.Objects.Base.Profile;
    using Treatment = Jalvavel.Logic.Objects.Base.Treatment;
    using Unit = Jalvavel.Logic.Objects.Base.Unit;

    public static class StockArticleMapper
    {
        #region Methods

        /// <summary>
        /// Returns null for a null row. Otherwise it fills the instance obtained from
        /// MapperHelper.GetLogicObjectReference, so later changes to the returned object depend on
        /// how that helper supplies it.
        /// </summary>
        internal static StockArticle StockArticleRowToStockArticle(this StockArticle_Row stockArticleRow)
        {
            if (stockArticleRow is null)
            {
                return null;
            }

            var stockArticle = MapperHelper.GetLogicObjectReference<StockArticle>(stockArticleRow);

            stockArticle.Id = stockArticleRow.STA_ID.ToInt32();
            stockArticle.Name = stockArticleRow.STA_NAM.ToTrim();
            stockArticle.ExtKey = stockArticleRow.STA_EXT_KEY.ToTrim();
            // The foreign keys are kept as nullable ints here, and the blocks below use them to
            // decide which related objects exist.
            stockArticle.MaterialId = stockArticleRow.MAT_ID.ToInt32Nullable();
            stockArticle.ProfileId = stockArticleRow.PRF_ID.ToInt32Nullable();
            stockArticle.ProductId = stockArticleRow.PRD_ID.ToInt32Nullable();
            stockArticle.TreatmentId = stockArticleRow.TRT_ID.ToInt32Nullable();
            stockArticle.PaintingId = stockArticleRow.PNT_ID.ToInt32Nullable();
            stockArticle.PceId = stockArticleRow.PCE_ID.ToInt32Nullable();
            stockArticle.ValuationUnitId = stockArticleRow.UNIT_VAL.ToInt32Nullable();
            stockArticle.ThresholdFlag = stockArticleRow.HAS_STORAGE_THRESHOLD.ToBoolean();

            // A lifted comparison on a nullable int is false when the value is null, so a null or
            // non-positive ProfileId leaves Profile unset. For example, PRF_ID null gives
            // ProfileId null, and no Profile is built.
            if (stockArticle.ProfileId > 0)
            {
                stockArticle.Profile = new Profile
                {
                    Id = stockArticleRow.PRF_ID.ToInt32(),
                    ScrapLength = stockArticleRow.PRF_SCRAP.ToDoubleEx(),
                    Weight = stockArticleRow.PRF_PDS.ToDoubleEx(),

                    Description = stockArticleRow.PRF_DES.ToTrimNullable(),
                    Name = stockArticleRow.PRF_NAM.ToTrimNullable(),
                    Category = stockArticleRow.PRF_CAT.ToEnumType(Profile_Category.Undefined),
                    Unit = stockArticleRow.PRF_UNI.ToEnumType(Unite.Unkown)
                };
            }

            // Unlike the other blocks, this test reads PRF_EQL_ID straight from the row, because
            // the article has no separate equality profile id property set above.
            if (stockArticleRow.PRF_EQL_ID.ToInt32() > 0)
            {
                stockArticle.EqualityProfile = new Profile
                {
                    Name = stockArticleRow.PRF_EQL_NAM.ToTrimNullable(),
                    Description = stockArticleRow.PRF_EQL_DES.ToTrimNullable(),
                    Category = stockArticleRow.PRF_EQL_CAT.ToEnumType(Profile_Category.Undefined),
                    Weight = stockArticleRow.PRF_EQL_PDS.ToDoubleEx(),
                    Id = stockArticleRow.PRF_EQL_ID.ToInt32(),
                    Unit = stockArticleRow.PRF_EQL_UNI.ToEnumType(Unite.Unkown)
                };
            }

            if (stockArticle.MaterialId > 0)
            {
                stockArticle.Material = new Material
                {
                    Id = stockArticleRow.MAT_ID.ToInt32(),
                    Description = stockArticleRow.MAT_DES.ToTrimNullable(),
                    Name = stockArticleRow.MAT_NAM.ToTrimNullable(),
                    Density = stockArticleRow.MAT_DENS.ToDoubleEx(),
                };
            }

            if (stockArticle.TreatmentId > 0)
            {
                stockArticle.Treatment = new Treatment
                {
                    Id = stockArticleRow.TRT_ID.ToInt32(),
                    Name = stockArticleRow.TRT_NOM.ToTrimNullable(),
                    Description = stockArticleRow.TRT_DES.ToTrimNullable(),
                };
            }

            if (stockArticle.ProductId > 0)
            {
                stockArticle.Product = new Product
                {
                    Id = stockArticleRow.PRD_ID.ToInt32(),
                    Name = stockArticleRow.PRD_NAME.ToTrimNullable(),
                    UnitaryWeight = stockArticleRow.PRD_UNI_WEIGHT.ToDouble()
                };
            }

            // The valuation unit is built only when UNIT_VAL gives a positive id. Its name is read
            // with ToTrimNullable, while its category and symbol use ToTrim.
            if (stockArticle.ValuationUnitId > 0)
            {
                stockArticle.ValuationUnit = new Unit
                {
                    Id = stockArticleRow.UNIT_VAL.ToInt32(),
                    Name = stockArticleRow.UNIT_VAL_NAME.ToTrimNullable(),
                    Category = stockArticleRow.UNIT_VAL_CAT.ToTrim(),
                    Coefficient = stockArticleRow.UNIT_VAL_COEF.ToDouble(),
                    Symbol = stockArticleRow.UNIT_VAL_SYMB.ToTrim()
                };
            }

            return stockArticle;
        }

        /// <summary>
        /// A null table gives null, and an empty table gives an empty list, so callers must handle
        /// both results.
        /// </summary>
        internal static List<IStockArticle> StockArticleTableToStockArticleList(StockArticle_Table stockArticleTable)
        {
            List<IStockArticle> stockArticles = null;

            if (!(stockArticleTable is null))
            {
                stockArticles = new List<IStockArticle>();

                if (stockArticleTable.Count > 0)
                {
                    foreach (var stockArticleRow in stockArticleTable)
                    {
                        stockArticles.Add(StockArticleRowToStockArticle(stockArticleRow));
                    }
                }
            }

            return stockArticles;
        }

        /// <summary>
        /// Writes the article's keys, name, external key and valuation unit into an existing row
        /// and links the row back to the article through LogicObject. Neither argument is checked
        /// for null.
        /// </summary>
        internal static void ToStockArticleRow(this IStockArticle stockArticle, StockArticle_Row stockArticleRow)
        {
            // When a related object is attached, its Id wins over the scalar id property. For
            // example, Profile.Id 7 and ProfileId 3 write 7 to PRF_ID. The product, painting and
            // PCE keys always come from the scalar properties only.
            var profileId = stockArticle.Profile?.Id ?? stockArticle.ProfileId;
            var materialId = stockArticle.Material?.Id ?? stockArticle.MaterialId;
            var treatmentId = stockArticle.Treatment?.Id ?? stockArticle.TreatmentId;
            var unitId = stockArticle.ValuationUnit?.Id ?? stockArticle.ValuationUnitId;

            stockArticleRow.MAT_ID = materialId.ToIdValue();
            stockArticleRow.PRD_ID = stockArticle.ProductId.ToIdValue();
            stockArticleRow.PRF_ID = profileId.ToIdValue();
            stockArticleRow.TRT_ID = treatmentId.ToIdValue();
            stockArticleRow.PNT_ID = stockArticle.PaintingId.ToIdValue();
            stockArticleRow.PCE_ID = stockArticle.PceId.ToIdValue();
            stockArticleRow.LogicObject = stockArticle;

            // A blank or whitespace name leaves the row's current STA_NAM unchanged instead of
            // clearing it.
            if (!string.IsNullOrWhiteSpace(stockArticle.Name))
            {
                stockArticleRow.STA_NAM = stockArticle.Name.ToTrim();
            }

            // The external key is copied without trimming, and it is written even when null or
            // empty, unlike the name.
            stockArticleRow.STA_EXT_KEY = stockArticle.ExtKey;
            stockArticleRow.UNIT_VAL = unitId.ToIdValue();
        }

        /// <summary>
        /// Builds a row from the table's underlying DataTable obtained through GetTable, then fills
        /// it through ToStockArticleRow.
        /// </summary>
        public static StockArticle_Row ToNewRow(this IStockArticle stockArticle, StockArticle_Table stockArticleTable)
        {
            StockArticle_Row stockArticleRow = new StockArticle_Row(stockArticleTable.GetTable());
            stockArticle.ToStockArticleRow(stockArticleRow);
            return stockArticleRow;
        }

        #endregion Methods
    }
}
