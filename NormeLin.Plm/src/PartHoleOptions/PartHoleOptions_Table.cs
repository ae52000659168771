/*
 * Maps the PART_HOLE_OPTIONS table, whose rows are keyed by part id, hole order and option order,
 * to and from CAM3D PartHoleOption objects. The factory reads rows either by stored procedure or
 * by a table-valued list of part ids. It keeps the most recent adapter in one static field, which
 * Save then writes through. PartHoleOptions_Row copies a PartHoleOption into its columns in
 * SetFromCAM3D and rebuilds a new PartHoleOption from them in ToCam3D. GetDataRow and GetCam3D are
 * the factory entry points for those two directions.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using System;
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartHoleOptions
{
    /// <summary>Liste des options de perçage d'une pièce</summary>
    public class PartHoleOptions_Table : Table<PartHoleOptions_Row>
    {
        /// <summary>
        /// Same string as nomTable and as the literals the factory passes to the connection layer.
        /// </summary>
        public const string Name = "PART_HOLE_OPTIONS";

        /// <summary>PPartHoleOptions_Table tableSource</summary>
        public PartHoleOptions_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>PartHoleOptions_Table</summary>
        public PartHoleOptions_Table() : base() { }

        /// <summary>Set the description of the columns of a table</summary>
        protected override void SetDescription()
        {
            nomTable = "PART_HOLE_OPTIONS";
            #region " Description Colonnes "
            // Composite key with one row per option, identified by the part, the hole it belongs
            // to (PBT_ORD, -1 when it has none) and the option's own order.
            CreateKey("PCE_ID", "PBT_ORD", "OPT_ORD");
            CreateStandardColumn("PCE_ID", "PBT_ORD", "OPT_ORD", "OPT_TYPE");
            CreateColumn("OPT_DIAMETER", "OPT_DEPTH", "OPT_STEP", "OPT_SIDE", "OPT_STATUS", "OPT_CONE_DEPTH");
            #endregion
        }

        /// <summary>Save in the data base the table</summary>
        protected override void GoFactorySave() { PartHoleOptions_Factory.Save(this); }
    } //Class PartHoleOptions_Table

    /// <summary>Factory for the PartHoleOptions_Table</summary>
    public static class PartHoleOptions_Factory
    {
        // ADAPTERS ****************************************************************

        /// <summary>PPartHoleOptions_Table tableSource</summary>
        private static DbDataAdapter _dtAdapter;

        /// <summary>Save in the dataBase the table</summary>
        public static void Save(PartHoleOptions_Table optTable)
        {
            // Writes through the adapter from the latest read of this table (GetEmptyTable,
            // GetAll, GetById or GetFromParts), so the table passed in should come from that read.
            ConnexionManager.PlmMain.SaveTable(_dtAdapter, optTable);
        }

        /// <summary>Get the number of rows in the table PartHoleOptions</summary>
        public static int NbRows()
        { return ConnexionManager.PlmMain.GetRowCount("PART_HOLE_OPTIONS"); }

        /// <summary>Delete the rows of a part in the table PartHoleOptions</summary>
        public static void DeleteById(int pceId)
        { ConnexionManager.PlmMain.DeleteById("PART_HOLE_OPTIONS", "SP_PartHoleOptions_Delete", pceId); }

        /// <summary>
        /// Builds a new row against tbl.GetTable(), so the row takes that table's columns, and
        /// fills it through SetFromCAM3D.
        /// </summary>
        public static PartHoleOptions_Row GetDataRow(SOLVEVAN_Table tbl, Part_Base_Row partRow, PartHoleOption partHoleOption)
        {
            PartHoleOptions_Row row = new PartHoleOptions_Row(tbl.GetTable());
            row.SetFromCAM3D(partRow, partHoleOption);
            return row;
        }

        /// <summary>
        /// The cast cannot fail for rows of this class, since ToCam3D always returns a
        /// PartHoleOption.
        /// </summary>
        public static PartHoleOption GetCam3D(PartHoleOptions_Row row)
        {
            return (PartHoleOption)row.ToCam3D();
        }

        public static PartHoleOptions_Table GetEmptyTable()
        {
            // Loads no rows but still sets the shared adapter, so rows added to the returned table
            // can then be written with Save.
            return new PartHoleOptions_Table(ConnexionManager.PlmMain.GetEmptyDataTable("PART_HOLE_OPTIONS", ref _dtAdapter));
        }

        /// <summary>Get all the rows in the table PartHoleOptions</summary>
        public static PartHoleOptions_Table GetAll()
        {
            return new PartHoleOptions_Table(ConnexionManager.PlmMain.GetSPAll("PART_HOLE_OPTIONS", ref _dtAdapter));
        }


        /// <summary>Get a row in the PartHoleOptions table by its id</summary>
        public static PartHoleOptions_Table GetById(int pceId)
        {
            return new PartHoleOptions_Table(
                ConnexionManager.PlmMain.GetSPById("PART_HOLE_OPTIONS", "SP_PartHoleOptions_GetById", pceId, ref _dtAdapter));
        }

        public static PartHoleOptions_Table GetFromParts(List<SqlDataRecord> partList)
        {
            SP_DataTable dtbl = null;
            try
            {
                string strCmd = string.Empty;
                strCmd += "Select HOL.* " + Environment.NewLine;
                strCmd += "FROM PART_HOLE_OPTIONS HOL " + Environment.NewLine;
                strCmd += "INNER JOIN @PCE ON PCE = HOL.PCE_ID" + Environment.NewLine;
                strCmd += "" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@PCE", partList, "PCetType");
                // Replaces the shared adapter with the one built for this query, which Save then
                // uses.
                _dtAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtbl);
                return new PartHoleOptions_Table(dtbl);
            }
            catch
            {
                throw;
            }
        }
    } //Class PartHoleOptions_Factory

    /// <summary>Row of the part tooling table</summary>
    public class PartHoleOptions_Row : Row, SOLVEVAN_Cam3DItem
    {
        /// <summary>Id of the part</summary>
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }

        /// <summary>ID de la pièce batie</summary>
        public object PBT_ORD
        {
            get { return this["PBT_ORD"]; }
            set { this["PBT_ORD"] = value; }
        }

        /// <summary>Ordre du trou dans la pièce</summary>
        public object OPT_ORD
        {
            get { return this["OPT_ORD"]; }
            set { this["OPT_ORD"] = value; }
        }

        /// <summary>Type de l'option de trou</summary>
        public object OPT_TYPE
        {
            get { return this["OPT_TYPE"]; }
            set { this["OPT_TYPE"] = value; }
        }

        /// <summary>Diamètre de l'outil</summary>
        public object OPT_DIAMETER
        {
            get { return this["OPT_DIAMETER"]; }
            set { this["OPT_DIAMETER"] = value; }
        }

        /// <summary>Profondeur</summary>
        public object OPT_DEPTH
        {
            get { return this["OPT_DEPTH"]; }
            set { this["OPT_DEPTH"] = value; }
        }

        /// <summary>Pas si perçage avec peck</summary>
        public object OPT_STEP
        {
            get { return this["OPT_STEP"]; }
            set { this["OPT_STEP"] = value; }
        }

        /// <summary>Coté ou le perçage est fait</summary>
        public object OPT_SIDE
        {
            get { return this["OPT_SIDE"]; }
            set { this["OPT_SIDE"] = value; }
        }

        /// <summary>Status de l'option</summary>
        public object OPT_STATUS
        {
            get { return this["OPT_STATUS"]; }
            set { this["OPT_STATUS"] = value; }
        }

        /// <summary>Profondeur du cône</summary>
        public object OPT_CONE_DEPTH
        {
            get { return this["OPT_CONE_DEPTH"]; }
            set { this["OPT_CONE_DEPTH"] = value; }
        }

        /// <summary>Row of the part tooling table</summary>
        public PartHoleOptions_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        /// <summary>Row of the part tooling table</summary>
        public PartHoleOptions_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>Default Value</summary>
        public override void SetDefaultValue()
        {
            // A PBT_ORD of -1 matches the value SetFromCAM3D stores for an option with no parent
            // hole, and the enum columns take each enum's zero value.
            PBT_ORD = -1;
            OPT_CONE_DEPTH = 0;
            OPT_TYPE = default(PartHoleOptionType);
            OPT_STEP = 0;
            OPT_DIAMETER = 0;
            OPT_ORD = -1;
            OPT_DEPTH = 0;
            OPT_STATUS = default(ToolingStatus);
            OPT_SIDE = default(PartHoleOptionSide);
        }

        /// <summary>
        /// Copies a CAM3D option into this row. Example: option Id 3 whose parent is the hole with
        /// Id 5, on a part row with PCE_ID 12, gives the key (12, 5, 3). A parent that is not a
        /// PartHole makes the cast throw InvalidCastException.
        /// </summary>
        public void SetFromCAM3D(Part_Base_Row partRow, PartHoleOption partHoleOption)
        {
            this.PCE_ID = partRow.PCE_ID;
            // A hole option attached to a hole takes the hole's Id as PBT_ORD. An option with no
            // parent is stored with the default PBT_ORD of -1.
            if(partHoleOption.ItemObjectParent != null)
            {
                var pbtCam = (ValvoNia.Cad.Cam3D.Toolings.PartHole)partHoleOption.ItemObjectParent;
                this.PBT_ORD = pbtCam.Id;
            }
            else
            {
                this.PBT_ORD = -1;
            }
            this.OPT_ORD = partHoleOption.Id;
            // Side, Type and Status are assigned as enum values, and ToCam3D reads them back
            // through their text form.
            this.OPT_SIDE = partHoleOption.Side;
            this.OPT_DIAMETER = partHoleOption.Diameter;
            this.OPT_CONE_DEPTH = partHoleOption.ConeDepth;
            this.OPT_TYPE = partHoleOption.Type;
            this.OPT_STEP = partHoleOption.Step;
            this.OPT_DEPTH = partHoleOption.Depth;
            this.OPT_STATUS = partHoleOption.Status;
        }

        /// <summary>
        /// Builds a fresh PartHoleOption from the column values, copying only the type, the four
        /// sizes, the side and the status onto it.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            PartHoleOption partHoleOption = new PartHoleOption();
            // Each enum column is parsed from its text, so either a member name or a numeric text
            // such as 2 works, while DBNull or any other text makes Enum.Parse throw.
            PartHoleOptionType type = (PartHoleOptionType)Enum.Parse(typeof(PartHoleOptionType), OPT_TYPE.ToString());
            double diameter = 0;
            // TryParse leaves 0 when the column is DBNull or not a number, so a missing size
            // becomes 0 rather than an error, and the same holds for depth, step and cone depth
            // below.
            double.TryParse(OPT_DIAMETER.ToString(), out diameter);
            double depth = 0;
            double.TryParse(OPT_DEPTH.ToString(), out depth);
            double step = 0;
            double.TryParse(OPT_STEP.ToString(), out step);
            double coneDepth = 0;
            double.TryParse(OPT_CONE_DEPTH.ToString(), out coneDepth);
            PartHoleOptionSide side = (PartHoleOptionSide)Enum.Parse(typeof(PartHoleOptionSide), OPT_SIDE.ToString());
            ToolingStatus status = (ToolingStatus)Enum.Parse(typeof(ToolingStatus), OPT_STATUS.ToString());
            partHoleOption.Type = type;
            partHoleOption.Diameter = diameter;
            partHoleOption.Step = step;
            partHoleOption.Depth = depth;
            partHoleOption.Side = side;
            partHoleOption.Status = status;
            partHoleOption.ConeDepth = coneDepth;
            return partHoleOption;
        }
    }
}
