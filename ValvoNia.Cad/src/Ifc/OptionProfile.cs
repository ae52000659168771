/*
 * Option presets for IFC handling, each tagged with a TradKeyWord display string. Default is zero
 * and Custom is one, and the remaining members name tools by vendor.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc
{
    public enum OptionProfile
    {
        [TradKeyWord("Valeurs par defaut")]
        Default,
        [TradKeyWord("Personnalise")]
        Custom,
        [TradKeyWord("Tekla Structures")]
        Tekla,
        [TradKeyWord("SDS2")]
        SDS2,
        [TradKeyWord("Gatech SEM tool")]
        GatechSemTool,
        [TradKeyWord("Autodesk Advance Steel")]
        AutodeskAdvanceSteel,
        [TradKeyWord("IFC EM11")]
        EM11,
        /// <summary>
        /// The keyword string here differs from the member name, so a search by name and a search
        /// by keyword find different text.
        /// </summary>
        [TradKeyWord("Tekla200")]
        Tekla20x,
        /// <summary>
        /// Values are implicit, so inserting a member above shifts this and all later integers.
        /// </summary>
        [TradKeyWord("Tekla210")]
        Tekla210,
        [TradKeyWord("Bocad")]
        Bocad,
        [TradKeyWord("Schuller")]
        Schuller,
        [TradKeyWord("Cype3D")]
        Cype3D
    }
}
