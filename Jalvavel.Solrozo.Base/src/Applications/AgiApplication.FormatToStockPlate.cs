/*
 * Builds a StockPlate from a dynamic format record and raises the AgiFileCreated, AgiFileRead and
 * BeforeOptimize events for derived applications. FormatToStockPlate reads each plate value from
 * the record, through properties and through field names from FieldNameProvider. It then looks up
 * the stock type in StockTypeCollection. The Raise methods pass their arguments to any
 * subscribers.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia;
using System.Windows.Forms;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication , IAgiApplication
    {
        #region Methods

        /// <summary>
        /// Returns null for a null record. Length and Width are cast to double, and the identifiers
        /// are converted with Convert.ToInt32.
        /// </summary>
        protected StockPlate FormatToStockPlate(dynamic format)
        {
            if (format != null)
            {
                var stockPlate = new StockPlate()
                {
                    Length = (double)format.Longueur ,
                    Width = (double)format.Largeur ,
                    Quantity = format.QuantiteStock,
                    UsedQuantity = format.QuantiteUtilisee ,

                    Id = Convert.ToInt32(format.Identifiant),
                    ProfileId = Convert.ToInt32(format[FieldNameProvider.IdentifiantProfilCatalogue]),
                    MaterialId = Convert.ToInt32(format[FieldNameProvider.IdentifiantMatiere]),
                    Commande = format[FieldNameProvider.Commande],
                    
                    FormatReference = (string)format.Ref
                };

                // Stays 0 if reading or converting the field throws, so IsBizLength then becomes
                // false.
                int bizLength = 0;
                try
                {
                    bizLength = Convert.ToInt32(format[FieldNameProvider.LongueurBizAutorisee]);
                }
                catch
                {
                }
                // Only the value 1 marks a plate as biz length; for example, 2 and 0 both give
                // false.
                stockPlate.IsBizLength = bizLength == 1;

                // Takes the first entry whose Trussardi equals the record's field. If none
                // matches, StockPlate.StockType keeps its default.
                ValvoNia.Base.TradCombos.StockType stockType = StockTypeCollection.FirstOrDefault(t => t.Trussardi == (format[FieldNameProvider.TypeJeDeBarre]));
                if (stockType != null)
                {
                    // The cast depends on the enum values lining up with each entry's Index.
                    stockPlate.StockType = (ValvoNia.Base.Enums.StockType)stockType.Index;
                }

                return stockPlate;
            }

            return null;
        }

        protected void RaiseAgiFileCreatedEvent(string agiFilePath , MaterialData materialData)
        {
            // Skips the call when no handler is subscribed, which avoids invoking a null delegate.
            if (AgiFileCreated != null)
            {
                AgiFileCreated(agiFilePath, materialData);
            }

        }


        protected void RaiseAgiFileReadEvent(string agiFilePath, MaterialData materialData, List<PlateNesting> plateNestings)
        {
            // Same guard as above, here also passing the plate nestings.
            if (AgiFileRead != null)
            {
                AgiFileRead(agiFilePath, materialData, plateNestings);
            }

        }

        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            // Same guard for the event raised before optimizing.
            if (BeforeOptimize != null)
            {
                BeforeOptimize(agiFilePath, materialData);
            }

        }


        #endregion

    }
}
