/*
 * Stock article definition: name, external key, optional profile, material, treatment, product and
 * valuation unit as ids and objects, storage thresholds and a flag, plus one method that returns
 * the article type.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockArticle : ILogicObject, ILogicObjectInsert
    {
        string Name { get; set; }
        string ExtKey { get; set; }
        int? ProfileId { get; set; }
        IProfile Profile { get; set; }
        /// <summary>
        /// No id member backs EqualityProfile, unlike Profile.
        /// </summary>
        IProfile EqualityProfile { get; set; }
        int? MaterialId { get; set; }
        IMaterial Material { get; set; }
        int? TreatmentId { get; set; }
        ITreatment Treatment { get; set; }
        int? PaintingId { get; set; }
        int? ProductId { get; set; }
        IProduct Product { get; set; }
        int? PceId { get; set; }
        int? ValuationUnitId { get; set; }
        IUnit ValuationUnit { get; set; }
        /// <summary>
        /// An IEnumerable may be lazy, so enumerating it twice can repeat work.
        /// </summary>
        IEnumerable<IStorageThreshold> StorageThresholds { get; set; }
        bool ThresholdFlag { get; set; }
        StockArticleType GetStockArticleType();
    }
}
