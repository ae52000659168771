using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Ship.ShipmentComponentView;

namespace NormeLin.Plm.Ship.Commons
{
    /// <summary>
    /// The common-table-expression builder of the shipping and packing queries. Concat joins the pieces
    /// (an empty list gives an empty text, see SummaryView_Factory); the text of each piece did not come
    /// with the commit: each such form throws NotSupportedException when reached.
    /// </summary>
    public static class Cte
    {
        /// <summary>Scale of the decimal casts of the weights (chosen: the casts beside it use decimal(19,4)).</summary>
        public const int DecimalApprox = 4;

        /// <summary>Level whose last machine the temp table of GetTempTablePceLastMachine holds.</summary>
        public enum LastMachineMode
        {
            Part,
            Assembly,
            Fabdet
        }

        public static string Concat(IEnumerable<string> cteList)
        {
            return string.Concat(cteList);
        }

        public static string GetCteAssRoot(string arrow)
        {
            throw new NotSupportedException("Cte.GetCteAssRoot: its body did not come with the commit");
        }

        public static string GetAllCteAssRoot(bool joinShp)
        {
            throw new NotSupportedException("Cte.GetAllCteAssRoot: its body did not come with the commit");
        }

        public static string GetAllCteAssRoot(bool b, bool joinPkg, string arrow)
        {
            throw new NotSupportedException("Cte.GetAllCteAssRoot: its body did not come with the commit");
        }

        public static string GetAllCtePceRoot(string arrow, bool joinShp, bool joinPkg)
        {
            throw new NotSupportedException("Cte.GetAllCtePceRoot: its body did not come with the commit");
        }

        public static string GetCtePceRoot()
        {
            throw new NotSupportedException("Cte.GetCtePceRoot: its body did not come with the commit");
        }

        public static string GetCtePceRoot(string arrow)
        {
            throw new NotSupportedException("Cte.GetCtePceRoot: its body did not come with the commit");
        }

        public static string GetCteAssPdsSur(bool b)
        {
            throw new NotSupportedException("Cte.GetCteAssPdsSur: its body did not come with the commit");
        }

        public static string GetCteShpAssQty()
        {
            throw new NotSupportedException("Cte.GetCteShpAssQty: its body did not come with the commit");
        }

        public static string GetCteShpAssQty(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCteShpAssQty: its body did not come with the commit");
        }

        public static string GetCteShpAssQty(int? wsId, bool b, ShipmentLocations locations)
        {
            throw new NotSupportedException("Cte.GetCteShpAssQty: its body did not come with the commit");
        }

        public static string GetCtePkgAssQty()
        {
            throw new NotSupportedException("Cte.GetCtePkgAssQty: its body did not come with the commit");
        }

        public static string GetCtePkgAssQty(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCtePkgAssQty: its body did not come with the commit");
        }

        public static string GetCteShpPceQty()
        {
            throw new NotSupportedException("Cte.GetCteShpPceQty: its body did not come with the commit");
        }

        public static string GetCteShpPceQty(int? wsId)
        {
            throw new NotSupportedException("Cte.GetCteShpPceQty: its body did not come with the commit");
        }

        public static string GetCteShpPceQty(int? wsId, ShipmentLocations locations)
        {
            throw new NotSupportedException("Cte.GetCteShpPceQty: its body did not come with the commit");
        }

        public static string GetCtePkgPceQty(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCtePkgPceQty: its body did not come with the commit");
        }

        public static string GetCtePkgPceQty(int? wsId, bool b, bool c)
        {
            throw new NotSupportedException("Cte.GetCtePkgPceQty: its body did not come with the commit");
        }

        public static string GetCteShpPceQtyByAss(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCteShpPceQtyByAss: its body did not come with the commit");
        }

        public static string GetCtePkgPceQtyByAss(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCtePkgPceQtyByAss: its body did not come with the commit");
        }

        public static string GetCteShpAssQtyByShpId(int? wsId)
        {
            throw new NotSupportedException("Cte.GetCteShpAssQtyByShpId: its body did not come with the commit");
        }

        public static string GetCteShpPceQtyByShpId(int? wsId)
        {
            throw new NotSupportedException("Cte.GetCteShpPceQtyByShpId: its body did not come with the commit");
        }

        public static string GetCtePkgAssQtyByPkgId(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCtePkgAssQtyByPkgId: its body did not come with the commit");
        }

        public static string GetCtePkgPceQtyByPkgId(int? wsId)
        {
            throw new NotSupportedException("Cte.GetCtePkgPceQtyByPkgId: its body did not come with the commit");
        }

        public static string GetCtePkgPceQtyByAssByPkgId(int? wsId, bool b)
        {
            throw new NotSupportedException("Cte.GetCtePkgPceQtyByAssByPkgId: its body did not come with the commit");
        }

        public static string GetCteMefSitePce()
        {
            throw new NotSupportedException("Cte.GetCteMefSitePce: its body did not come with the commit");
        }

        public static string GetCtePcsLevel()
        {
            throw new NotSupportedException("Cte.GetCtePcsLevel: its body did not come with the commit");
        }

        public static string GetCtePkgMefPceQty()
        {
            throw new NotSupportedException("Cte.GetCtePkgMefPceQty: its body did not come with the commit");
        }

        public static string GetCteShpMefPceQty()
        {
            throw new NotSupportedException("Cte.GetCteShpMefPceQty: its body did not come with the commit");
        }

        public static string GetCteAssProjectsList()
        {
            throw new NotSupportedException("Cte.GetCteAssProjectsList: its body did not come with the commit");
        }

        public static string GetCtePceFlagSetByPkg(bool a, bool b, bool c)
        {
            throw new NotSupportedException("Cte.GetCtePceFlagSetByPkg: its body did not come with the commit");
        }

        public static string GetCtePceMef(int mefId, string filterDA)
        {
            throw new NotSupportedException("Cte.GetCtePceMef: its body did not come with the commit");
        }

        public static string GetCtePcePcsRootByMef(string filterDA)
        {
            throw new NotSupportedException("Cte.GetCtePcePcsRootByMef: its body did not come with the commit");
        }

        public static string GetCteCarPceWithMefId(int carId)
        {
            throw new NotSupportedException("Cte.GetCteCarPceWithMefId: its body did not come with the commit");
        }

        public static string GetCarPceForMefAssociation()
        {
            throw new NotSupportedException("Cte.GetCarPceForMefAssociation: its body did not come with the commit");
        }

        public static string CteSetRightPartFieldToUse(string query, WeightType weightType)
        {
            throw new NotSupportedException("Cte.CteSetRightPartFieldToUse: its body did not come with the commit");
        }

        public static string GetTempTablePceLastMachine(LastMachineMode mode, bool b)
        {
            throw new NotSupportedException("Cte.GetTempTablePceLastMachine: its body did not come with the commit");
        }

        public static string GetTempTablePceLastMachine(LastMachineMode mode, bool b, int id)
        {
            throw new NotSupportedException("Cte.GetTempTablePceLastMachine: its body did not come with the commit");
        }
    }
}
