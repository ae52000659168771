/*
 * Holds the shipment rows of the "shipment" table and adds shipment-specific logic on top of the
 * generic Table base. Address, project, customer and ws lookup tables are loaded on demand through
 * cached properties. Helpers filter rows by carrier, compute the next shipment number and fill
 * each row's drawing list from one batched query. Before saving, any modified row whose SHP_STA
 * changed queues a package update command for that shipment.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Commons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.Ship.Shipment
{
    public class Shipment_Table : Table<Shipment_Row>
    {
        /// <summary>
        /// Lazy caches for the lookup properties below; each stays null until its property is first
        /// read and is then reused for the life of this table instance.
        /// </summary>
        private NormeLin.Base.Address.Address_Table addressTable;
        private NormeLin.Base.Project.Project_Table projectTable;
        private NormeLin.Base.Customer.Customer_Table customerTable;
        private NormeLin.Plm.Ws.Ws_Table wsTable;

        public Shipment_Table(SP_DataTable dt) : base(dt)
        {
        }
        public Shipment_Table() : base()
        {

        }

        /// <summary>
        /// Static maximum lengths for the name and comment fields.
        /// </summary>
        public static int SHP_NAM_LENGTH { get { return 31; } } 
        public static int SHP_CMT_LENGTH { get { return 512; } }

        internal NormeLin.Base.Address.Address_Table AddressTable
        {
            get
            {
                if (this.addressTable == null)
                    this.addressTable = NormeLin.Base.Address.Address_Factory.GetAll(null);
                return this.addressTable;
            }
        }

        internal NormeLin.Base.Project.Project_Table ProjectTable
        {
            get
            {
                if (this.projectTable == null)
                    this.projectTable = NormeLin.Base.Project.Project_Factory.GetAll(null);
                return this.projectTable;
            }
        }
        internal NormeLin.Base.Customer.Customer_Table CustomerTable
        {
            get
            {
                if (this.customerTable == null)
                    this.customerTable = NormeLin.Base.Customer.Customer_Factory.GetAllWithFirstAddress(-1, false);
                return this.customerTable;
            }
        }

        internal NormeLin.Plm.Ws.Ws_Table WsTable
        {
            get
            {
                // The company ID is read only on first access, so the cached table keeps the
                // company that was current at that moment.
                if (this.wsTable == null)
                    this.wsTable = NormeLin.Plm.Ws.Ws_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID, false, false, false, false);
                return this.wsTable;
            }
        }

        /// <summary>
        /// Linear scan over all loaded rows; CAR_ID is converted with 0 as the fallback passed to
        /// ToInt32, so rows with an empty carrier are returned when carId is 0.
        /// </summary>
        public Shipment_Row[] GetByCarId(int carId)
        {
            List<Shipment_Row> rows = new List<Shipment_Row>();
            foreach (Shipment_Row row in this)
            {
                if (row.CAR_ID.ToInt32(0) == carId)
                    rows.Add(row);
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Returns the highest positive SHP_NUM plus one, or 1 when there is none; e.g. numbers 3,
        /// 7 and an unreadable value (-1) give 8. Only Table mode narrows the rows to the given
        /// comId.
        /// </summary>
        public int GetShipmentNextNum(int comId,ValvoNia.Base.Enums.PackageAutoNumMode packageAutoNumMode)
        {
            List<int> lInt  = new List<int>();
            string SpecialFilter = "";
            if (packageAutoNumMode == PackageAutoNumMode.Table)
                SpecialFilter = " AND COM_ID = " + comId;

            DataRow[] rows = this.SelectDataRows(SpecialFilter);
            for (int i = 0; i < rows.Length; i++)
            {
                // Zero, negative and unconvertible numbers are ignored, so they never lower or
                // raise the result.
                int val = rows[i]["SHP_NUM"].ToInt32(-1);
                if (val > 0)
                    lInt.Add(val);
            }

            if (lInt.Count <= 0)
                return 1;
            else
                return lInt.Max() + 1;
            
        }

        protected override void SetDescription()
        {
            this.nomTable = "shipment";
            {
                // The first array element is the table name and the rest are the column names.
                base.CreateColumn
                (
                    new string[]
                    {
                         this.nomTable
                        ,"SHP_ID"
                        ,"COM_ID"
                        ,"SHP_NUM"
                        ,"SHP_NAM"
                        ,"SHP_RDY" //Date de livraison 
                        ,"SHP_LDD" //Date chargement
                        ,"SHP_DLV" //Date livraison
                        ,"SHP_LDP" //point chargement
                        ,"SHP_DLP" //point livraison
                        ,"ADR_ID_LIV"
                        ,"ADR_ID_LOA"
                        ,"CAR_ID"
                        ,"SHP_RMK"
                        ,"SHP_PRT"
                        ,"SHP_EST" //Date estimé chargement
                        ,"SHP_FST" //Fin de chargement
                        ,"SHP_EDY" //Date estimé enlevement
                        ,"SHP_DST" //Date estimé debut de livraison
                        ,"SHP_EDE" //Date estimé fin livraison
                        ,"SHP_FDE" //Date fin de livraison
                        ,"SHP_STA"
                        ,"SHP_E_LD" //Date chargement estime
                    }
                    
                );

                base.CreateKey(new string[] { "SHP_ID" });
                base.CreateStandardColumn(new string[] { "CRI_C0", "CRI_C1", "CRI_C2", "CRI_C3" });
                this.sChampId = "SHP_ID";
            }
        }
        protected override void GoFactorySave()
        {
            Shipment_Factory.Save(this, null);
        }
        protected override void OnBeforeSave()
        {
            // Emptied on every save so that commands queued by an earlier save are not queued
            // twice.
            this.dbRowCommandExecAfterCollection.Clear();

            for (int i = 0; i < this.Items.Count; i++)
            {
                // Only modified rows are checked; added rows are skipped, so a new shipment's
                // status is not pushed to packages here.
                if (this[i].State == DataRowState.Modified)
                {
                        
                    // The original row version is compared with the current status, and a command
                    // to update this shipment's packages to the new status is queued only when
                    // they differ.
                    int idO = base.GetColumnValue(this[i].DataRow, "SHP_STA", DataRowVersion.Original).ToInt32(0);
                    int idN = this[i].SHP_STA_Int;
                    if (idO != idN)
                    {
                        DbRowCommand drRowCommand = new DbRowCommand(Package.Package_Factory.GetCommandUpdateByShpId(this[i].SHP_ID.ToInt32(0), idN), this[i]);
                        this.dbRowCommandExecAfterCollection.Add(drRowCommand);
                    }
                }
            }

            // Runs after the queue is filled so the base save sees the queued commands.
            base.OnBeforeSave();
        }

        /// <summary>
        /// Maps the "cNomDocMere" key to the same name as the table.
        /// </summary>
        protected override Dictionary<string, string> DocumentKeyFields()
        {
            return new Dictionary<string, string>() { { "cNomDocMere", "shipment" } };
        }

        public Shipment_Row AddRow(Shipment_Row rowSource)
        {
            // The ASS_LIV and DWG_LIV values are copied again from the source after the base copy.
            Shipment_Row newRow = base.AddRow(rowSource, false);
            newRow.ASS_LIV = rowSource.ASS_LIV;
            newRow.DWG_LIV = rowSource.DWG_LIV;
            return newRow;
        }

        public void LoadDrawingList()
        {
            // Skips the query entirely when no shipments are loaded.
            if (this.Count == 0)
                return;

            // Sends one query for the set of all loaded shipment IDs and then filters its result
            // per shipment in memory.
            DataView drV = NormeLin.Plm.Ship.Commons.QueriesFactory.GetShipmentsListDrawing(ConnexionManager.PlmMain, this.Select(s=> s.SHP_ID.ToInt32(0)).ToHashSet());
            if (drV != null && drV.Table != null && drV.Table.Rows != null && drV.Table.Rows.Count > 0)
            {
                foreach (Shipment_Row shp in this)
                {
                    drV.RowFilter = "SHP_ID = " + shp.SHP_ID.ToString();
                    // A shipment gets CAD_NAM only when exactly one result row matches its ID;
                    // with zero or several matches its DRAWING_LIST is left as it was.
                    if (drV.Count != 1)
                        continue;
                    shp.DRAWING_LIST = drV[0]["CAD_NAM"].ToString();
                }
            }          
        }

    }
}
