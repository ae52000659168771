/*
 * Copies a stock plate's descriptive fields into a dynamically typed format object by calling its
 * StockRef member with a key built from BitmaskedFormat and the field text converted by ToASCII
 * with the class's encoder. The stock type's text comes from StockTypeCollection by matching
 * NumText to the plate's StockType. Priority is written only when positive. Each item of the
 * optional nestings sequence is then passed to UpdateAgiBoundingInfos with the same plate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Single;
using ValvoNia.UI;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract partial class AgiApplication : ActcutBaseApplication
    {
        #region Methods

        /// <summary>
        /// agiFormat is dynamic, so StockRef is bound at runtime; a format object without a
        /// matching StockRef overload fails only when the call runs, not at compile time.
        /// </summary>
        protected void UpdateAgiFormatInfos(dynamic agiFormat, StockPlate stockPlate, IEnumerable agiNestings = null)
        {
            // If either argument is null, the method writes nothing and does not visit the
            // nestings, even when some are given.
            if (agiFormat != null && stockPlate != null)
            {
                // FirstOrDefault takes the first entry whose NumText equals the plate's StockType;
                // with no match only the stock type key is skipped, and the other fields are still
                // written.
                var stockType = StockTypeCollection.FirstOrDefault(v => v.NumText == stockPlate.StockType);
                if (stockType != null)
                {
                    // Complete stock designation
                    agiFormat.StockRef(new BitmaskedFormat(0, 2, true).ToString(), stockType.TradText.ToASCII(encoder));
                }
                // Each following call writes one plate field whatever its content; the integer
                // given to BitmaskedFormat selects the key, and some calls also pass true as a
                // second argument.
                agiFormat.StockRef(new BitmaskedFormat(7).ToString(), stockPlate.Warehouse.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(8).ToString(), stockPlate.StorageLocation.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(11).ToString(), stockPlate.Casting.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(12).ToString(), stockPlate.CastingProduction.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(15).ToString(), stockPlate.TreatmentName.ToASCII(encoder));

                agiFormat.StockRef(new BitmaskedFormat(16).ToString(), stockPlate.Comment1.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(17).ToString(), stockPlate.Comment2.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(18, true).ToString(), stockPlate.Comment3.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(19, true).ToString(), stockPlate.Commande.ToASCII(encoder));

                agiFormat.StockRef(new BitmaskedFormat(20, true).ToString(), stockPlate.CertificateNumber.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(21, true).ToString(), stockPlate.HeatNumber.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(22, true).ToString(), stockPlate.ControlNumber.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(23, true).ToString(), stockPlate.RollingNumber.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(24, true).ToString(), stockPlate.Supplier.ToASCII(encoder));

                agiFormat.StockRef(new BitmaskedFormat(25).ToString(), stockPlate.CertificateNumberProd.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(26).ToString(), stockPlate.HeatNumberProd.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(27).ToString(), stockPlate.ControlNumberProd.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(28).ToString(), stockPlate.RollingNumberProd.ToASCII(encoder));
                agiFormat.StockRef(new BitmaskedFormat(29).ToString(), stockPlate.SupplierProd.ToASCII(encoder));

                // A priority of zero or below sends no value for this key.
                if (stockPlate.Priority > 0)
                {
                    // Priority is passed without ToASCII conversion, unlike the text fields.
                    agiFormat.StockRef(new BitmaskedFormat(31).ToString(), stockPlate.Priority);
                }

                // Null nestings means only the plate fields are written; an empty sequence has the
                // same effect.
                if (agiNestings != null)
                {
                    foreach (dynamic agiNesting in agiNestings)
                    {
                        // Every nesting is updated from the same plate, after all plate fields
                        // have been written.
                        UpdateAgiBoundingInfos(agiNesting, stockPlate);
                    }
                }
            }
        }

        #endregion
    }
}
