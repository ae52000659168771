namespace NormeLin.Plm.Production
{
    // Names that pieces of another version of the production code read tables, rows and relations by; no part
    // holds them under these names. Each is pointed at what its use pins (the comment says where from); one that
    // nothing pins is named after itself and marked chosen.

    /// <summary>The relation and column names of the processing rows (ProcessProductionManager.GetProcessingByNode).</summary>
    internal static class Processings
    {
        // The relations ProcessProductionData.DeleteProcessing reads the tooling, link and source rows of a processing by.
        public static readonly string TBPROCESSING_TOOLING_RELATION_PART = lm.iwe(1040492);
        public static readonly string TBPROCESSING_PROD_ENTITY_RELATION_PART = lm.iwe(1040448);
        public static readonly string TBPROCESSING_SRC_RELATION_PART = lm.iwe(1040440);
        public static readonly string TBPROCESSING_PARENT_RELATION_PART = lm.iwe(1040408);
        public static readonly string TBPROCESSING_RELATION_PART = lm.iwe(1040440); // chosen: the source relation
        public const string PCS_ID = "PCS_ID";
        public const string PCS_NODE = "PCS_NODE"; // chosen
    }

    /// <summary>The standard columns of PRODUCTION_ENTITY (Production_Entity_Table); chosen.</summary>
    internal static class STANDARD
    {
        public const string ID = "ID";
        public const string GUID = "GUID";
        public const string MDATE = "MDATE";
        public const string MTIME = "MTIME";
    }

    internal static class Grp_Table { public const string GRP_ID = "GRP_ID"; }
    internal static class Wst { public const string GROUP_ID = "GROUP_ID"; } // chosen
    // The workstation column of the valid-way rows (compared with workstation ids).
    internal static class GrpWsWaySql { public const string WWV_iWS_ID = "WS_ID"; }
    // The way number column of the valid-way rows (WayValid_Table.WAY_FIELD).
    internal static class Way_Valid_Table { public const string IDX_N_WAY = "GWW_WAY"; }
    internal static class ConstValue { public const string cPCSMode = "PCS_MODE"; } // chosen

    /// <summary>Columns of the nesting elements and sub-assemblies (ProductionEntity_Part.BuildWayErrorFull); chosen.</summary>
    internal static class NestElemTable
    {
        public const string IDX_ATTACHED_CHILD_QTY = "ATTACHED_CHILD_QTY";
        public const string IDX_ORIGINE_OBJ_ID = "ORIGINE_OBJ_ID";
        public const string IDX_OVER_TIME = "OVER_TIME";
        public const string IDX_QTY = "QTY";
    }

    internal static class Sub_Assembly_Table
    {
        public const string IDX_INSTANCE_SP_OBJ_ID = "INSTANCE_SP_OBJ_ID";
        public const string IDX_NOM = "NOM";
        public const string IDX_QTY = "QTY";
        public const string IDX_SPTC = "SPTC";
    }

    /// <summary>The cut kinds of the tooling rows (TOL_TYP) that ProcessProductionData filters by; values chosen.</summary>
    internal enum Decoupe_Prof
    {
        TRONCONNAGE = 1,
        INTERIEUR = 2,
        EXTERIEUR = 3,
        ENTAILLE = 4,
        INTERIEUR_SCI = 5,
        EXTERIEUR_SCI = 6,
        INTERIEUR_SCIP = 7
    }

    /// <summary>
    /// The cached parameter names and loading texts that ProductionEntity_Bar reads by id: hidden strings, handed
    /// on to the ResourceStrings runtime as lm does.
    /// </summary>
    internal static class LocalDataCache
    {
        internal sealed class Lookup
        {
            public string this[int id] => ResourceStrings.Get(id);
        }

        public static readonly Lookup Parameter = new Lookup();
        public static readonly Lookup tradAffChargement = new Lookup();
    }
}

namespace NormeLin.Plm.Production
{
    // The source rows of a processing (Processing_Src rows): PCS_SRC_PID is the source processing id, PCS_ID_SRC.
    internal static class Processing_Source_Row
    {
        public static class NameTable
        {
            public const string PCS_SRC_PID = "PCS_ID_SRC";
        }
    }
}

namespace NormeLin.Plm.Grp_Ws_Way
{
    // The route-row columns ProductionEntity_Part (another version) reads: the way number (GWW_WAY, as
    // WayValid_Table.WAY_FIELD) and the per-tool quantity limit (MAX_QTY30: named after itself, chosen).
    public static class NameTable
    {
        public const string USLK_WAY_ID = "GWW_WAY";
        public const string MAX_QTY30 = "MAX_QTY30";
    }
}

namespace NormeLin.Plm.Production
{
    // Names that ProductionEntity_Bar, ProductionEntityBarBundle and ProductionEntity_Part (other-version pieces)
    // read rows and filters by; nothing in the tree pins them, so each is named after itself (chosen), except
    // IDX_ATR_ID, which its filter shows is the ATR_ID column.
    internal static class NestDorrevik_Table
    {
        public const string NST_LEN = "NST_LEN";
        public const string NST_NCOL = "NST_NCOL";
    }

    internal static class ProductionEntity_Table
    {
        public const string BAR_ID = "BAR_ID";
        public const string PDE_STATE = "PDE_STATE";
    }

    internal enum ProductionState { Computed = 1 }

    // The USI_CUT value of a cutting way row.
    internal enum eType { Cut = 1 }

    internal static class Part_Tool_Table { public const string PART_ID = "PART_ID"; }
    internal static class Atr_Tooling_Table { public const string IDX_ATR_ID = "ATR_ID"; }
}

namespace NormeLin.Plm.Production
{
    // Columns of the entity-relation and processing-link rows that ProcessProductionManager.GetAllProcessingForPe (another version) reads:
    // the link rows' entity id is the PDE_ID column (the rows are looked up in the entity table by it); the source
    // id of a relation row is named after itself (chosen).
    internal static class ProductionEntityRelationTable { public const string WS_SRC_iID = "WS_SRC_ID"; }
    internal static class ProcessingProdEntitySql { public const string PDE_iPDE_ID = "PDE_ID"; }

    // The TOL_COR value of the coating tools (chosen: nothing in the tree gives it).
    internal enum Ws_Treatment { COATING = 1 }

    /// <summary>The kinds of entity the order-to-plan links (util_rel_cde_plan.uni_slt_typ) point at (Production_Entity_Factory); value chosen.</summary>
    internal static class IF_PE
    {
        internal enum EntityTypeIdentifier
        {
            production_entity = 1 // chosen
        }
    }
}
