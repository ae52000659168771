/*
 * Adds a part's 3D preview geometry to the viewport, with each kind of feature on its own layer;
 * an entity is added only when its layer already exists in viewport.Layers, and otherwise it is
 * dropped without notice. Most Solid overloads first switch the solid to per-entity coloring and
 * paint it light green. The Entity overloads, and the bending and first-cut Solid overloads, add
 * the entity as it is. The text overload first turns the text into solids, so callers must create
 * the layers before these methods can show anything.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics.Solids;
using System.Drawing;

namespace ElnoRa.Graphics.WorkUnits {
  public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D {
    public AssemblyPreviewWorkUnitSolid3D() {
    }

    /// <summary>
    /// With ColorMethod set to byEntity, Eyeshot draws the solid in its own Color rather than the
    /// layer color, so every recolored feature appears light green whatever its layer.
    /// </summary>
    private void RenderPart3D(Solid part) {
      // When the layer is absent, the part is neither added nor recolored.
      if (viewport.Layers.Contains(eu.bst(11838))) {
        part.ColorMethod = colorMethodType.byEntity;
        part.Color = Color.LightGreen;
        viewport.Entities.Add(part, eu.bst(11838));
        return;
      }
    }

    private void RenderArc3D(Solid arc) {
      if (viewport.Layers.Contains(eu.bst(12179))) {
        arc.ColorMethod = colorMethodType.byEntity;
        arc.Color = Color.LightGreen;
        viewport.Entities.Add(arc, eu.bst(12179));
        return;
      }
    }

    private void RenderScribing3D(Solid scribing) {
      if (viewport.Layers.Contains(eu.bst(11997))) {
        scribing.ColorMethod = colorMethodType.byEntity;
        scribing.Color = Color.LightGreen;
        viewport.Entities.Add(scribing, eu.bst(11997));
        return;
      }
    }

    /// <summary>
    /// Non-solid scribing geometry goes to a separate layer from the solid overload and keeps its
    /// own color settings.
    /// </summary>
    private void RenderScribing3D(Entity scribing) {
      if (viewport.Layers.Contains(eu.bst(12011))) {
        viewport.Entities.Add(scribing, eu.bst(12011));
        return;
      }
    }

    private void RenderRouting3D(Solid routing) {
      if (viewport.Layers.Contains(eu.bst(11941))) {
        routing.ColorMethod = colorMethodType.byEntity;
        routing.Color = Color.LightGreen;
        viewport.Entities.Add(routing, eu.bst(11941));
        return;
      }
    }

    /// <summary>
    /// Toolpath entities are kept apart from routing solids on their own layer, so the two can be
    /// shown or hidden independently.
    /// </summary>
    private void RenderRouting3D(Entity toolpath) {
      if (viewport.Layers.Contains(eu.bst(12168))) {
        viewport.Entities.Add(toolpath, eu.bst(12168));
        return;
      }
    }

    private void RenderHole3D(Solid hole) {
      if (viewport.Layers.Contains(eu.bst(11892))) {
        hole.ColorMethod = colorMethodType.byEntity;
        hole.Color = Color.LightGreen;
        viewport.Entities.Add(hole, eu.bst(11892));
        return;
      }
    }

    private void RenderHole3D(Entity hole) {
      if (viewport.Layers.Contains(eu.bst(11990))) {
        viewport.Entities.Add(hole, eu.bst(11990));
        return;
      }
    }

    /// <summary>
    /// Unlike the other Solid overloads, bending solids are not recolored, so they keep whatever
    /// color they already carry.
    /// </summary>
    private void RenderBending3D(Solid bending) {
      if (viewport.Layers.Contains(eu.bst(12098))) {
        viewport.Entities.Add(bending, eu.bst(12098));
        return;
      }
    }

    private void RenderBending3D(Entity fold) {
      if (viewport.Layers.Contains(eu.bst(12039))) {
        viewport.Entities.Add(fold, eu.bst(12039));
        return;
      }
    }

    private void RenderCutting3D(Entity cutting) {
      if (viewport.Layers.Contains(eu.bst(11923))) {
        viewport.Entities.Add(cutting, eu.bst(11923));
        return;
      }
    }

    private void RenderMilling3D(Solid milling) {
      if (viewport.Layers.Contains(eu.bst(12219))) {
        milling.ColorMethod = colorMethodType.byEntity;
        milling.Color = Color.LightGreen;
        viewport.Entities.Add(milling, eu.bst(12219));
        return;
      }
    }

    private void RenderMilling3D(Entity milling) {
      if (viewport.Layers.Contains(eu.bst(11865))) {
        viewport.Entities.Add(milling, eu.bst(11865));
        return;
      }
    }

    private void RenderLeadCut3D(Entity leadcut) {
      if (viewport.Layers.Contains(eu.bst(12161))) {
        viewport.Entities.Add(leadcut, eu.bst(12161));
        return;
      }
    }

    private void RenderChamfer3D(Solid chamfer) {
      if (viewport.Layers.Contains(eu.bst(11930))) {
        chamfer.ColorMethod = colorMethodType.byEntity;
        chamfer.Color = Color.LightGreen;
        viewport.Entities.Add(chamfer, eu.bst(11930));
        return;
      }
    }

    private void RenderDirectionDefineWeld3D(Entity markingEntity) {
      if (viewport.Layers.Contains(eu.bst(12077))) {
        viewport.Entities.Add(markingEntity, eu.bst(12077));
        return;
      }
    }

    /// <summary>
    /// The conversion runs before the layer check, so the solids are built even when the layer is
    /// missing and are then discarded.
    /// </summary>
    private void RenderDirectionDefineWeld3D(Text markingText) {
      var markingSolid = new TextSolid(markingText);
      // The viewport options supply the tolerance passed to GetSolids3D.
      var markings = markingSolid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, viewport);
      if (viewport.Layers.Contains(eu.bst(12244))) {
        // One text can yield several solids, and each one is recolored and placed on the same
        // layer.
        markings.ForEach(marking => {
          marking.ColorMethod = colorMethodType.byEntity;
          marking.Color = Color.LightGreen;
          viewport.Entities.Add(marking, eu.bst(12244));
        });
        return;
      }
    }

    /// <summary>
    /// The weld solid is added with its existing color.
    /// </summary>
    private void RenderFirstCutInformation3D(Solid weld) {
      if (viewport.Layers.Contains(eu.bst(12158))) {
        viewport.Entities.Add(weld, eu.bst(12158));
        return;
      }
    }
  }
}
