namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Header keys that 116's Tecnometal import (TecnometalFile.ImportTecnometal, another version) reads and writes by name; no
    /// part holds them. HCA is the "CA" key this version's CAM readers use (CamHelper); nothing shows the others' texts, so they
    /// throw, and the import's CAM step stops at the first of them.
    /// </summary>
    public partial class CCam
    {
        public const string HCA = "CA";
        public static string HcLX => throw new System.NotSupportedException("CCam.HcLX: its header key did not come with the commit");
        public static string HcLT => throw new System.NotSupportedException("CCam.HcLT: its header key did not come with the commit");
        public static string HcIM => throw new System.NotSupportedException("CCam.HcIM: its header key did not come with the commit");
        public static string HcDC => throw new System.NotSupportedException("CCam.HcDC: its header key did not come with the commit");
        public static string HcNA => throw new System.NotSupportedException("CCam.HcNA: its header key did not come with the commit");
        public static string HW => throw new System.NotSupportedException("CCam.HW: its header key did not come with the commit");
        public static string HL => throw new System.NotSupportedException("CCam.HL: its header key did not come with the commit");
    }
}
