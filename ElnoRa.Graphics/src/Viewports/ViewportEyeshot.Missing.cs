using System;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Routines the pieces of this class call whose bodies did not come with the commit and that no
    /// part or other version holds; each caller is named beside it.
    /// </summary>
    public abstract partial class ViewportEyeshot
    {
        // ViewportEyeshot.ExecuteDrawing: validates the perpendicular draft
        private bool Draw_Perpendicular()
        {
            throw new NotSupportedException("ViewportEyeshot.Draw_Perpendicular: its body did not come with the commit");
        }

        // ViewportEyeshot.ExecuteDrawing: validates the rotation draft
        private bool Draw_RotateObjects()
        {
            throw new NotSupportedException("ViewportEyeshot.Draw_RotateObjects: its body did not come with the commit");
        }

        // ViewportEyeshot.ExecuteDrawing: applies the origin draft
        private void Draw_Origin()
        {
            throw new NotSupportedException("ViewportEyeshot.Draw_Origin: its body did not come with the commit");
        }

        // ViewportEyeshot.DrawRotate: preview of the angle corner
        private void DrawAngle()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawAngle: its body did not come with the commit");
        }

        // ViewportEyeshot.DrawRotate: preview of the tangent corner
        private void DrawCornerTangent()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawCornerTangent: its body did not come with the commit");
        }

        // ViewportEyeshot.DrawRotate: preview of the rounded corner
        private void DrawCornerRounded()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawCornerRounded: its body did not come with the commit");
        }

        // ViewportEyeshot.DrawRotate: preview of the origin
        private void DrawOrigin()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawOrigin: its body did not come with the commit");
        }

        // ViewportEyeshot.DrawRotate: preview of the copy
        private void DrawCopy()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawCopy: its body did not come with the commit");
        }

        // ViewportEyeshot.DrawRotate: perpendicular symbol at a foot point
        private void DrawPerpendicularSymbol(Point3D point)
        {
            throw new NotSupportedException("ViewportEyeshot.DrawPerpendicularSymbol: its body did not come with the commit");
        }

        // ViewportEyeshot.SetTransparency: draft overlay
        private void DrawHorizontalRuler()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawHorizontalRuler: its body did not come with the commit");
        }

        // ViewportEyeshot.SetTransparency: draft overlay
        private void DrawVerticalRuler()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawVerticalRuler: its body did not come with the commit");
        }

        // ViewportEyeshot.SetTransparency: draft overlay
        private void DrawLines()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawLines: its body did not come with the commit");
        }

        // ViewportEyeshot.SetTransparency: draft overlay
        private void DrawPoints()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawPoints: its body did not come with the commit");
        }

        // ViewportEyeshot.SetTransparency: layout of the viewports
        private void UpdateViewportsSizeAndLocation()
        {
            throw new NotSupportedException("ViewportEyeshot.UpdateViewportsSizeAndLocation: its body did not come with the commit");
        }

        // ViewportEyeshot.GetLinearDimensioningLabel: live radial dimension overlay
        private void DrawDimensionRadial()
        {
            throw new NotSupportedException("ViewportEyeshot.DrawDimensionRadial: its body did not come with the commit");
        }

        // ViewportEyeshot.Computer4Dimensioning: before the dimensioning options are applied
        private void PrepareDimensioning()
        {
            throw new NotSupportedException("ViewportEyeshot.PrepareDimensioning: its body did not come with the commit");
        }

        // ViewportEyeshot.Computer4Dimensioning: after dimension blocks are removed
        private void RefreshDimensioning()
        {
            throw new NotSupportedException("ViewportEyeshot.RefreshDimensioning: its body did not come with the commit");
        }

        // ViewportEyeshot.Events: after a draft point is added
        private void InitializeSnapping()
        {
            throw new NotSupportedException("ViewportEyeshot.InitializeSnapping: its body did not come with the commit");
        }

        // ViewportEyeshot.UnhandleTimerEvents: Escape while a line is drafted
        private void CancelDraftLine()
        {
            throw new NotSupportedException("ViewportEyeshot.CancelDraftLine: its body did not come with the commit");
        }

        // ViewportEyeshot.UnhandleTimerEvents: Escape while drafting
        private void CancelDraftOperation()
        {
            throw new NotSupportedException("ViewportEyeshot.CancelDraftOperation: its body did not come with the commit");
        }

        // ViewportEyeshot.GraphicsTimerChangedHandler: analysis of one entity
        private void RunEntityAnalysis(Entity entity)
        {
            throw new NotSupportedException("ViewportEyeshot.RunEntityAnalysis: its body did not come with the commit");
        }

        // ViewportEyeshot.DimensioningActionChanged: the Auto dimensioning action
        private void asv()
        {
            throw new NotSupportedException("ViewportEyeshot.asv: its body did not come with the commit");
        }

        // ViewportEyeshot4mod: the angle corner curve
        private CompositeCurve auz()
        {
            throw new NotSupportedException("ViewportEyeshot.auz: its body did not come with the commit");
        }

        // ViewportEyeshot4mod: the tangent corner curve
        private CompositeCurve avc()
        {
            throw new NotSupportedException("ViewportEyeshot.avc: its body did not come with the commit");
        }

        // ViewportEyeshot4mod: the rounded corner curve
        private CompositeCurve avf()
        {
            throw new NotSupportedException("ViewportEyeshot.avf: its body did not come with the commit");
        }

        // ViewportEyeshot4mod: applies the moved curve
        private void avs(CompositeCurve curve)
        {
            throw new NotSupportedException("ViewportEyeshot.avs: its body did not come with the commit");
        }

        // ViewportEyeshot4mod: clears the preview curve
        private void avr()
        {
            throw new NotSupportedException("ViewportEyeshot.avr: its body did not come with the commit");
        }

        // PartPreviewWorkUnitSolid3D.createFixedSolids: adds a macro or chamfer solid under the item key the 3D viewport gives
        internal void AddItem(string itemKey, Entity entity)
        {
            throw new NotSupportedException("ViewportEyeshot.AddItem: its body did not come with the commit");
        }

        // PartPreviewWorkUnitSolid3D.createFixedSolids: adds the pin solids of a chamfer under the item key, as one list
        internal void AddItem(string itemKey, System.Collections.Generic.List<Entity> entities)
        {
            throw new NotSupportedException("ViewportEyeshot.AddItem: its body did not come with the commit");
        }

        /// <summary>True when an entity of the list lies on the given layer (PartPreviewWorkUnitSolid3D.CreateSolid asks whether
        /// the macro or toolpath layer is in use).</summary>
        internal bool IsEntityAttributesLayer(EntityList entities, string layerName)
        {
            return entities.Any(e => e.LayerName == layerName);
        }

        // Names the Escape handler (.UnhandleTimerEvents) and the corner finder (4mod) read that no piece declares and nothing shows.
        private object draftLineEntity => throw new NotSupportedException("ViewportEyeshot.draftLineEntity: its body did not come with the commit");

        private object dimensioningEntityData => throw new NotSupportedException("ViewportEyeshot.dimensioningEntityData: its body did not come with the commit");

        private string LayerName => throw new NotSupportedException("ViewportEyeshot.LayerName: its body did not come with the commit");

        // IGraphicEyeshotModeler members that Jalvavel.Viewer (114: SelbeRelViewerManager) calls: the drawing's layers,
        // blocks and entities, shown or hidden one by one, as the sibling version of this viewport does
        // (181: ViewportEyeshot_LayersBlocksEntries): an unknown layer or block is ignored, a block shows through its entities.
        public System.Collections.Generic.List<Layer> GetLayers()
        {
            return new System.Collections.Generic.List<Layer>(Layers);
        }

        public System.Collections.Generic.Dictionary<string, Block> GetBlocks()
        {
            return (Blocks as System.Collections.Generic.ICollection<Block>).ToDictionary(b => b.Name);
        }

        public System.Collections.Generic.List<Entity> GetEntities()
        {
            return new System.Collections.Generic.List<Entity>(Entities);
        }

        public void ShowLayer(Layer layer) => SetLayerVisible(layer.Name, true);

        public void HideLayer(Layer layer) => SetLayerVisible(layer.Name, false);

        private void SetLayerVisible(string layerName, bool visible)
        {
            if (Layers.Contains(layerName))
            {
                Layers[layerName].Visible = visible;
                RefreshViewport(false);
            }
        }

        public void ShowBlock(string blockName) => SetBlockVisible(blockName, true);

        public void HideBlock(string blockName) => SetBlockVisible(blockName, false);

        private void SetBlockVisible(string blockName, bool visible)
        {
            if (Blocks.Contains(blockName))
            {
                var block = Blocks[blockName];
                if (block.Entities != null && block.Entities.Count > 0)
                {
                    foreach (var e in block.Entities)
                    {
                        e.Visible = visible;
                    }
                    RefreshViewport(false);
                }
            }
        }

        public void ShowEntity(Entity entity) => SetEntityVisible(entity, true);

        public void HideEntity(Entity entity) => SetEntityVisible(entity, false);

        private void SetEntityVisible(Entity entity, bool visible)
        {
            entity.Visible = visible;
            RefreshViewport(false);
        }

        // Jalvavel.Interfaces.Plm's STEP import screen (116 FormImportStepManager, another version) isolates the part picked in
        // its file tree when the file holds several parts, and zooms on it; no piece holds these routines.

        /// <summary>Whether the viewport can isolate items: it can (it hides the entities outside them).</summary>
        public bool IsolateAvailable => true;

        /// <summary>
        /// Shows only the top-level entities that hold the items (the item itself, or a block reference of its assembly path);
        /// null shows every entity again.
        /// </summary>
        public void IsolateSelected(System.Collections.Generic.List<SelectedItem> items)
        {
            foreach (Entity entity in Entities)
            {
                entity.Visible = items == null || items.Any(i => i.Item == entity || (i.Parents != null && i.Parents.Contains(entity as BlockReference)));
            }
        }

        /// <summary>Zooms on the selected entities (leaves included: the zoom reads each entity's Selected); margin chosen: 0.</summary>
        public void ZoomFitSelectedLeaves()
        {
            ZoomFit(Entities, true, 0);
        }
    }
}
