// Stand-in for Ani.clampTemplate of the CAM program's automation API (no registry serves it); only the members the project calls.
namespace Ani
{
    // A clamp template read from its file (the stand-in keeps the path only).
    public class clampTemplate
    {
        public clampTemplate(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
