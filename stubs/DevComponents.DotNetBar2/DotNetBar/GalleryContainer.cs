// Stand-in for DevComponents.DotNetBar.GalleryContainer of the DevComponents DotNetBar control library
// (not served by any registry): an item container that scrolls its items (and may show them in a pop-up).
namespace DevComponents.DotNetBar
{
    public class GalleryContainer : ItemContainer
    {
        /// <summary>Whether the gallery offers a pop-up with all its items.</summary>
        public bool EnableGalleryPopup { get; set; } = true;

        /// <summary>The size the gallery takes in its parent.</summary>
        public System.Drawing.Size DefaultSize { get; set; }

        /// <summary>The size of the gallery's pop-up.</summary>
        public System.Drawing.Size PopupGallerySize { get; set; }
    }
}
