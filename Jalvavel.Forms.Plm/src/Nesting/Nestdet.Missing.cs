// The part-list column names NormeLin.Plm.Nestdet.Nestdet (another version's class, in no part) that the nesting preview's cell
// formatter (CurrentNestingPreview.SelectedIndexChanged, OnTvOutilDrag) switches on, written from that caller. No query or table here gives these
// columns, so each is the name it carries (chosen): a cell of that name gets the formatting, none comes from 030's tables.
namespace NormeLin.Plm.Nestdet
{
    internal static class Nestdet
    {
        public const string PRF_SCO = "PRF_SCO"; // chosen
        public const string PRF_LGR = "PRF_LGR"; // chosen
        public const string PRF_STH = "PRF_STH"; // chosen
        public const string NED_ID = "NED_ID"; // chosen: 030's Nestdet_Table key (the base nesting manager's evtLoadReport links by it)
        public const string NES_ID_FIELD = "NES_ID"; // Chosen: the nesting column of 030's NESTDET rows (the plate manager's workstation close, FormPlateNestingManager.OnNestdetAdded)
    }
}
