// A member of WSSupervisorData that no piece holds, written from its caller (053's supervisor refresh, which sets it
// when it starts reading a workstation and clears it when the workstation's data is in or the workstation is offline).
namespace ElnoRa.Data.Alridex.LayoutGamme.ItemList
{
    public partial class WSSupervisorData
    {
        /// <summary>Set while the supervisor's refresh pass reads this workstation.</summary>
        public bool IsRefreshing { get; set; }
    }
}
