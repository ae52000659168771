/*
 * Converts workstation, vehicle and employee rows into resource rows and keeps both sides linked.
 * Each From method fills a new Resource_Row from the source row's name and sets its type. When
 * addToTable is true, it inserts the row and writes the resulting RSC_ID back onto the source row.
 * LinkedEntity is set on every created row, inserted or not. LinkDepends rebuilds LinkedEntity for
 * existing rows by looking up each source row's RSC_ID through the resource table's primary key.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ws;
using NormeLin.Base.Employee;
using NormeLin.Plm.WorkResource.Resource;

namespace NormeLin.Plm.WorkResource
{
    public static class ResourceConverter
    {
        public static Resource_Row FromWorkstation(Ws_Row wsRow, Resource_Table rscTable, bool addToTable = true)
        {
            var res = new Resource_Row(rscTable.GetTable());
            // Only workstation resources get a sub-type, copied from the workstation's type.
            res.RSC_TYP = ResourceType.WorkStation;
            res.RSC_NAM = wsRow.WS_NAM.ToString();
            res.RSC_SUB_TYP = wsRow.WS_TYPint;
            // Category and parent start empty (DBNull) for every converted resource.
            res.RCA_ID = DBNull.Value;
            res.RSC_PID = DBNull.Value;
            res.RSC_NAM_ORIG = wsRow.WS_NAM.ToString();
            if (addToTable)
            {
                // RSC_ID is read only after NewRow, so the id written back to the source row is
                // the one the row holds once added.
                rscTable.NewRow(res);
                wsRow.RSC_ID = res.RSC_ID.ToInt32();
            }
            // Set even when addToTable is false, so a detached row still knows its source.
            res.LinkedEntity = wsRow;
            return res;
        }
        public static Resource_Row FromVehicle(Vehicle_Row vhcRow, Resource_Table rscTable, bool addToTable = true)
        {
            var res = new Resource_Row(rscTable.GetTable());
            res.RSC_NAM = vhcRow.VHC_NAM.ToString();
            res.RCA_ID = DBNull.Value;
            res.RSC_NAM_ORIG = vhcRow.VHC_NAM.ToString();
            res.RSC_TYP = ResourceType.Vehicle;
            res.RSC_PID = DBNull.Value;
            if (addToTable)
            {
                rscTable.NewRow(res);
                vhcRow.RSC_ID = res.RSC_ID.ToInt32();
            }
            res.LinkedEntity = vhcRow;
            return res;
        }

        public static Resource_Row FromEmploye(Employee_Row employeRow, Resource_Table rscTable, bool addToTable = true)
        {
            var res = new Resource_Row(rscTable.GetTable());
            res.RSC_NAM = employeRow.EMP_NAME.ToString();
            res.RCA_ID = DBNull.Value;
            res.RSC_NAM_ORIG = employeRow.EMP_NAME.ToString();
            res.RSC_TYP = ResourceType.Employe;
            // Only employee resources get a schedule type here.
            res.RSC_SCHEDULE_TYPE = ResourceScheduleType.Employe;
            res.RSC_PID = DBNull.Value;
            if (addToTable)
            {
                rscTable.NewRow(res);
                employeRow.RSC_ID = res.RSC_ID.ToInt32();
            }
            res.LinkedEntity = employeRow;
            return res;
        }
        public static void LinkDepends(Resource_Table resTable, Ws_Table wsTable, Vehicle_Table vhcTable, Employee_Table employeeTable)
        {
            Resource_Row tmpRsc;
            // FindPrimaryKey below relies on this key being set first.
            resTable.SetPrimaryKey("RSC_ID");
            foreach (Ws_Row wsRow in wsTable)
            {
                // Rows with a null or DBNull RSC_ID have no resource and are skipped.
                if (wsRow.RSC_ID != null)
                {
                    tmpRsc = resTable.FindPrimaryKey(wsRow.RSC_ID.ToInt32());
                    if (wsRow.RSC_ID != DBNull.Value)
                    {
                        // Ids with no matching resource row are ignored.
                        if (tmpRsc != null)
                            tmpRsc.LinkedEntity = wsRow;
                    }
                }
            }
            foreach (Vehicle_Row vhcRow in vhcTable)
            {
                if (vhcRow.RSC_ID != null)
                {
                    if (vhcRow.RSC_ID != DBNull.Value)
                    {
                        tmpRsc = resTable.FindPrimaryKey(vhcRow.RSC_ID.ToInt32());
                        if (tmpRsc != null)
                            tmpRsc.LinkedEntity = vhcRow;
                    }
                }
            }
            // Loops run workstations, then vehicles, then employees, so if two source rows share
            // an RSC_ID the later one's LinkedEntity wins.
            foreach (Employee_Row empRow in employeeTable)
            {
                if (empRow.RSC_ID != null)
                {
                    if (empRow.RSC_ID != DBNull.Value)
                    {
                        tmpRsc = resTable.FindPrimaryKey(empRow.RSC_ID.ToInt32());
                        if (tmpRsc != null)
                            tmpRsc.LinkedEntity = empRow;
                    }
                }
            }
        }
    }
}
