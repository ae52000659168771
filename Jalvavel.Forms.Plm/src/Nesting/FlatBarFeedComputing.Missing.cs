// The residue column names of the flat-bar feed computing (Jalvavel.Computing.Plm.FlatBarFeedComputing, in no part) that the
// nesting preview's part list (CurrentNestingPreview.tvChildRows_PartDragDrop) sets up and edits, written from that caller. No query or table here gives
// these columns, so each is the name it carries (chosen).
namespace Jalvavel.Computing.Plm
{
    internal static class FlatBarFeedComputing
    {
        internal static class ComputingParameter
        {
            public const string NBRE_residue_requested_Col = "NBRE_residue_requested_Col"; // chosen
            public const string NBRE_final_residue_Col = "NBRE_final_residue_Col"; // chosen
        }
    }
}
