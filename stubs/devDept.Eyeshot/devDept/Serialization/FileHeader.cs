// Stand-in for the devDept Eyeshot library (devDept.Serialization), which no registry serves.
namespace devDept.Serialization
{
    /// <summary>Who wrote a file and with what.</summary>
    public class FileHeader
    {
        public string Organization { get; set; } = string.Empty;

        public string OriginatingSystem { get; set; } = string.Empty;

        public string Tag { get; set; } = string.Empty;
    }
}
