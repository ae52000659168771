/*
 * Reads part rows from the PLM_Part table and adds assembly data to part tables already loaded.
 * Each Get method builds a SQL SELECT string line by line, with columns, joins and filters
 * switched on by its flags. It binds the id as a parameter on a command from the given or default
 * connection and wraps the filled SP_DataTable in a new Part_Table. Every fill stores its data
 * adapter in the shared _da field, replacing the one from the previous query.
 * FillPartTableWithKeyrQty instead works on a loaded table and copies a partialFromAss value into
 * each row, matched by PceId.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

using Jalvavel.Logic.Objects;
using NormeLin;
using NormeLin.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        public static Part_Table FillPartTableWithKeyrQty(Part_Table partTable, int assId)
        {
            // A null table throws, while an empty table or a negative assId returns the table as
            // given, without adding the column.
            if (partTable == null)
                throw new ArgumentNullException();
            if (partTable.Count == 0 || assId < 0)
                return partTable;

            // Rows.Find below searches by primary key, so this lookup table needs a primary key on
            // PceId or Find throws MissingPrimaryKeyException.
            DataTable mergeTable = GetPceIdAndAssIdWithQty(assId);

            DataTable destTable = partTable.GetDataTable();
            // A DataColumn built from a name alone is typed as string, so copied values are stored
            // as strings. Adding a second column with this name throws DuplicateNameException, so
            // a given DataTable can pass through here only once.
            destTable.Columns.Add(new DataColumn("partialFromAss"));

            foreach (DataRow row in destTable.Rows)
            {
                // Find returns null for a PceId missing from the lookup, and indexing that null
                // throws, so every part row needs a matching row in mergeTable.
                row["partialFromAss"] = mergeTable.Rows.Find(row["PceId"])["partialFromAss"]; 
            }
            
            return partTable;
        }

        public static Part_Table GetById(int pceId,
            bool withPrfCat = false,
            bool withPaintingInfo = false,
            bool excludedErrorImport = false,
            ConnectionFlavorBase cnxObject = null)
        {
            // Without an explicit connection the query runs on the default connection from
            // ConnexionManager.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            string cmd = "";
            SP_DataTable dt = null;

            cmd = "";

            cmd += "SELECT" + Environment.NewLine;
            cmd += @"
    PceId, 
    PceMasId, 
    AssId, 
    LevId, 
    QltId, 
    PceMark, 
    PceQty, 
    PceIfcGuid, 
    PceGuid, 
    PcePrfGuid, 
    PceLenght, 
    PceWidth, 
    PceHeight, 
    PceVolume, 
    PceArea, 
    PceWeight, 
    PcePhase, 
    PceQtyRemoved, 
    PceDateCreate, 
    PceUserCreate, 
    PceDateChange, 
    PceUserChange, 
    PceToCnc, 
    ProCode," + Environment.NewLine;

             // Every appended column ends with a comma, because PceParList, the last column before
             // FROM, is written without one.
             if (withPrfCat)
            {
                cmd += "ProPrfCatID," + Environment.NewLine;
            }

              if (withPaintingInfo)
            {
                cmd += "PceCodePaint," + Environment.NewLine;
                cmd += "Pce2ndSide," + Environment.NewLine;
                cmd += "PceDimPaint," + Environment.NewLine;
            }
            cmd += "NotImported," + Environment.NewLine;
            cmd += "PceNbRev," + Environment.NewLine;
            cmd += "PceCisIndex," + Environment.NewLine;
            cmd += "PcePrfSize," + Environment.NewLine;

            if (withPrfCat)
            {
                cmd += "ProPrfCatID," + Environment.NewLine;
            }

            if (withPaintingInfo)
            {
                cmd += "PceCodePaint," + Environment.NewLine;
            }

            cmd += "PceCatId," + Environment.NewLine;

            cmd += "PceRevCode," + Environment.NewLine;
            cmd += "PceParList" + Environment.NewLine;

            // These columns come after PceParList, so the first one carries a leading comma
            // instead of a trailing one.
            if (excludedErrorImport)
            {
                cmd += ",ErrorImport," + Environment.NewLine;
                cmd += "OrderImport" + Environment.NewLine;
            }

            cmd += "FROM PLM_Part" + Environment.NewLine;
            // The id goes in as the @PceId parameter bound below rather than as text in the SQL
            // string.
            cmd += "WHERE PceId = @PceId" + Environment.NewLine;

            DbCommand command = cnxObject.GetCommand(cmd);
            cnxObject.AddIntParameter(command, "PceId", pceId);
            // The adapter from this fill is kept in the shared _da field, overwriting whatever an
            // earlier query stored there.
            _da = cnxObject.GetSPTableEtDataAdapter(command, ref dt);
            return new Part_Table(dt);
        }

        public static object GetGuidForPart(int pceId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            string cmd = "";

            // TOP 1 caps the result at one row, so the scalar is the PceGuid of at most one
            // matching part.
            cmd += "SELECT TOP 1 PceGuid " + Environment.NewLine;
            cmd += "FROM PLM_Part " + Environment.NewLine;
            cmd += "WHERE PceId = @PceId " + Environment.NewLine;

            DbCommand command = cnxObject.GetCommand(cmd);
            cnxObject.AddIntParameter(command, "PceId", pceId);
            // The value comes back untyped as object, so callers cast or convert it themselves.
            return cnxObject.ExecDbCommandScalar(command, false);
        }

        public static Part_Table GetByImportNumber(int noImport,
            bool withProductPart = true,
            bool withPrfInfo = false,
            bool withComNbRev = false,
            Profile_Category[] excludedCategory = null,
            bool withPaintingInfo = false,
            bool excludedErrorImport = false,
            CheckPartFilter filter = CheckPartFilter.AllParts)
        {
            string cmd = "";
            SP_DataTable dt = null;
            
            cmd = "";

            // DISTINCT collapses identical result rows, such as those repeated when a joined table
            // has several rows for one part.
            cmd += "SELECT DISTINCT" + Environment.NewLine;
            cmd += @"
    P.PceId, 
    P.PceMasId, 
    P.AssId, 
    P.LevId, 
    P.QltId, 
    P.PceMark, 
    P.PceQty, 
    P.PceIfcGuid, 
    P.PceGuid, 
    P.PcePrfGuid, 
    P.PceLenght, 
    P.PceWidth, 
    P.PceHeight, 
    P.PceVolume, 
    P.PceArea, 
    P.PceWeight, 
    P.PcePhase, 
    P.PceQtyRemoved, 
    P.PceDateCreate, 
    P.PceUserCreate, 
    P.PceDateChange,
    P.PceUserChange, 
    P.PceToCnc, 
    P.ProCode," + Environment.NewLine;

            if (withPrfInfo)
            {
                cmd += "ProPrfCatID," + Environment.NewLine;
            }

            if (withPaintingInfo)
            {
                cmd += "PceCodePaint," + Environment.NewLine;
                cmd += "Pce2ndSide,"+Environment.NewLine;
                cmd +="PceDimPaint,"+Environment.NewLine;
            }
            cmd += "NotImported," + Environment.NewLine;
            cmd += "PceNbRev," + Environment.NewLine;
            cmd += "PceCisIndex," + Environment.NewLine;
            cmd += "PcePrfSize," + Environment.NewLine;

            if (withPaintingInfo)
            {
                cmd += "PceCodePaint," + Environment.NewLine;
            }

            // PceCatId is selected when profile info is requested or when categories are filtered,
            // so it is present in the result whenever the NOT IN filter below is applied.
            if (withPrfInfo || (excludedCategory != null && excludedCategory.Length > 0))
            {
                cmd += "PceCatId," + Environment.NewLine;
            }

            cmd += "PceRevCode," + Environment.NewLine;
            cmd += "PceParList" + Environment.NewLine;

            cmd += "FROM PLM_Part P" + Environment.NewLine;

            if (filter == CheckPartFilter.Link_Profile)
                cmd += "INNER JOIN FROM PLM_link_ProfileToProject LP ON LP.LPPI = P.PceId AND LP.LPPJ = NI.ComId" + Environment.NewLine;

            // A LEFT JOIN keeps parts with no product-part row. No PP column is selected, so the
            // join alone changes no column values, and DISTINCT removes rows it repeats.
            if (!withProductPart)
            {
                cmd += "LEFT JOIN PLM_Product_Part PP ON PP.PpaPceId = P.PceId" + Environment.NewLine;
            }

            // The always-true condition lets every optional filter below start with AND, whichever
            // of them are added.
            cmd += "WHERE 1 = 1" + Environment.NewLine;

            if (excludedCategory != null && excludedCategory.Length > 0)
            {
                // Each category is cast to char and quoted. For example, two categories whose
                // underlying values are 65 and 66 give AND P.PceCatId NOT IN ('A','B').
                cmd += string.Concat("AND P.PceCatId NOT IN (", string.Join(",", excludedCategory.Select(cat => string.Concat("'", (char)cat, "'"))), ")", Environment.NewLine);
            }

            if (excludedErrorImport)
            {
                // This filter keeps only rows whose ErrorImport is 0.
                cmd += "AND P.ErrorImport = 0" + Environment.NewLine;
            }

            DbCommand command = ConnexionManager.Default.GetCommand(cmd);
            
            // noImport is bound under the name IMP_ANONE with Int32 type.
            ConnexionManager.Default.AddParameter(command, "IMP_ANONE", DbType.Int32, noImport);
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref dt);
            return new Part_Table(dt);
        
        }

        /// <summary>
        /// Loads parts for a project. It uses the same column switches as the import query, and
        /// comId is tied to the parts only through the Link_Profile join.
        /// </summary>
        public static Part_Table GetByProjectId(int comId,
            bool withProductPart = true,
            bool withPrfInfo = false,
            bool withComNbRev = false,
            Profile_Category[] excludedCategory = null,
            bool withPaintingInfo = false,
            bool excludedErrorImport = false,
            CheckPartFilter filter = CheckPartFilter.AllParts)
        {
            string cmd = "";
            SP_DataTable dt = null;

            cmd = "";

            cmd += "SELECT DISTINCT" + Environment.NewLine;
            cmd += @"
    P.PceId, 
    P.PceMasId, 
    P.AssId, 
    P.LevId, 
    P.QltId, 
    P.PceMark, 
    P.PceQty, 
    P.PceIfcGuid, 
    P.PceGuid, 
    P.PcePrfGuid, 
    P.PceLenght, 
    P.PceWidth, 
    P.PceHeight, 
    P.PceVolume, 
    P.PceArea, 
    P.PceWeight, 
    P.PcePhase, 
    P.PceQtyRemoved, 
    P.PceDateCreate, 
    P.PceUserCreate, 
    P.PceDateChange,
    P.PceUserChange, 
    P.PceToCnc, 
    P.ProCode," + Environment.NewLine;

            if (withPrfInfo)
            {
                cmd += "ProPrfCatID," + Environment.NewLine;
            }

            if (withPaintingInfo)
            {
                cmd += "PceCodePaint," + Environment.NewLine;
                cmd += "Pce2ndSide," + Environment.NewLine;
                cmd += "PceDimPaint," + Environment.NewLine;
            }
            cmd += "NotImported," + Environment.NewLine;
            cmd += "PceNbRev," + Environment.NewLine;
            cmd += "PceCisIndex," + Environment.NewLine;
            cmd += "PcePrfSize," + Environment.NewLine;

            if (withPaintingInfo)
            {
                cmd += "PceCodePaint," + Environment.NewLine;
            }

            if (withPrfInfo || (excludedCategory != null && excludedCategory.Length > 0))
            {
                // Same rule as the import query: PceCatId is added for profile info or for a
                // non-empty category exclusion list.
                cmd += "PceCatId," + Environment.NewLine;
            }

            cmd += "PceRevCode," + Environment.NewLine;
            cmd += "PceParList" + Environment.NewLine;

            cmd += "FROM PLM_Part P" + Environment.NewLine;

            // With the Link_Profile filter, the inner join keeps only parts that have a link row
            // pointing to the project in @ComId.
            if (filter == CheckPartFilter.Link_Profile)
                cmd += "INNER JOIN PLM_link_ProfileToProject LP ON LP.LPPI = P.PceId AND LP.LPPJ = @ComId" + Environment.NewLine;

            if (!withProductPart)
            {
                // The product-part join is added only when withProductPart is false, and it keeps
                // parts that have no matching row.
                cmd += "LEFT JOIN PLM_Product_Part PP ON PP.PpaPceId = P.PceId" + Environment.NewLine;
            }

            cmd += "WHERE 1 = 1" + Environment.NewLine;

            if (excludedCategory != null && excludedCategory.Length > 0)
            {
                // Categories become quoted single characters inside NOT IN, built the same way as
                // in the import query.
                cmd += string.Concat("AND P.PceCatId NOT IN (", string.Join(",", excludedCategory.Select(cat => string.Concat("'", (char)cat, "'"))), ")", Environment.NewLine);
            }

            if (excludedErrorImport)
            {
                cmd += "AND P.ErrorImport = 0" + Environment.NewLine;
            }

            DbCommand command = ConnexionManager.Default.GetCommand(cmd);

            // comId is bound as the Int32 parameter ComId, which the Link_Profile join refers to
            // as @ComId.
            ConnexionManager.Default.AddParameter(command, "ComId", DbType.Int32, comId);
            // The connection fills dt by reference and returns the adapter, which replaces the
            // previous one in _da.
            _da = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref dt);
            return new Part_Table(dt);

        }
    }
}
