using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base.Enums;
using VelviLor;
using NormeLin.Plm;
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms;
using ValvoNia.Base;
using System.Windows.Forms;
using Jalvavel.Interfaces.SollaVio.API;
using Jalvavel.Processes;

namespace Jalvavel.Interfaces.SollaVio.API
{
    /// <summary>
    /// allows inventory request filters to be setup in a 
    /// fluent API like manner
    /// </summary>
    public class SollavioInventoryFilterGroup : List<API.Requ.fsreqFilter>
    {
        /// <summary>
        /// our wrapper to add to the internal List type
        /// it creates a sollavio filter token as returned by the API and adds 
        /// to the internal List type we implement
        /// </summary>
        /// <param name="filterType"></param>
        /// <param name="filterValue"></param>
        /// <param name="UOM"></param>
        public SollavioInventoryFilterGroup AddFilter(SollavioInventoryFilterType filterType, string filterValue,
            API.Requ.fsUOM? UOM = null)
        {
            API.Requ.fsreqFilterFilterValue newFilterValue = new API.Requ.fsreqFilterFilterValue();

            newFilterValue.Value = filterValue;
            // UOMSpecified must track the nullable, otherwise the serializer would emit a unit the
            // caller never gave, or drop one it did.
            newFilterValue.UOMSpecified = UOM.HasValue;

            if (UOM.HasValue)
                newFilterValue.UOM = UOM.Value;

            var filter = new API.Requ.fsreqFilter()
            {
                FilterType = filterType.ToString(),
                FilterValue = newFilterValue
            };
            
            // Returning this lets calls chain, so the same group can take AddFilter and
            // AddRangeFilter in any order; each call appends one filter and duplicates are kept.
            this.Add(filter);
            return this;
        }

        /// <summary>
        /// Builds one filter bounded by two values, the first as FilterValue and the second as
        /// FilterValueMax; each bound carries its own optional unit, so the two may differ or be
        /// absent.
        /// </summary>
        public SollavioInventoryFilterGroup AddRangeFilter(SollavioInventoryRangeFilterType filterType, string filterValue1, string filterValue2,
            API.Requ.fsUOM? UOM1, API.Requ.fsUOM? UOM2)
        {
            API.Requ.fsreqFilterFilterValue newFilterValue1 = new API.Requ.fsreqFilterFilterValue();

            newFilterValue1.Value = filterValue1;
            newFilterValue1.UOMSpecified = UOM1.HasValue;

            if (UOM1.HasValue)
                newFilterValue1.UOM = UOM1.Value;

            // The upper bound uses the separate Max value type, not a second FilterValue, because
            // the request models minimum and maximum as distinct elements.
            API.Requ.fsreqFilterFilterValueMax newFilterValue2 = new API.Requ.fsreqFilterFilterValueMax();

            newFilterValue2.Value = filterValue2;
            newFilterValue2.UOMSpecified = UOM2.HasValue;

            if (UOM2.HasValue)
                newFilterValue2.UOM = UOM2.Value;

            // FilterType is sent as the enum member name, so renaming a member changes what the
            // service receives.
            var filter = new API.Requ.fsreqFilter()
            {
                FilterType = filterType.ToString(),
                FilterValue = newFilterValue1,
                FilterValueMax = newFilterValue2
            };

            this.Add(filter);
            return this;
        }
    }
}
