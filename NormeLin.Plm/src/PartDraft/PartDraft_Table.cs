/*
 * Describes the PART_DRAFT table's columns and key for PartDraft_Row records, and routes saves to
 * PartDraft_Factory.
 */
using Microsoft.SqlServer.Server;
using NormeLin.Plm.Part;
using System.Data.SqlClient;

namespace NormeLin.Plm.PartDraft
{
    public class PartDraft_Table:Table<PartDraft_Row>
    {
        public const string Name = "PART_DRAFT";
        public PartDraft_Table(SP_DataTable dt) : base(dt){}
        public PartDraft_Table() : base() { }
        protected override void SetDescription()
        {
            nomTable = "PART_DRAFT";
            CreateStandardColumn(new[] { "PCE_ID","COM_ID","PBT_ORD","DFT_PLANE" });
            CreateColumn(new[] { "DFT_GEO", "DFT_HASH_PLAN"});
            // The composite key allows one row per part and draft order, so two drafts of the same
            // part need different PBT_ORD values.
            CreateKey(new[] { "PCE_ID", "PBT_ORD" });
         }
        protected override void GoFactorySave() { PartDraft_Factory.Save(this); }

    }
}
