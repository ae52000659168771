/*
 * Describes the graphics of an extruded part as read-only data: an error record, a CAD file,
 * outline solids per web and flange face, solid collections for each machining feature, and hole
 * legends.
 */
using Jalvavel.Graphics.GraphicsData;

namespace Jalvavel.Graphics
{
    public interface  IExtrudedPartEntity
    {        
        ErrorData Error { get; }
        
        CadFileData CadFile { get; }
        
        SolidCollectionData FrontWebOutlinesSolids { get; }
        
        SolidCollectionData BackWebOutlinesSolids { get; }
        
        SolidCollectionData TopFlangeOutlinesSolids { get; }
        
        SolidCollectionData BottomFlangeOutlinesSolids { get; }
        
        SolidCollectionData InlineSolids { get; }

        SolidCollectionData FastScribingSolids { get; }

        SolidCollectionData BreakSolids { get; }
        
        SolidCollectionData RealHoleSolids { get; }

        SolidCollectionData FastHoleSolids { get; }
        
        SolidCollectionData FastMarkingSolids { get; }
        
        SolidCollectionData FoldSolids { get; }
        
        SolidCollectionData ChamferSolids { get; }
        
        SolidCollectionData FastMillingSolids { get; }
        
        SolidCollectionData LeadcutSolids { get; }
        
        LegendCollectionData HoleLegends { get; }
    }

    /// <summary>
    /// An implementer also exposes PartGraphics through IPartObject, so one object gives both the
    /// general and the extruded-part graphics.
    /// </summary>
    public interface IExtrudedPartObject : IPartObject
    {
        IExtrudedPartEntity ExtrudedPartGraphics { get; }
    }
}
