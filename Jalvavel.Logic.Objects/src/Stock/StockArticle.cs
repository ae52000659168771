/*
 * Describes a stock article. It refers to profile, material, treatment, painting, product, catalog
 * part and valuation unit by nullable ids, next to optional object references and storage
 * thresholds. GetStockArticleType works out the article's kind from which ids are positive. Clone
 * returns a shallow copy.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
using System.Diagnostics;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, ProfileId={this.ProfileId}, MaterialId={this.MaterialId}, TreatmentId={this.TreatmentId}, ExtKey={this.ExtKey}")]
    public class StockArticle : LogicObjectInsert, IStockArticle
    {
        public string Name { get; set; }

        public string ExtKey { get; set; }

        public int? ProfileId { get; set; }

        public IProfile Profile { get; set; }

        public IProfile EqualityProfile { get; set; }

        public int? MaterialId { get; set; }

        public IMaterial Material { get; set; }

        public int? TreatmentId { get; set; }

        public ITreatment Treatment { get; set; }

        public int? PaintingId { get; set; }

        public int? ProductId { get; set; }

        public IProduct Product { get; set; }

        public int? PceId { get; set; }

        public int? ValuationUnitId { get; set; }

        public IUnit ValuationUnit { get; set; }

        public IEnumerable<IStorageThreshold> StorageThresholds { get; set; }

        public bool ThresholdFlag { get; set; }

        public object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares Profile, Material, StorageThresholds
            // and the other referenced objects with the original.
            return (StockArticle)this.MemberwiseClone();
        }


        public StockArticleType GetStockArticleType()
        {
            StockArticleType retVal = StockArticleType.Unknown;
            // Lifted comparisons treat a null id as not positive. The checks run in a fixed
            // priority. For example, ProfileId 5 with a null MaterialId and ProductId 3 gives
            // Product, and ProductId 3 with PceId 7 also gives Product.
            if (ProfileId > 0 && MaterialId > 0)
            {
                retVal = StockArticleType.Profile;
            }
            else if (ProductId > 0)
            {
                retVal = StockArticleType.Product;
            }
            else if (PceId > 0)
            {
                retVal = StockArticleType.CatalogPart;
            }
            // Unknown when none of the ids is positive.
            return retVal;
        }
    }
}
