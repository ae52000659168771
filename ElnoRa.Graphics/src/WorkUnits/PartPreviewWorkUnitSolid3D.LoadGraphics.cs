/*
 * Builds the preview solid for the current graphics object and adds it to the viewport's elements
 * layer, choosing a surface or a mesh representation from the configured display type. Parts and
 * stock each get their own viewport adjustment first, then their Cad data, cast to the matching
 * solid-data type, produces the solid. The solid is built even when the elements layer is missing,
 * but it is only added when that layer exists.
 */
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Viewports;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        protected override void LoadGraphics()
        {
            switch (GraphicControlConfiguration.DisplayType)
            {
                case DisplaySolidType.Surface:
                    if (graphics is PartObject po1)
                    {
                        ViewportPartModif(po1);
                        // The cast throws InvalidCastException if the part's Cad data is not
                        // PartSolidData.
                        Solid partsolid = ((PartSolidData)po1.Cad).Surface();

                        if (viewport.Layers.Contains(elementsLayerName))
                        {
                            viewport.Entities.Add(partsolid, elementsLayerName);
                        }
                    }
                    else if (graphics is StockObject so1)
                    {
                        ViewportStockModif(so1);
                        Solid stocksolid = ((StockSolidData)so1.Cad).Surface();
                        if (viewport.Layers.Contains(elementsLayerName))
                        {
                            viewport.Entities.Add(stocksolid, elementsLayerName);
                        }
                    }
                    // Any display type other than Surface or Mesh, or any other graphics type,
                    // adds no entity.
                    break;
                case DisplaySolidType.Mesh:
                    if (graphics is PartObject po2)
                    {
                        ViewportPartModif(po2);
                        // The configured mesh type is cast by numeric value into the Eyeshot
                        // shading enum, so both enums must keep matching values.
                        Solid partMeshSolid = ((PartSolidData)po2.Cad).Mesh((devDept.Graphics.shadingType)GraphicControlConfiguration.SolidMeshType);
                        if (viewport.Layers.Contains(elementsLayerName))
                        {
                            viewport.Entities.Add(partMeshSolid, elementsLayerName);
                        }
                    }
                    // This is a separate if rather than an else-if, so an object matching both
                    // types would get both solids.
                    if (graphics is StockObject so2)
                    {
                        ViewportStockModif(so2);
                        Solid stockMeshSolid = ((StockSolidData)so2.Cad).Mesh((devDept.Graphics.shadingType)GraphicControlConfiguration.SolidMeshType);
                        if (viewport.Layers.Contains(elementsLayerName))
                        {
                            viewport.Entities.Add(stockMeshSolid, elementsLayerName);
                        }
                    }
                    break;
            }
        }
    }
}
