/*
 * Places a shipment component can be, each with a translation key; numbering starts at 1, so a
 * default 0 matches no member.
 */
using DevComponents.DotNetBar.SuperGrid;

using ValvoNia.Base.Attributes;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ship.Commons;

namespace NormeLin.Plm.Ship.ShipmentComponentView
{
    public enum ShipmentLocationType
    {
        [TradKeyWord( "Atelier" )]
        Workshop = 1,
        [TradKeyWord( "Sous-Traitant" )]
        Subcontractor,
        [TradKeyWord( "Client" )]
        Customer
    }

}
