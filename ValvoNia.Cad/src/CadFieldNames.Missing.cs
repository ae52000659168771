using System;

namespace ValvoNia.Cad
{
    /// <summary>
    /// Column names of another version's workstation-by-bar table (the Elrarel export of 116 filters the rows of
    /// Ws_Factory.GetWsListForBarsByMef on the bar's id and reads each row's workstation name). The class did not come
    /// with the commit, and this version's GetWsListForBarsByMef returns WS_ID, SEQUENCE and PART_ID only: nothing shows
    /// the two names, so each throws when read.
    /// </summary>
    public static class CadFieldNames
    {
        /// <summary>The bar id column of the workstation-by-bar table.</summary>
        public static string BarId => throw new NotSupportedException("CadFieldNames.BarId: its name did not come with the commit");

        /// <summary>The workstation name column of the workstation-by-bar table.</summary>
        public static string BarWs => throw new NotSupportedException("CadFieldNames.BarWs: its name did not come with the commit");
    }
}
