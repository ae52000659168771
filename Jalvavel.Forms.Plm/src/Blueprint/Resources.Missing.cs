// The icon and title of the transmittal status selector (TransmittalStatusSelector) in the part's resource tables; written from that caller. Their entries did not come with the commit: the icon is read by its name from the table, as the generated members are; the title its name in words (chosen).
namespace Jalvavel.Forms.Plm
{
    internal partial class Resources
    {
        /// <summary>The icon of the selector's button that shows every status (TransmittalStatusFilter.Null).</summary>
        internal static System.Drawing.Icon TransmittalStatusFilterAll
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("TransmittalStatusFilterAll", resourceCulture); }
        }
    }
}

namespace Jalvavel.Forms.Plm.Properties
{
    internal partial class Resources
    {
        /// <summary>The title of the transmittal status selector.</summary>
        internal static string TransmittalStatusSelector_Title
        {
            get { return "Transmittal status"; }
        }
    }
}
