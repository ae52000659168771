// Stand-in for AgiFormats.AgiFormat of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiFormats
{
    public class AgiFormat
    {
        public string Key { get; set; }

        public string Identifier { get; set; }

        public int QtyInit { get; set; }

        public int QtyUsed { get; set; }
    }
}
