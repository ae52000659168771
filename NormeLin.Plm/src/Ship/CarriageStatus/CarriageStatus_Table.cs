/*
 * Represents the CarriageStatus table, with columns CAR_ID, CAS_STA, CAS_DAT and EMP_ID, and hands
 * saving to CarriageStatus_Factory. Before each save it rebuilds its after-execution command list:
 * for every newly added row it queues one shipment-status insert and one package-status insert,
 * built from that row's carriage id, status, date and employee.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.CarriageStatus
{
    public class CarriageStatus_Table : Table<CarriageStatus_Row>
    {


        public CarriageStatus_Table(SP_DataTable dt) : base(dt) { }
        public CarriageStatus_Table() { }

        protected override void SetDescription()
        {
            this.nomTable = "CarriageStatus";
            this.CreateColumn("CAR_ID", "CAS_STA", "CAS_DAT", "EMP_ID");
            this.CreateKey("");
            this.CreateStandardColumn("__INS", "__UPD");
        }
        protected override void GoFactorySave()
        {
            CarriageStatus_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            // Clearing first stops commands queued by an earlier save from being added again.
            this.dbRowCommandExecAfterCollection.Clear();
            DateTime dateTime = new DateTime();
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this[i].State == DataRowState.Added)
                {
                    // An EMP_ID that cannot be converted becomes -1, while CAR_ID and CAS_STA
                    // below fall back to 0.
                    int emp_id = this[i].EMP_ID.ToInt32(-1);

                    dateTime = this[i].CAS_DAT.ToDateTime(true);
                    var dbRowCommand2 = new DbRowCommand(ShipmentStatus.ShipmentStatus_Factory.GetCommandInsertByCarId(this[i].CAR_ID.ToInt32(0), this[i].CAS_STA.ToInt32(0), dateTime, emp_id), this[i]);
                    this.dbRowCommandExecAfterCollection.Add(dbRowCommand2);
                    var dbRowCommand3 = new DbRowCommand(PackageStatus.PackageStatus_Factory.GetCommandInsertByCarId(this[i].CAR_ID.ToInt32(0), this[i].CAS_STA.ToInt32(0), dateTime, emp_id), this[i]);
                    this.dbRowCommandExecAfterCollection.Add(dbRowCommand3);
                }
            }
        }
    }
}
