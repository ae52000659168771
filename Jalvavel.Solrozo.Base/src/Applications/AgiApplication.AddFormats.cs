/*
 * Copies stock plates into entries of a dynamic formats collection, in a set order. Plates are
 * grouped by priority, with a missing priority treated as 9999 so it sorts last. Within each group
 * they are taken by stock type, then the remaining plates, each batch sorted by length and then
 * width. Each plate then becomes one entry carrying its size, quantities, margins, material and
 * user data, and is passed on to AddFormatNew.
 */
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication, IDisposable
    {
        #region protected methods

        protected void AddFormats(dynamic agiFormats, List<StockPlate> stockPlates)
        {
            // A null or empty list adds no entries.
            if (stockPlates != null && stockPlates.Count > 0)
            {
                // GroupBy keeps the order in which keys first appear, so sorting first makes the
                // groups come out in ascending priority; for example, 1, then 5, then null as
                // 9999.
                var stockPlateGroups = stockPlates.OrderBy(plt => plt.Priority.GetValueOrDefault(9999)).GroupBy(st => st.Priority.GetValueOrDefault(9999));
                List<StockPlate> orderedStockPlates = new();
                //Order The Stock plates
                foreach (var plates in stockPlateGroups)
                {
                    orderedStockPlates.AddRange(FilterBy([.. plates], dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.RivetProfil));
                    orderedStockPlates.AddRange(FilterBy([.. plates], dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.MainMaterial));
                    orderedStockPlates.AddRange(FilterBy([.. plates], dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.CottrellMaterial));
                    orderedStockPlates.AddRange(FilterBy([.. plates], dorrevikPlt => dorrevikPlt.StockType == ValvoNia.Base.Enums.StockType.WallMaterial));
                    // Catches plates of any other stock type; it runs after the four typed passes,
                    // so nothing is added twice.
                    orderedStockPlates.AddRange(FilterBy([.. plates], dorrevikPlt => !orderedStockPlates.Contains(dorrevikPlt)));
                }

                foreach (StockPlate plt in orderedStockPlates)
                {
                    dynamic agiFiche = agiFormats.AddEntry(plt.Length, plt.Width);
                    agiFiche.Name = plt.Id.ToString();
                    agiFiche.Designation = plt.FileName;
                    agiFiche.Qte_tot_init = plt.Quantity;
                    agiFiche.Nbr_Plt_Util = plt.UsedQuantity;
                    agiFiche.SetContour(plt.GapLeft, plt.GapRight, plt.GapBottom, plt.GapTop);
                    agiFiche.SetMaterial("", plt.MaterialName);
                    agiFiche.SetUserData("FormatParLot", plt.ProfileId);
                    agiFiche.SetUserData("DMAParMater", plt.MaterialId);
                    // The boolean is written as 1 or 0.
                    agiFiche.SetUserData("EstDebit", plt.IsBizLength ? 1 : 0);
                    agiFiche.SetUserData("Rem1", plt.Commande.ToASCII(encoder));
                    // A priority is written only when it is positive; null, zero and negative
                    // values leave it unset.
                    if (plt.Priority != null)
                    {
                        if (plt.Priority > 0)
                        {
                            agiFiche.SetUserData("Priority", plt.Priority.Value);
                        }
                    }
                    // Runs after the standard fields are set, so it sees a filled entry.
                    this.AddFormatNew(agiFiche, plt);
                }
                IEnumerable<StockPlate> FilterBy(List<StockPlate> stockPlateList, Predicate<StockPlate> dorrevikCondition)
                    => stockPlateList.Where(dorrevikPlt => dorrevikCondition(dorrevikPlt)).OrderBy(dorrevikPlt => dorrevikPlt.Length).ThenBy(dorrevikPlt => dorrevikPlt.Width);
            }
        }

        #endregion
    }
}
