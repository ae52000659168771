// Stand-in for AgiFormats.AgiPosition of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiFormats
{
    public class AgiPosition
    {
        public string Key { get; set; }

        public string PartKey { get; set; }

        public int FlamesNb { get; set; }
    }
}
