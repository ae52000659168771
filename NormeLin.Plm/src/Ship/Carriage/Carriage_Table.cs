/*
 * Defines the carriage table over Carriage_Row rows: its key, its column list, its standard
 * columns and fixed text length limits, plus settable links to a vehicle table and a vehicle class
 * table. Saving goes through Carriage_Factory.Save. Before a save, each modified row whose CAR_STA
 * changed to 0, 1, 2 or 4 adds shipment and package update commands for that CAR_ID to
 * dbRowCommandExecAfterCollection. Deleting a row puts deletes of its shipment, package and
 * carriage exit rows ahead of the row's own delete in one command text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Serialization;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Ship.Carriage
{
      /// 车厢表

      public partial class Carriage_Table : Table<Carriage_Row>
      {
            /// 车厢表

            public Carriage_Table(SP_DataTable dt)
                  : base(dt)
            { }
            /// 车厢表

            public Carriage_Table()
            { }

            

            /// <summary>
            /// Each of these four properties returns a fixed 31 on every read, and CAR_CMT_LENGTH
            /// below returns 512; nothing in this class checks values against them.
            /// </summary>
            public static int CAR_NAM_LENGTH { get { return 31; } }
            

            public static int CAR_DES_LENGTH { get { return 31; } }
            

            public static int CAR_DRV_LENGTH { get { return 31; } }
            

            public static int CAR_IMM_LENGTH { get { return 31; } }
            

            public static int CAR_CMT_LENGTH { get { return 512; } }

            
            
            

            /// <summary>
            /// Backing field for VehicleTable, set and read with no checks.
            /// </summary>
            NormeLin.Plm.Ship.Vehicle.Vehicle_Table dek;
            public NormeLin.Plm.Ship.Vehicle.Vehicle_Table VehicleTable
            {
                  get { return dek; }
                  set { dek = value; }
            }
            NormeLin.Plm.Ship.VehicleClass.VehicleClass_Table dem;
            public NormeLin.Plm.Ship.VehicleClass.VehicleClass_Table VehicleClassTable
            {
                  get { return dem; }
                  set { dem = value; }
            }

            public string NomTable
            {
                get { return nomTable; }
            }


            /// <summary>
            /// CAR_ID also serves as the key column and as sChampId in SetDescription.
            /// </summary>
            protected override string DocumentCompanyId()
            {
                  return ("CAR_ID"); // 文档公司ID列
            }

            /// <summary>
            /// Holds a single entry, mapping CAR_PAK_DATE to CAR_ID.
            /// </summary>
            protected override Dictionary<string, string> DocumentKeyFields()
            {
                  return new Dictionary<string, string>{
		{"CAR_PAK_DATE", "CAR_ID"}
							};
            }

            protected override void SetDescription()
            {
                  nomTable = ("查询车厢表");  // 表描述
                  CreateKey(new string[] { // 表的关键字列
													"CAR_ID"}); ;

                  CreateColumn(new string[] { // 创建表列
													"CAR_ID" , 
															"CAR_NAM",
															"VEHICLE_ID",
															"VEHICLECLASS_ID",
															"CAR_SO",
															"CAR_OPEN_DATE",
															"CAR_OPEN_TIME",
															"CAR_OPEN_WEATHER",
															"CAR_OPEN_TEMPERATURE",
															"CAR_OPEN_OPERATOR",
															"CAR_CLOSURE_DATE",
															"CAR_CLOSURE_TIME",
															"CAR_CLOSURE_WEATHER",
															"CAR_CLOSURE_TEMPERATURE",
															"CAR_CLOSURE_OPERATOR",
															"CAR_ADRESS",
															"CAR_LATITUDE",
															"CAR_LONGITUDE",
															"CAR_STA",
															"CAR_CMT",
															"CAR_INSERTER",
															"CAR_INS_DATE",
															"CAR_INS_TIME",
															"CAR_INSERTER_ID",
															"CAR_CHANGER",
															"CAR_CHG_DATE",
															"CAR_CHG_TIME",
															"CAR_CHANGER_ID",
															"CAR_DESC",
															"CAR_DRIVER",
															"CAR_IMMIGRATION",
															"CAR_IS_UPDATE"
											});


                  // These are registered apart from the business columns listed in CreateColumn.
                  base.CreateStandardColumn(new string[] { // 创建本表标准列
													"CAR_CPK_USE",                                      
                                                "SRECNO", "SPROC_CPK_USE", "SPROC_NO_USE"
											});
                  
                  sChampId = "CAR_ID";
            }

            #region 保存前接口调用;
 

            
            protected override void GoFactorySave()
            {
                  Carriage_Factory.Save(this, null);
            }
            
            protected override void OnBeforeSave()
            {
                // Emptied on every save, so commands queued by an earlier save of this table are
                // not queued again.
                dbRowCommandExecAfterCollection.Clear(); 
                


                for (int i = 0; i < this.Items.Count; i++)
                {
                    Carriage_Row row = this.Items[i];
                    if (row.State == System.Data.DataRowState.Modified)
                    {
                        // The original CAR_STA is read into oldID, but only the current value in
                        // newID decides which commands are built.
                        int oldID = GetColumnValue(row.DataRow, "CAR_STA", System.Data.DataRowVersion.Original).ToInt32(0);
                        int newID = row.CAR_STA_Int;
 
                        // Queues the follow-up updates only when the CAR_STA value differs
                        // between its original and current versions; a row marked modified with
                        // that value unchanged adds nothing.
                        if (!object.Equals(row.DataRow["CAR_STA", System.Data.DataRowVersion.Original], row.DataRow["CAR_STA", System.Data.DataRowVersion.Current]))
                        {
                            // Other status values, such as 3, leave shipments and packages
                            // untouched. For example, a change from 1 to 3 queues nothing, while a
                            // change from 3 to 4 queues two commands that both carry 4.
                            if (newID == 2 || newID == 1 || newID == 4 || newID == 0)
                            {
                                // Both commands use the row's CAR_ID as an integer and the new
                                // status, and each is bound to this row.
                                DbRowCommand cmdShipment = new DbRowCommand(
                                    NormeLin.Plm.Ship.Shipment.Shipment_Factory.GetCommandUpdateByCarId(row.CAR_ID.ToInt32(0), newID),
                                    row);

                                DbRowCommand cmdPackage = new DbRowCommand(
                                    NormeLin.Plm.Ship.Package.Package_Factory.GetCommandUpdateByCarId(row.CAR_ID.ToInt32(0), newID),
                                    row); 

                                // The shipment command is added before the package command, so
                                // they keep that order in the collection.
                                dbRowCommandExecAfterCollection.Add(cmdShipment);
                                dbRowCommandExecAfterCollection.Add(cmdPackage); 
                            }
                        } 
                        
                    }
                }


                // The base step runs only after the collection has been filled for every row.
                base.OnBeforeSave();
            }


            protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)
            {
                  // Starts from the base delete command and keeps its parameters, so the added
                  // statements reuse its @CAR_ID parameter.
                  var cmd = base.BuildDeleteCommand(row);
                  var sb = new System.Text.StringBuilder();

                  // Dependent rows are removed in the order shipment, package, carriage exit.
                  sb.AppendLine("DELETE FROM PLM_Shipment WHERE CAR_ID=@CAR_ID;");
                  sb.AppendLine("DELETE FROM PLM_Package WHERE CAR_ID=@CAR_ID;");
                  sb.AppendLine("DELETE FROM PLM_CarriageExit WHERE CAR_ID=@CAR_ID;");

                  // The base delete text goes last, so the carriage row is removed only after the
                  // rows that point to it.
                  sb.AppendLine(cmd.CommandText);

                  cmd.CommandText = sb.ToString();

                  return cmd;
            }

            

            #endregion 保存前接口调用;
            
      }
}
