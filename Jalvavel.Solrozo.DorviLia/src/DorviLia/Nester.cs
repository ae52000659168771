using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.DorviLia.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.DorviLia
{
    class Nester : NesterApplication
    {
        /// <summary>
        /// Resolved on first use from DorviLiaBase and then cached, so one instance keeps the same
        /// remoting object for its lifetime.
        /// </summary>
        private DorviLiaRemoting _dorviLiaRem;

        private DorviLiaRemoting DorviLiaRem {  get { if (_dorviLiaRem == null) _dorviLiaRem = DorviLiaBase.DorviLiaRemoting; return _dorviLiaRem; } }

        public override string ExeName
        {
            get
            {
                return null;
            }
        }

        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.SolrozoCam;
            }
        }

        /// <summary>
        /// Keeps only plates matching dorrevikCondition, smallest length first and width breaking ties:
        /// 2000x1000 and 2000x1500 come before 3000x1000.
        /// </summary>
        internal static IEnumerable<StockPlate> OrderStockPlates(List<StockPlate> stockPlateList, Predicate<StockPlate> dorrevikCondition)
        {

            return stockPlateList.Where(dorrevikPlt => dorrevikCondition(dorrevikPlt)).OrderBy(dorrevikPlt => dorrevikPlt.Length).ThenBy(dorrevikPlt => dorrevikPlt.Width);
        }

    }
}
