/*
 * Maps Ws database rows to IWorkstation logic objects in the same way as BenchMapper. A row
 * converter trims the string columns and converts the numeric ones to int, and a list converter
 * applies it to every row of a table.
 */
using System.Collections.Generic;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Ws;
using Jalvavel.Logic.Objects.Workstation;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Providers.Mappers.Workstation
{
    internal static class WorkstationMapper
    {
        internal static IWorkstation ToWorkstation(this Ws_Row wsRow)
        {
            IWorkstation w = null;
            // A null row returns null instead of throwing.
            if (wsRow != null)
            {
                 // MapperHelper supplies the instance; the concrete Workstation type is written
                 // out in full, and the properties set below replace whatever values it held.
                 w = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Workstation.Workstation>(wsRow);
                w.IpAddress = wsRow.WS_IP_ADDRESS.ToTrim();
                w.Description = wsRow.WS_DES.ToTrim();
                w.Name = wsRow.WS_NAM.ToTrim();
                w.CompanyId = wsRow.CPY_ID.ToInt32();
                w.Brand = wsRow.WS_BRAND.ToInt32();
                w.Id = wsRow.WS_ID.ToInt32();
                    w.CncType = wsRow.WS_TYP_CNC.ToInt32();
            }
            return w;
        }

        internal static List<IWorkstation> ToWorkstationList(this Ws_Table wsTable)
        {
            var wsList = new List<IWorkstation>();
            // A null or empty table yields an empty list, and any null row adds a null entry.
            if (wsTable != null && wsTable.Count > 0)
            {
                foreach (var wsRow in wsTable)
                    wsList.Add(ToWorkstation(wsRow));
            }
            return wsList;
        }
    }
}
