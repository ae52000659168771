/*
 * Maps the hole-reference and scribing-reference values of Cam3D parts onto EwxRef. Both overloads
 * work the same way: Top, Middle and Bottom map to the matching EwxRef member, and anything else
 * yields EwxRef.Default.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.DDX.Entity;


namespace ValvoNia.Cad.DDX
{
    internal class EwxHelper
    {
        internal static EwxRef ToEwxReference(PartHoleReference c3dRef)
        {
            EwxRef None = EwxRef.Default;
            switch (c3dRef)
            {
                case (PartHoleReference.Top):
                    return EwxRef.Top;

                case (PartHoleReference.Middle):
                    return EwxRef.Middle;

                case (PartHoleReference.Bottom):
                    return EwxRef.Bottom;

                // Any other value, including an integer cast to the enum, gives EwxRef.Default.
                default:
                    return None;
            }
        }

        internal static EwxRef ToEwxReference(PartScribingReference c3dRef)
        {
            EwxRef None = EwxRef.Default;
            switch (c3dRef)
            {
                case (PartScribingReference.Top):
                    return EwxRef.Top;

                case (PartScribingReference.Middle):
                    return EwxRef.Middle;

                case (PartScribingReference.Bottom):
                    return EwxRef.Bottom;

                default:
                    return None;
            }
        }
    }
}
