// The kind of documented extension, in no part: written from its callers (053's Solrozo 3D techno compare manager marks itself Technical).
namespace ValvoNia.Base.Enums
{
    public enum SmarPartExtensionType
    {
        // The one kind named; value chosen.
        Technical = 0
    }
}
