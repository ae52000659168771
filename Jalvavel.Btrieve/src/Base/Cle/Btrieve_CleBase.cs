using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base.Cle
{
    /// <summary>
    /// Index 0 of Boulon.btr: nom, dia, typ, lon (order given in Boulon.FindRec). Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_boulon_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        public double dia;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string typ;
        public double lon;
    }

    /// <summary>
    /// Index 1 of Boulon.btr: typ before dia. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_boulon_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string typ;
        public double dia;
    }

    /// <summary>
    /// Index 0 of the client file: cnt, nom, then cod, which FindRec copies last as an integer. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_client_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cnt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        public byte cod;
    }

    /// <summary>
    /// Index 1 of the client file: the name only. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_client_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
    }

    /// <summary>
    /// The only index of the counter file: nom. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_compteur_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
    }

    /// <summary>
    /// Index 0 of the family file: nom. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_famille_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
    }

    /// <summary>
    /// Index 0 of the finish file: nom. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_finition_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
    }

    /// <summary>
    /// Index 0 of the route file: fab and num. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_gamme_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        public byte num;
    }

    /// <summary>
    /// Index 1 of the route file: fab and usi. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_gamme_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
    }

    /// <summary>
    /// Index 0 of the analysis-group file: nom. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_grpanl_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
    }

    /// <summary>
    /// Index 1 of the analysis-group file: nom and fab. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_grpanl_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
    }

    /// <summary>
    /// Index 0 of the fabrication-group file: nom. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_grpfab_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
    }

    /// <summary>
    /// Index 0 of GRPUSI.BTR: fab and usi. Field types and sizes are those of the record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_grpusi_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
    }
}
