/*
 * Describes the SHIPMENT_STATUS_T table, with key SHPS_PKY, four data columns and the standard
 * USE_ID and STA_ID columns, and hands saving to ShipmentStatus_Factory. Before a save it builds
 * the follow-up commands held in dbRowCommandExecAfterCollection. Each newly added shipment status
 * row queues a package status insert for its shipment, with the same status, date and employee.
 * When the status is the zero value of the PackageStatus enum, the row also queues a carriage
 * status update and a carriage status insert for that shipment.
 */
using Core = ValvoNia;
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Ship.ShipmentStatus
{
    public class ShipmentStatus_Table : Table<ShipmentStatus_Row>
    {
        public ShipmentStatus_Table(SP_DataTable dt) : base(dt) { }
        public ShipmentStatus_Table() : base() { }

        protected override void SetDescription()
        {
            nomTable = "SHIPMENT_STATUS_T";
            CreateKey(new string[] { "SHPS_PKY" });
            CreateColumn(new string[] { "SHP_ID", "SHS_STA", "SHS_DAT", "EMP_ID" });
            CreateStandardColumn(new string[] { "USE_ID", "STA_ID" });
        }
        protected override void GoFactorySave()
        {
            ShipmentStatus_Factory.Save(this);
        }


        protected override void OnBeforeSave()
        {
            DbRowCommand cmd;
            DateTime dtEvent;
            DbRowCommand cmdPkgSta;
            DbRowCommand cmdCarSta;

            // Cleared first so that a repeated save does not queue commands from an earlier call
            // again.
            dbRowCommandExecAfterCollection.Clear();

            for (int i = 0; i < Items.Count; i++)
            {
                // Only rows in the Added state queue commands; modified, deleted and unchanged
                // rows add nothing.
                if(this[i].State == System.Data.DataRowState.Added)
                {
                    // The value -1 is passed to ToInt32 when reading the employee id.
                    int empId = this[i].EMP_ID.ToInt32(-1);
                    dtEvent = this[i].SHS_DAT.ToDateTime();

                    // Each command is tied to its source row. For example, a row with status 3
                    // queues this one command, while a row with status 0 queues three.
                    cmdPkgSta = new DbRowCommand(PackageStatus.PackageStatus_Factory.GetCommandInsertByShpId(this[i].SHP_ID.ToInt32(), this[i].SHS_STA.ToInt32(), dtEvent, empId), this[i]);
                    dbRowCommandExecAfterCollection.Add(cmdPkgSta);

                    // default on an enum is its zero value, so this branch runs only when SHS_STA
                    // converts to 0.
                    if (this[i].SHS_STA.ToInt32() == (int)default(Core.Base.Enums.PackageStatus))
                    {
                        cmd = new DbRowCommand(Ship.Carriage.Carriage_Factory.GetCommandUpdateStaByShpId(this[i].SHP_ID.ToInt32(), default(Core.Base.Enums.PackageStatus)), this[i]);
                        dbRowCommandExecAfterCollection.Add(cmd);

                        cmdCarSta = new DbRowCommand(CarriageStatus.CarriageStatus_Factory.GetCommandInsertStaByShpId(this[i].SHP_ID.ToInt32(), default(Core.Base.Enums.PackageStatus), dtEvent, empId), this[i]);
                        dbRowCommandExecAfterCollection.Add(cmdCarSta);
                    }
                }
            }
        }
    }
}
