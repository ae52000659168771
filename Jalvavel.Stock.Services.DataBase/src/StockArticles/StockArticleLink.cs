/*
 * Describes a stock article as it moves through the service layer: a domain link whose two flag
 * enums select optional extra properties and linked collections to fill. Its thresholds are stored
 * in the base class's link store under the Thresholds flag.
 */
using ZalneBex.Core;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StorageThresholds;
using System.Collections.Generic;

namespace Jalvavel.Stock.Services.DataBase.StockArticles
{
    public class StockArticleLink : DomainLink<StockArticle, StockArticleLink.AdditionalProperties, StockArticleLink.ExpandLinks>
    {
        [System.Flags]
        public enum AdditionalProperties
        {
            None = 0,
            ProfileName = 1 << 0,
            ProfileIsPlate = 1 << 1,
            MaterialName = 1 << 2,
            TreatmentName = 1 << 3,
            PaintingName = 1 << 4,
            ProductName = 1 << 5,

            ProductFunctionalFamilyId = 1 << 6,
            ProductFunctionalFamilyName = 1 << 7,
            ValuationUnitName = 1 << 8,
            HasThresholds = 1 << 9, 

            /// <summary>
            /// All combines the ten single-bit flags, bits 0 to 9, giving 1023.
            /// </summary>
            All = ProfileName | ProfileIsPlate|MaterialName | TreatmentName | PaintingName | ProductName | ProductFunctionalFamilyId | ProductFunctionalFamilyName | ValuationUnitName | HasThresholds,
        }

        [System.Flags]
        public enum ExpandLinks
        {
            None = 0,
            Thresholds = 1 << 0, 

            All = 3,
        }

        /// <summary>
        /// Getter and setter share the ExpandLinks.Thresholds key, so a value set here is the one
        /// read back.
        /// </summary>
        public IEnumerable<StorageThresholdLink> Thresholds
        {
            get => GetLink<IEnumerable<StorageThresholdLink>>(ExpandLinks.Thresholds);
            set => SetLink(ExpandLinks.Thresholds, value);
        }
    }
}
