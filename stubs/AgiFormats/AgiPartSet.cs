// Stand-in for AgiFormats.AgiPartSet of the CAM program's AGI job-file library (3.8) (no registry serves it); only the members the project
// calls. It keeps what it is given and answers from it; it computes no nesting.
namespace AgiFormats
{
    public class AgiPartSet
    {
        public AgiPart RinPart { get; set; }
    }
}
