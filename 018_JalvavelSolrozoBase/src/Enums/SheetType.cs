using System.Xml.Serialization;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Enums
{
    public enum SheetType
    {
        Offcut=2
    };
}
