using System;

namespace ValvoNia.Base
{
    // Settings of another version that NormeLin.Plm's production (ProductionEntity.4) reads; nothing in the tree shows them.
    public static partial class Variables
    {
        public static NomenclatureDataSet DsNomenclature => throw new NotSupportedException("Variables.DsNomenclature: its body did not come with the commit");

        // The company parameter that Jalvavel.Processes.Plm's BranoLiaHelper reads the stock interface's link id from; nothing shows its name (chosen: the name itself).
        public const string BranoLiaInterfaceId = "BranoLiaInterfaceId";

        public static SapAttributeNames SapAttributes => throw new NotSupportedException("Variables.SapAttributes: its body did not come with the commit");

        // The shapes the callers read them by (table names and column names).
        public sealed class NomenclatureDataSet
        {
            public NomenclatureTable DtProcessingSrc { get; }
            public NomenclatureTable DtPcsTooling { get; }
            public NomenclatureTable DtCrfTpl { get; }
        }

        public sealed class NomenclatureTable
        {
            public string Name { get; }
            public string TplId { get; }
        }

        public sealed class SapAttributeNames
        {
            public string WsId { get; }
        }
    }
}
