/*
 * Holds one nesting job's data: project entities, bars, stock bars, gap settings and production
 * options. The constructor starts every list empty so callers can add to them at once. It also
 * hands out a sequential number for each distinct key, and can report whether any stock bar
 * carries a country.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Jalvavel.Processes.Base.Nesting
{
    [DebuggerDisplay("Name={this.Name}, Description={this.Description}")]
    public class MefEntity
    {
        public string Name { get; set; }

        public int NestingId { get; set; }

        public int MefId { get; set; }

        public string Description { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }

        public string Comment3 { get; set; }

        public List<ProjectEntity> Entities { get; set; }

        public List<BarEntity> Bars { get; set; }

        public List<StockBarEntity> StockBars { get; set; }

        public string ExternalID { get; set; }

        public bool PrepareSheets { get; set; }

        public List<NestingGap> NestingGaps { get; set; }

        public CheckProductionMode CheckProductionMode { get; set; }

        public DateTime? ProductionDate { get; set; }

        public MefEntity()
        {
            Entities = new List<ProjectEntity>();
            NestingId = 0;
            MefId = 0;
            PrepareSheets = true;
            Bars = new List<BarEntity>();
            StockBars = new List<StockBarEntity>();
            NestingGaps = new List<NestingGap>();
        }

        public int GetEntitiesCount()
        {
            // Counts each bar, each top-level entity and every entity held inside a bar; for
            // example, 2 bars holding 3 and 1 entities plus 4 top-level entities gives 2 + 4 + 4 =
            // 10.
            return Bars.Count + Entities.Count + Bars.Sum(be => be.Entities.Count);
        }

        /// <summary>
        /// Maps each key to the number it was first given; numbers follow the order of first
        /// request across all keys.
        /// </summary>
        private Dictionary<string, int> _newNestingNumberKeys = new Dictionary<string, int>();

        public int GetNewNestingNumberForKey(string key = null)
        {
            // A null key is folded into the empty-string key, so both get the same number.
            key = key ?? string.Empty;
            if (!_newNestingNumberKeys.ContainsKey(key))
            {
                // For example, keys "A", "B", "A" yield 1, 2, 1.
                _newNestingNumberKeys.Add(key, _newNestingNumberKeys.Count + 1);
            }

            return _newNestingNumberKeys[key];
        }
        public void InitNestingNumberKey()
        {
            // After clearing, the next key requested gets 1 again.
            _newNestingNumberKeys.Clear();
        }

        public bool HasCountry()
        {
            var bradavanStockBars = StockBars;
            var anyStock = bradavanStockBars != null && bradavanStockBars.Count > 0 && bradavanStockBars.Any(bar => !string.IsNullOrWhiteSpace(bar.Country));
            if (anyStock)
            {
                return true;
            }

            // Only bars whose runtime type is StockBarEntity are checked; other bars are skipped.
            var bradavanBars = Bars.OfType<StockBarEntity>().ToList();
            var anyBars = bradavanBars.Any(bar => !string.IsNullOrWhiteSpace(bar.Country));

            return anyStock || anyBars;

        }
    }
}
