/*
 * Typed table of shipment detail rows that looks rows up by package, LMF_ID, shipment, assembly or
 * a caller-supplied filter, declares its columns and hands saving to ShipmentDet_Factory. Each
 * lookup builds a filter string, passes it to SelectDataRows and converts the matches with
 * ToSpRow. GetByShpId can also scan the table's own rows instead of filtering. SetDescription sets
 * the table name, key field and columns from the constants in Description. Those constants name
 * the columns, but the lookup filters write the column names as literals.
 */
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cn;
using NormeLin;

namespace NormeLin.Plm.Ship.ShipmentDet
{
    public class ShipmentDet_Table : Table<ShipmentDet_Row>
    {
        /// <summary>
        /// Backing value for ForPlanning, false until set.
        /// </summary>
        bool dbn;

        public bool ForPlanning
        {
            get
            {
                return dbn;
            }
            // The setter writes dbn only when the value changes and does nothing else, so setting
            // the same value twice has no further effect.
            set
            {
                if (dbn != value)
                {
                    dbn = value;
                }
            }
        }
        public ShipmentDet_Table(SP_DataTable dt) : base(dt)
        {

        }
        public ShipmentDet_Table()
        {

        }
        /// <summary>
        /// Returns the first row whose PKG_ID matches, or null when none does; if several rows
        /// share the package, the others are ignored. For example, pkgId 12 gives the filter
        /// "PKG_ID=12".
        /// </summary>
        public ShipmentDet_Row FindPkg(int pkgId)
        {
            var rows = SelectDataRows($"PKG_ID={pkgId}");
            if (rows.Length == 0) return null;
            return rows[0].ToSpRow() as ShipmentDet_Row;
        }
        /// <summary>
        /// Same first-match-or-null rule as FindPkg, applied to LMF_ID.
        /// </summary>
        public ShipmentDet_Row FindFabdet(int lmfId)
        {
            var rows = SelectDataRows($"LMF_ID={lmfId}");
            if (rows.Length == 0) return null;
            return rows[0].ToSpRow() as ShipmentDet_Row;
        }
        /// <summary>
        /// Always returns an array, empty when no row has the shipment id, never null.
        /// </summary>
        public ShipmentDet_Row[] GetByShpId(int shpId, bool inDataTable = true)
        {
            List<ShipmentDet_Row> rows = new List<ShipmentDet_Row>();
            // Default path: the filter "SHP_ID=shpId" goes through SelectDataRows and each match
            // is converted with ToSpRow.
            if (inDataTable)
            {
                var dtRows = SelectDataRows($"SHP_ID={shpId}");
                for (int i = 0; i < dtRows.Length; i++)
                {
                    var dr = dtRows[i];
                    rows.Add(dr.ToSpRow() as ShipmentDet_Row);
                }
            }
            else
            {


                // Other path: enumerates the table's rows and compares SHP_ID after ToInt32, with
                // no filter string.
                foreach (ShipmentDet_Row row in this)
                {
                    if (row.SHP_ID.ToInt32() == shpId)
                        rows.Add(row);
                }
            }
            return rows.ToArray();
        }
        /// <summary>
        /// Stricter than the other finders: a row is returned only when exactly one matches, so
        /// both zero and several matches give null.
        /// </summary>
        public ShipmentDet_Row FindRow(string filter)
        {
            var rows = SelectDataRows(filter);
            if (rows.Length == 1) return rows[0].ToSpRow<ShipmentDet_Row>();
            return null;
        }
        /// <summary>
        /// Looks up an assembly-level row. The filter always includes PCE_ID=-1, so rows with a
        /// piece id never match.
        /// </summary>
        public ShipmentDet_Row FindAss(int dwgId, int assId, int fasId = -1,int jobId=-1)
        {
            var filter = $"DWG_ID={dwgId} and ASS_ID={assId} and PCE_ID={-1}";
                // FAS_ID and JOB_ID are always added, so the -1 defaults do not mean "any".
                // FindAss(5, 7) builds "DWG_ID=5 and ASS_ID=7 and PCE_ID=-1 and FAS_ID=-1 and
                // JOB_ID=-1" and matches only rows whose FAS_ID and JOB_ID are -1.
                filter += $" and FAS_ID={fasId}";
                filter += $" and JOB_ID={jobId}";
            var rows = SelectDataRows(filter);
            if (rows.Length == 0) return null;
            return rows[0].ToSpRow() as ShipmentDet_Row;

        }
        /// <summary>
        /// Sets the table name in nomTable and the id field in sChampId, then creates the standard
        /// columns, the SHP_DET_ID key and the 20 other fields.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = Description.Name;
            sChampId = Description.Fields.SHP_DET_ID.ToString();
            CreateAllStandardColumn();
            CreateKey(Description.Fields.SHP_DET_ID.ToString());
            // A constant added to Fields becomes a column only if it is also listed here.
            CreateColumn
               (new string[]  { Description.Fields.SHP_ID.ToString(),
                                Description.Fields.WS_ID.ToString(),
                                Description.Fields.PKG_ID.ToString(),
                                Description.Fields.SFP_ID.ToString(),
                                Description.Fields.PCS_ID.ToString(),
                                Description.Fields.DWG_ID.ToString(),
                                Description.Fields.DWG_NAM.ToString(),
                                Description.Fields.ASS_ID.ToString(),
                                Description.Fields.ASS_NAM.ToString(),
                                Description.Fields.ASS_GUID_INT.ToString(),
                                Description.Fields.PCE_ID.ToString(),
                                Description.Fields.PCE_NAM.ToString(),
                                Description.Fields.PCE_GUID_INT.ToString(),
                                Description.Fields.SHP_DET_REV.ToString(),
                                Description.Fields.SHP_DET_QTY.ToString(),
                                Description.Fields.FAS_ID.ToString(),
                                Description.Fields.JOB_ID.ToString(),
                                Description.Fields.SHP_DET_CHK.ToString(),
                                Description.Fields.LMF_ID.ToString(),
                                Description.Fields.SHP_DET_DORREVIK.ToString()
                                                 });
        }
        /// <summary>
        /// Saving passes the whole table to ShipmentDet_Factory.Save rather than saving row by row.
        /// </summary>
        protected override void GoFactorySave()
        {
            ShipmentDet_Factory.Save(this);
        }
        #region Definitions                
        /// <summary>
        /// Declared with new, so it hides a Description member of the same name inherited from the
        /// base class.
        /// </summary>
        public new static class Description
        {
            public const string Name                = "SHIPMENT_DET";   //Name of the table in the database                          
            /// <summary>
            /// Each trailing comment gives the column's storage type and size. Changing a constant
            /// here does not change the literal column names in the Find methods' filters.
            /// </summary>
            public static class Fields              //Name of the fields in the table 
            {
                public const string SHP_DET_ID      = "SHP_DET_ID";    // SPCN:Long integer [4]                                 
                public const string SHP_ID          = "SHP_ID";        // SPCN:Long integer [4]                                 
                public const string WS_ID           = "WS_ID";         // SPCN:Long integer [4]                                 
                public const string PKG_ID          = "PKG_ID";        // SPCN:Long integer [4]                                 
                public const string SFP_ID          = "SFP_ID";        // SPCN:Long integer [4]                                 
                public const string PCS_ID          = "PCS_ID";        // SPCN:Long integer [4]                                 
                public const string DWG_ID          = "DWG_ID";        // SPCN:Long integer [4]                                 
                public const string DWG_NAM         = "DWG_NAM";       // SPCN:Text [255]                                       
                public const string ASS_ID          = "ASS_ID";        // SPCN:Long integer [4]                                 
                public const string ASS_NAM         = "ASS_NAM";       // SPCN:Text [255]                                       
                public const string ASS_GUID_INT    = "ASS_GUID_INT";  // SPCN:Long integer [4]                                 
                public const string PCE_ID          = "PCE_ID";        // SPCN:Long integer [4]                                 
                public const string PCE_NAM         = "PCE_NAM";       // SPCN:Text [255]                                       
                public const string PCE_GUID_INT    = "PCE_GUID_INT";  // SPCN:Long integer [4]                                 
                public const string SHP_DET_REV     = "SHP_DET_REV";   // SPCN:Text [255]                                       
                public const string SHP_DET_QTY     = "SHP_DET_QTY";   // SPCN:Long integer [4]                                 
                public const string FAS_ID          = "FAS_ID";        // SPCN:Long integer [4]                                 
                public const string JOB_ID          = "JOB_ID";        // SPCN:Long integer [4]                                 
                public const string SHP_DET_CHK     = "SHP_DET_CHK";   // SPCN:Yes/No                                         
                public const string LMF_ID          = "LMF_ID";        // SPCN:Long integer [4]                                 
                public const string SHP_DET_DORREVIK     = "SHP_DET_DORREVIK";   // SPCN:Long integer [4]                                 
            }
        }
        #endregion
    }
}
