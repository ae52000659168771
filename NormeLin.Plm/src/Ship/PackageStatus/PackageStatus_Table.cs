/*
 * Describes a package status table and, before it is saved, queues follow-up commands for newly
 * added rows. SetDescription declares the table's key and columns, GoFactorySave hands the table
 * to PackageStatus_Factory.Save, and OnBeforeSave rebuilds dbRowCommandExecAfterCollection on each
 * call. For each added row whose status is Created, it queues four commands for shipment, shipment
 * status, carriage and carriage status, each tied to that row, before the base pre-save logic
 * runs.
 */
using Core = ValvoNia;
using Data = NormeLin;
using ValvoNia.Base.Extensions;
namespace NormeLin.Plm.Ship.PackageStatus
{
    public class PackageStatus_Table : Table<PackageStatus_Row>
    {
        public PackageStatus_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PackageStatus_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(721905);
            CreateKey(new string[]
			{
				""
			});
            CreateColumn(new string[]
            {
                "PKG_ID",
                "WKS_LOC",
                "EMP_ID",
                "EMP_1ST_NAME"
            });
            CreateStandardColumn(new string[]
                {
                    "PKS_DAT",
                    "PKS_STA"
                });
        }

        protected override void GoFactorySave()
        {
            Ship.PackageStatus.PackageStatus_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            // Cleared first so that commands queued by an earlier call are not queued a second
            // time.
            dbRowCommandExecAfterCollection.Clear();
            for (int i = 0; i < Count; i++)
            {
                // Rows that are unchanged, modified or deleted are skipped, so only inserts lead
                // to queued commands.
                if (this[i].State == System.Data.DataRowState.Added)
                {
                    // An employee id that is missing or does not convert becomes -1 and is passed
                    // to both status inserts.
                    int emp_id = this[i].EMP_ID.ToInt32(-1);
                    if (this[i].PKS_STA.ToInt32(0) == (int)Core.Base.Enums.PackageStatus.Created)
                    {
                        System.DateTime pks_dat = this[i].PKS_DAT.ToDateTime();

                        // The commands are queued as shipment update, shipment status insert,
                        // carriage update, then carriage status insert, and each uses the package
                        // id, which is 0 if it does not convert.
                        DbRowCommand cmdShipment = new DbRowCommand(Data.Plm.Ship.Shipment.Shipment_Factory.GetCommandUpdateStaByPkgId(this[i].PKG_ID.ToInt32(0),Core.Base.Enums.PackageStatus.Created), this[i]);
                        DbRowCommand cmdShipmentStatus = new DbRowCommand(Data.Plm.Ship.ShipmentStatus.ShipmentStatus_Factory.GetCommandInsertByPkgId(this[i].PKG_ID.ToInt32(0), Core.Base.Enums.PackageStatus.Created, pks_dat, emp_id), this[i]);
                        DbRowCommand cmdCarriage = new DbRowCommand(Data.Plm.Ship.Carriage.Carriage_Factory.GetCommandUpdateStaByPkgId(this[i].PKG_ID.ToInt32(0), Core.Base.Enums.PackageStatus.Created), this[i]);
                        DbRowCommand cmdCarriageStatus = new DbRowCommand(Data.Plm.Ship.CarriageStatus.CarriageStatus_Factory.GetCommandInsertStaByPkgId(this[i].PKG_ID.ToInt32(0), Core.Base.Enums.PackageStatus.Created, pks_dat, emp_id), this[i]);

                        dbRowCommandExecAfterCollection.Add(cmdShipment);
                        dbRowCommandExecAfterCollection.Add(cmdShipmentStatus);
                        dbRowCommandExecAfterCollection.Add(cmdCarriage);
                        dbRowCommandExecAfterCollection.Add(cmdCarriageStatus);
                    }
                }
            }
            // Called last, so the collection is already filled when the base pre-save logic runs.
            base.OnBeforeSave();
        }
    }
}
