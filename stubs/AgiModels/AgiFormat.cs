// Stand-in for AgiModels.AgiFormat of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace AgiModels
{
    // A sheet format: its key in the file, the stock plate id it stands for (Identifier) and its quantities.
    public class AgiFormat
    {
        public string Key { get; set; }

        public string Identifier { get; set; }

        public int QtyInit { get; set; }

        public int QtyUsed { get; set; }
    }
}
