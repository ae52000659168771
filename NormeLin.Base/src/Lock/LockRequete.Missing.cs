// Another version's table-name member of LockRequete, which 053's affair screen (FormGestionAffaireManager.dgvPhaseProjecvisibilitychanged) locks the projects
// whose status it changes under; written from that caller.
namespace NormeLin.Base.Lock
{
    public partial class LockRequete
    {
        /// <summary>The project table's own name (as the tables here name it, PROJECT.CNT_ID; chosen).</summary>
        public const string PROJECT = "PROJECT";
    }
}
