// The table and column names of another version that 053's task editor (FormTaskEditorManager) gives its drawing search box, written
// from that caller: the table and id column its drawing query (Drawing_Factory.sRequeteDrawingForProject) reads; the wording column
// shows no name.
namespace NormeLin.Plm.Drawing
{
    public partial class Drawing_Table
    {
        public const string DefaultTableName = "DRAWING";
        public const string IdColumnName = "DWG_ID";
        public static string WordingColumnName => throw new System.NotImplementedException("Drawing_Table.WordingColumnName: another version's column; no piece shows which column it names");
    }
}
