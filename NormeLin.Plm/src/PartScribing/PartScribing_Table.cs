/*
 * Maps the PART_SCRIBING database table to typed tables and rows, and converts between those rows
 * and CAM3D PartScribing toolings. The factory loads tables through stored procedures or a batch
 * that joins against a part list, and keeps the last adapter it got in one static field.
 * PartScribing_Table's save goes through the factory, which uses that adapter. So a table is saved
 * through the adapter of the most recent fetch. PartScribing_Row gives named access to each
 * column. SetFromCAM3D and ToCam3D copy a tooling into a row and back, with the path held as bytes
 * and the enums turned back into values by parsing their string form.
 */
using Core = ValvoNia;
using Data = NormeLin;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using System.Data;
using System.Data.Common;
using ValvoNia.Cn;
using Microsoft.SqlServer.Server;

namespace NormeLin.Plm.PartScribing
{
    public class PartScribing_Table : Table<PartScribing_Row>
    {
        public const string Name = "PART_SCRIBING";

        #region Constructors
        public PartScribing_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        public PartScribing_Table()
        {
            
        }

        #endregion

        #region Methods

        protected override void SetDescription()
        {
            nomTable = Name;

            // Key first, then standard columns, then the scribing columns; the key is the part id
            // plus the scribing's order on that part.
            CreateKey(
                "PCE_ID",
                "PBT_ORD");

            CreateStandardColumn();

            CreateColumn(
                "SCR_GEO",
                "SCR_PLANE",
                "SCR_STATUS",
                "SCR_REF",
                "SCR_DEPTH",
                "SCR_PROCESS",
                "SCR_TYPE",
                "SCR_QUALITY");

        }
        #endregion

        protected override void GoFactorySave()
        {
            PartScribing_Factory.Save(this);
        }
    }

    public static class PartScribing_Factory
    {
        /// <summary>
        /// Overwritten by every Get method through ref and read by Save, so a save uses the adapter
        /// of the latest fetch of any scribing table.
        /// </summary>
        static DbDataAdapter _da;

        #region Save

        public static void Save(PartScribing_Table scrTable)
        {
            ConnexionManager.PlmMain.SaveTable(_da, scrTable);
        }

        #endregion

        #region Create

        #endregion

        #region Extract

        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("SP_PART_SCRIBING_RD");
        }

        #endregion

        #region Delete

        public static void DeleteById(int pceId)
        {
            // Deletes by part id alone, with no PBT_ORD, so it targets every scribing stored for
            // that part.
            ConnexionManager.PlmMain.DeleteById("SP_PART_SCRIBING_DL", "PCE_ID", pceId);
        }

        #endregion

        #region Conversion

        /// <summary>
        /// The row is built on tbl's table schema, then filled by SetFromCAM3D.
        /// </summary>
        public static PartScribing_Row GetDataRow(SOLVEVAN_Table tbl, Data.Plm.Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartScribing partScribing)
        {
             var row = new Data.Plm.PartScribing.PartScribing_Row(tbl.GetTable());
             row.SetFromCAM3D(partRow, partScribing);
            return row;
        }

        public static  ValvoNia.Cad.Cam3D.Toolings.PartScribing GetCam3D(PartScribing_Row row)
        {
            // ToCam3D on this row always builds a PartScribing, so the cast holds.
            return (ValvoNia.Cad.Cam3D.Toolings.PartScribing)row.ToCam3D();
        }
        #endregion

        #region GetDataTableFunctions

        public static PartScribing_Table GetEmptyTable()
        {
           return new PartScribing_Table(ConnexionManager.PlmMain.GetEmptyDataTable("SP_PART_SCRIBING_EMPTY",ref _da));
        }
        public static PartScribing_Table GetAll()
        {
            return new PartScribing_Table(ConnexionManager.PlmMain.GetSPAll("SP_PART_SCRIBING_ALL",ref _da));
        }

