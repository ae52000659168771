using System.Xml.Serialization;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Enums
{
    public enum SheetType
    {
        Offcut=2,
        // Other-version names that the 4.0.1 CAM wrapper (123) reads; no part pins their values (chosen, each its own).
        Sheet = 3,
    };
}
