/*
 * Maps the Fabjob database table to Fabjob_Row objects, keyed on LmfId, and saves it through
 * Fabjob_Factory. SetDescription defines the table name, id field and columns. When the
 * ShippingManagement module is present, saving first queues commands that clear LmfId in shipment
 * and package details for each deleted row. When MinhNgay_Col changes, a row's update command also
 * runs six extra stored procedures for the same LmfId.
 */
using System;
using System.Data;

using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.FabjobStatus;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WsActivity;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Logic.Objects.Base;
using ValvoNia.Base.Module;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Fabjob
{
    public class Fabjob_Table : Table<Fabjob_Row>
    {
        private FabjobStatus_Table fabjobStatusTable;

        public Fabjob_Table(SP_DataTable dt) : base(dt) { }
        public Fabjob_Table() : base() { }


        public NormeLin.Plm.FabjobStatus.FabjobStatus_Table FabjobStatusTable { get { return this.fabjobStatusTable; } set { fabjobStatusTable = value; } }

        protected override System.Data.Common.DbCommand BuildUpdateCommand(NormeLin.SP_DataRow row)
        {
            // The update text comes from the base class; the extra statements are only added on
            // top of it.
            Fabjob_Row dr = row.ToSpRow<Fabjob_Row>();

            System.Data.Common.DbCommand result = base.BuildUpdateCommand(row);

            // Nothing is appended unless MinhNgay_Col is among the changed fields, so other
            // updates run just the base statement.
            if (IsFieldUpdate(row, "MinhNgay_Col"))
            {
                string commandText = result.CommandText;

                // The exec lines follow the update in the same command text, so they run after the
                // row has changed and all use the command's @LmfId value.
                commandText += Environment.NewLine;

                commandText = commandText + "exec fscs_CalcLmfReqDate @LmfId" + Environment.NewLine;

                commandText = commandText + "exec fscs_CalcFabjobActualStart @LmfId" + Environment.NewLine;

                commandText = commandText + "exec fscs_CalcFabjobActualFinish @LmfId" + Environment.NewLine;

                commandText = commandText + "exec fscs_CalcFabjobActualLength @LmfId" + Environment.NewLine;

                commandText = commandText + "exec fscs_CalcFabjobActualWeight @LmfId" + Environment.NewLine;

                commandText = commandText + "exec fscs_CalcFabjobActualPrice @LmfId" + Environment.NewLine;

                result.CommandText = commandText;
            }

            return result;
        }

        protected override void SetDescription()
        {
            this.nomTable = "Fabjob";
            this.sChampId = "LmfId";

            // These plain columns are registered separately from the key and the standard columns.
            base.CreateColumn("SourceId", "OFRId", "OrderId", "OrderNr", "SplitNr", "Outvalue", "DiameterOut", "HeightOut",
                "WidthOut", "ThickOut", "WidthPlate", "ThickPlate", "OFLNr", "DFlag", "ArticleFilter");

            this.CreateKey("LmfId");
            this.CreateStandardColumn("LmfId", "LmfName", "TrinhVanCu", "FItemNr");
        }
 

        protected override void GoFactorySave()
        {
            Fabjob_Factory.Save(this);
        }

        protected override void OnBeforeSave()
        {
            // Without the shipping module no clearing commands are queued, and deleted rows are
            // saved directly.
            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
            {
                // Deleted rows only expose their values through DataRowVersion.Original, which is
                // why LmfId is read that way below.
                DataRow[] nt = this.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

                // Each deleted row adds two commands, one for shipment details and one for package
                // details, and both carry that row's LmfId.
                for (int i = 0; i < nt.Length; i++)
                {
                    this.dbRowCommandExecBeforeCollection.Add(
                        new DbRowCommand(
                            ShipmentDet_Factory.GetCommandClearLmfId(
                                nt[i]["LmfId", DataRowVersion.Original].ToInt32()), nt[i].ToSpRow()));

                    this.dbRowCommandExecBeforeCollection.Add(
                        new DbRowCommand(
                            PackageDet_Factory.GetCommandClearLmfId(
                                nt[i]["LmfId", DataRowVersion.Original].ToInt32()), nt[i].ToSpRow()));
                }
            }
            // The base handling runs only after the clearing commands have been added.
            base.OnBeforeSave();
        }


        public Fabjob_Row FindName(string jobNam)
        {
            // The name is passed through StringToRowFilter before it goes into the quoted filter
            // expression.
            System.Data.DataRow[] jobNams = this.SelectDataRows("[LmfName]='" + StringFunctions.StringToRowFilter(jobNam) + "'");
            if (jobNams.Length > 0)
            {
                // If several rows share the name, only the first match is returned, and null is
                // returned when none match.
                return jobNams[0].ToSpRow() as Fabjob_Row;
            }
            else
            {
                return null;
            }


        }



    }
}