        public static PartScribing_Table GetById(int pceId)
        {
            return new PartScribing_Table(ConnexionManager.PlmMain.GetSPById("SP_PART_SCRIBING_BY_ID", "PCE_ID",
                                                                            pceId, ref _da));
        }


        public static PartScribing_Table GetFromParts(List<SqlDataRecord> partList)
        {
            try 
	        {	        
		        string cmdText = string.Empty;
                // The temp table gets the part-list procedure's output: ID, ORDREEL and CATEG. The
                // join uses only ID and ORDREEL, matched to PCE_ID and PBT_ORD, and the table is
                // dropped within the same batch.
                cmdText = "CREATE TABLE #TMP (ID INT, ORDREEL INT, CATEG INT)" + Environment.NewLine;
                cmdText += "INSERT INTO #TMP " + Environment.NewLine;
                cmdText += "EXEC SP_PART_FROM_LIST_RD @PART_ARRY_IN" + Environment.NewLine;
                cmdText += "SELECT MK.* FROM PART_SCRIBING MK INNER JOIN #TMP TMP ON MK.PCE_ID = TMP.ID AND MK.PBT_ORD = TMP.ORDREEL"
                    + Environment.NewLine;
                cmdText += "DROP TABLE #TMP";

                DbCommand myCommand = ConnexionManager.PlmMain.GetCommand(cmdText);
                SP_DataTable dt = null;
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(myCommand,"@PART_ARRY_IN", partList, "UDTT_DOUBLE_BASETYPE");
                // Fills dt and replaces the stored adapter, so Save afterwards goes through this
                // batch's adapter.
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref dt);
 
                return new PartScribing_Table(dt);
	        }
	        catch (Exception)
	        {
		
		        throw;
	        }
        }
        #endregion

        
    }

    #region Row

    /// <summary>
    /// Each property reads and writes the column of the same name through the base indexer and
    /// returns it as object, so callers convert the values themselves.
    /// </summary>
    public class PartScribing_Row : NormeLin.Row, SOLVEVAN_Cam3DItem
    {
        #region Properties

        #region Row identification
        public object PCE_ID
        {
            get
            {
                return this["PCE_ID"];
            }
            set
            {
                this["PCE_ID"] = value;
            }
        }

        public object PBT_ORD
        {
            get
            {
                return this["PBT_ORD"];
            }
            set
            {
                this["PBT_ORD"] = value;
            }
        }
        #endregion

        public object SCR_GEO
        {
            get
            {
                return this["SCR_GEO"];
            }
            set
            {
                this["SCR_GEO"] = value;
            }
        }

        public object SCR_PLANE
        {
            get
            {
                return this["SCR_PLANE"];
            }
            set
            {
                this["SCR_PLANE"] = value;
            }
        }

        public object SCR_DEPTH
        {
            get
            {
                return this["SCR_DEPTH"];
            }

            set
            {
                this["SCR_DEPTH"] = value;
            }
        }

        public object SCR_STATUS
        {
            get
            {
                return this["SCR_STATUS"];
            }

            set
            {
                this["SCR_STATUS"] = value;
            }
        }

        public object SCR_PROCESS
        {
            get
            {
                return this["SCR_PROCESS"];
            }

            set
            {
                this["SCR_PROCESS"] = value;
            }
        }

        public object SCR_TYPE
        {
            get
            {
                return this["SCR_TYPE"];
            }

            set
            {
                this["SCR_TYPE"] = value;
            }
        }

        public object SCR_QUALITY
        {
            get
            {
                return this["SCR_QUALITY"];
            }

            set
            {
                this["SCR_QUALITY"] = value;
            }
        }

        public object SCR_REF
        {
            get
            {
                return this["SCR_REF"];
            }

            set
            {
                this["SCR_REF"] = value;
            }
        }
        #endregion

        #region Constructors
        public PartScribing_Row(DataRow dtRow)
            : base(dtRow)
        {

        }

        public PartScribing_Row(DataTable dt)
            : base(dt)
        {

        }
        #endregion

        #region methods

        public override void SetDefaultValue()
        {
            // New rows start with PBT_ORD -1, no path (DBNull), depth 0, and fixed enum defaults
            // for plane, status, type, process, quality and reference.
            PBT_ORD = -1;
            SCR_REF = PartScribingReference.None;
            SCR_GEO = DBNull.Value;
            SCR_DEPTH = 0;
            SCR_QUALITY = PartScribingProcessQuality.Normal;
            SCR_PLANE = PartPlane.Unknown;
            SCR_STATUS = ToolingStatus.Confirmed;
            SCR_TYPE = PartScribingType.Hand;
            SCR_PROCESS = PartScribingProcess.Scribing;
        }

        /// <summary>
        /// Copies a tooling into the row. PCE_ID comes from the part and PBT_ORD from the tooling's
        /// Id, so the key is the part plus the tooling order. The enums are stored as enum values.
        /// </summary>
        public void SetFromCAM3D(Data.Plm.Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartScribing partScribing)
        {
            this.PCE_ID = partRow.PCE_ID;
            this.PBT_ORD = partScribing.Id;

            // A missing path is stored as DBNull rather than null, so the column reads back as
            // database-empty and ToCam3D leaves the path null.
            if(partScribing.Path!=null)
                this.SCR_GEO = partScribing.Path.GetBytesFromPath3D();
            else
                this.SCR_GEO = DBNull.Value;

            this.SCR_PLANE = partScribing.Plane;
            this.SCR_DEPTH = partScribing.Depth;
            this.SCR_STATUS = partScribing.Status;
            this.SCR_PROCESS = partScribing.Process;
            this.SCR_TYPE = partScribing.Type;
            this.SCR_QUALITY = partScribing.ProcessQuality;
            this.SCR_REF = partScribing.Reference;
        }

        /// <summary>
        /// Rebuilds a PartScribing from the column values. Any value that fails to convert makes
        /// the call throw, except depth.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            var scribing = new ValvoNia.Cad.Cam3D.Toolings.PartScribing();

            var id = PBT_ORD.ToInt32();
            Core.Cad.Geometry.Geometry3D.Path3D fitrst = null;
            // Both null and DBNull mean no path; otherwise the column must hold the byte array
            // that SetFromCAM3D wrote.
            if(!CompareFunctions.NullOrDbNull(SCR_GEO))
                fitrst = ((byte[])SCR_GEO).GetPath3DFromBytes();

            double depth = 0;
            // TryParse leaves depth at 0 when parsing fails. For example, a DBNull column gives an
            // empty string, so the tooling gets depth 0 rather than an exception.
            double.TryParse(SCR_DEPTH.ToString(), out depth);

            // Parsing the string form accepts both an enum name and a numeric string, so a column
            // read back as the integer 2 becomes "2" and maps to the member with value 2. A DBNull
            // column gives an empty string, and Enum.Parse throws on it.
            var plane = (PartPlane)Enum.Parse(typeof(PartPlane), SCR_PLANE.ToString());
            var status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), SCR_STATUS.ToString());
            var process = (PartScribingProcess)Enum.Parse(typeof(PartScribingProcess), SCR_PROCESS.ToString());
            var type = (PartScribingType)Enum.Parse(typeof(PartScribingType), SCR_TYPE.ToString());
            var quality = (PartScribingProcessQuality)Enum.Parse(typeof(PartScribingProcessQuality), SCR_QUALITY.ToString());
            var reference = (PartScribingReference)Enum.Parse(typeof(PartScribingReference), SCR_REF.ToString());

            // Fields are assigned only after every parse succeeds, so a failing column gives an
            // exception rather than a half-filled tooling.
            scribing.Id = id;
            scribing.Path = fitrst;
            scribing.Depth = depth;
            scribing.Plane = plane;
            scribing.Status = status;
            scribing.Process = process;
            scribing.Type = type;
            scribing.ProcessQuality = quality;
            scribing.Reference = reference;


            return scribing;
        }

        #endregion
    }
    #endregion
}
