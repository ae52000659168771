// The status icons of the transmittal status selector (TransmittalStatusSelector), a resource class in no part, written from that caller as its sibling ElnoRa.Data.Properties.TransmittalEntityType (111); its resource did not come with the commit, so each read fails at run.
namespace ElnoRa.Data.Properties
{
    internal class TransmittalStatus
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ElnoRa.Data.Properties.TransmittalStatus", typeof(TransmittalStatus).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon Ready32 => (System.Drawing.Icon)ResourceManager.GetObject("Ready32");
        internal static System.Drawing.Icon Sent32 => (System.Drawing.Icon)ResourceManager.GetObject("Sent32");
        internal static System.Drawing.Icon Ok32 => (System.Drawing.Icon)ResourceManager.GetObject("Ok32");
        internal static System.Drawing.Icon Ko32 => (System.Drawing.Icon)ResourceManager.GetObject("Ko32");
        internal static System.Drawing.Icon Aborted32 => (System.Drawing.Icon)ResourceManager.GetObject("Aborted32");
    }
}
