/*
 * Prepares the 2D bar-nesting preview by styling Eyeshot entities and labels made from a part's
 * toolings and filing them into per-category collections keyed by the current value of oo.
 * addContourEntity styles an entity, maps it into its face's view through planeTransformations,
 * offsets it in Z and appends it to the bucket for its tooling type. addContourLabel does the same
 * work for labels and collects outline-cut labels in cotations. BuildHoleLegend stores the sorted,
 * distinct hole properties of currentCam3D in og, with one legend item each in graphicsItems.
 * ApplySymmetry resets a part and mirrors it by rotations, and the firstDraw flag decides which
 * contour collections receive entities.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElnoRa.Graphics.WorkUnits
{
	public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
	{
		private void addContourEntity(global::devDept.Eyeshot.Entities.Entity entity, int entityId, ToolingType toolingType = ToolingType.OutlineCut, string layer = "", PartPlane plane = PartPlane.FrontPlane, bool modal = false, global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part = null)
		{
			// Nothing happens when entity is null or the face for plane is marked hidden in aom's
			// visibility map.
			if (entity != null && aom.FaceVisibility.VisibleFaces[plane])
			{
				// Metadata is written only after the first draw: op, oq and os - 1 are stored
				// under three keys, and any GraphicsMetadata already on the entity is reused so
				// its earlier entries stay.
				if (!this.firstDraw)
				{
					ValvoNia.Cad.Graphics.GraphicsMetadata graphicsMetadata = entity.EntityData as ValvoNia.Cad.Graphics.GraphicsMetadata;
					if (graphicsMetadata == null)
					{
						graphicsMetadata = new ValvoNia.Cad.Graphics.GraphicsMetadata();
						entity.EntityData = graphicsMetadata;
					}
					graphicsMetadata.Add(global::eu.bst(5754), this.op);
					graphicsMetadata.Add(global::eu.bst(5736), this.oq);
					graphicsMetadata.Add(global::eu.bst(5701), this.os - 1);
				}
				if (modal)
				{
					global::devDept.Eyeshot.Control.Workspace viewport = this.viewport;
					// Modal styling needs the named line type to be registered in the viewport; if
					// it is missing the entity keeps its own line type and colour.
					if (viewport.LineTypes.Contains(global::eu.bst(6075)))
					{
						entity.LineTypeMethod = global::devDept.Eyeshot.Entities.colorMethodType.byEntity;
						entity.LineTypeName = global::eu.bst(6075);
						// Secondary toolings are dimmed to grey, lighter in Plain style, and the
						// entity is regenerated with a tolerance of 0.0 so the new colour is
						// displayed.
						if (toolingType == ToolingType.Bore || toolingType == ToolingType.BendInformationText || toolingType == ToolingType.MarkingLine || toolingType == ToolingType.LeadCut || toolingType == ToolingType.MillingCut || toolingType == ToolingType.Fold)
						{
							entity.ColorMethod = global::devDept.Eyeshot.Entities.colorMethodType.byEntity;
							if (LocalSettings.GraphicOptions.Style2D == ValvoNia.Cad.Graphics.GraphicStyle.Plain)
							{
								entity.Color = global::System.Drawing.Color.LightGray;
							}
							else
							{
								entity.Color = global::System.Drawing.Color.DarkGray;
							}
							global::devDept.Eyeshot.RegenParams regenParams = new global::devDept.Eyeshot.RegenParams(0.0, viewport);
							entity.Regen(regenParams);
						}
					}
				}
				// Every accepted entity becomes non-selectable and takes its line weight from its
				// layer.
				entity.Selectable = false;
				entity.LineWeight = 1f;
				entity.LineWeightMethod = global::devDept.Eyeshot.Entities.colorMethodType.byLayer;
				entity.LayerName = layer;
				// The plane transformation is applied before the depth offsets below, so those
				// offsets move along world Z of the mapped entity.
				if (this.planeTransformations.ContainsKey(plane))
				{
					entity.TransformBy(this.planeTransformations[plane]);
				}
				// Parts whose name starts with the given prefix are pushed back by 1 in Z.
				// Otherwise every tooling except Contour is moved +1 in Z, so contours stay at
				// their mapped depth.
				if (part != null && part.Name.StartsWith(global::eu.bst(6076)))
				{
					entity.Translate(0.0, 0.0, -1.0);
				}
				else if (toolingType != ToolingType.Contour)
				{
					entity.Translate(0.0, 0.0, 1.0);
				}
				// Each bucket maps oo to a list, and a missing key first gets an empty list.
				// Tooling types with no case, such as the default OutlineCut, are styled and
				// transformed but stored nowhere.
				switch (toolingType)
				{
				case ToolingType.Contour:
				{
					// An entityId of -1 or less skips the lookup and the contour counts as
					// NotDefined. Any other id must name a PartContour among the part's toolings.
					PartContourType partContourType = PartContourType.NotDefined;
					if (entityId > -1)
					{
						partContourType = (part.GetToolings().GetItemById(entityId) as PartContour).Type;
					}
					// After the first draw, NotDefined contours go to outlines and Inline contours
					// to inlines. On the first draw, NotDefined contours go to outlinesBarStock
					// once each, and only if that list exists. Other contour types are not stored.
					if (partContourType == PartContourType.NotDefined && !this.firstDraw)
					{
						if (global::System.Linq.Enumerable.Contains(outlines.Keys, this.oo))
						{
							outlines[this.oo].Add(entity);
						}
						else
						{
							outlines.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
							outlines[this.oo].Add(entity);
						}
					}
					else if (partContourType == PartContourType.Inline && !this.firstDraw)
					{
						if (global::System.Linq.Enumerable.Contains(inlines.Keys, this.oo))
						{
							inlines[this.oo].Add(entity);
						}
						else
						{
							inlines.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
							inlines[this.oo].Add(entity);
						}
					}
					else if (partContourType == PartContourType.NotDefined && this.firstDraw && outlinesBarStock != null && !outlinesBarStock.Contains(entity))
					{
						outlinesBarStock.Add(entity);
					}
					break;
				}
				case ToolingType.Bore:
					if (global::System.Linq.Enumerable.Contains(holes.Keys, this.oo))
					{
						holes[this.oo].Add(entity);
					}
					else
					{
						holes.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						holes[this.oo].Add(entity);
					}
					break;
				case ToolingType.MarkingLine:
					if (global::System.Linq.Enumerable.Contains(scribings.Keys, this.oo))
					{
						scribings[this.oo].Add(entity);
					}
					else
					{
						scribings.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						scribings[this.oo].Add(entity);
					}
					break;
				case ToolingType.MillingCut:
					if (global::System.Linq.Enumerable.Contains(millings.Keys, this.oo))
					{
						millings[this.oo].Add(entity);
					}
					else
					{
						millings.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						millings[this.oo].Add(entity);
					}
					break;
				case ToolingType.LeadCut:
					if (global::System.Linq.Enumerable.Contains(leadcuts.Keys, this.oo))
					{
						leadcuts[this.oo].Add(entity);
					}
					else
					{
						leadcuts.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						leadcuts[this.oo].Add(entity);
					}
					break;
				case ToolingType.ToolPath:
					if (global::System.Linq.Enumerable.Contains(toolpaths.Keys, this.oo))
					{
						toolpaths[this.oo].Add(entity);
					}
					else
					{
						toolpaths.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						toolpaths[this.oo].Add(entity);
					}
					break;
				case ToolingType.BendInformationText:
					if (global::System.Linq.Enumerable.Contains(markings.Keys, this.oo))
					{
						markings[this.oo].Add(entity);
					}
					else
					{
						markings.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						markings[this.oo].Add(entity);
					}
					break;
				case ToolingType.Fold:
					if (global::System.Linq.Enumerable.Contains(folds.Keys, this.oo))
					{
						folds[this.oo].Add(entity);
					}
					else
					{
						folds.Add(this.oo, new System.Collections.Generic.List<global::devDept.Eyeshot.Entities.Entity>());
						folds[this.oo].Add(entity);
					}
					break;
				}
			}
		}

		private void addContourLabel(global::devDept.Eyeshot.Control.Labels.Label label, int entityId, ToolingType toolingType = ToolingType.OutlineCut, string layer = "", PartPlane plane = PartPlane.FrontPlane, bool modal = false, global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part = null)
		{
			// Unlike addContourEntity, this checks that plane is present in the visibility map
			// before reading it, so an unknown plane is skipped rather than looked up.
			if (label != null && aom.FaceVisibility.VisibleFaces.ContainsKey(plane) && aom.FaceVisibility.VisibleFaces[plane])
			{
				// The label carries its id, tooling type, plane and layer as
				// PartPreviewEntityData.
				PartPreviewEntityData data = new PartPreviewEntityData(entityId, toolingType, plane, layer);
				label.LabelData = data;
				if (label.LabelData == null)
				{
					label.LabelData = new global::System.Tuple<int, int>(item1: entityId, item2: -1);
				}
				label.Selectable = false;
				label.AutoHide = true;
				// The modal dimming matches addContourEntity, but it has no line-type check and no
				// regeneration.
				if (modal)
				{
					if (toolingType == ToolingType.Bore || toolingType == ToolingType.BendInformationText || toolingType == ToolingType.MarkingLine || toolingType == ToolingType.LeadCut || toolingType == ToolingType.MillingCut || toolingType == ToolingType.Fold)
					{
						if (LocalSettings.GraphicOptions.Style2D == ValvoNia.Cad.Graphics.GraphicStyle.Plain)
						{
							label.Color = global::System.Drawing.Color.LightGray;
						}
						else
						{
							label.Color = global::System.Drawing.Color.DarkGray;
						}
					}
				}
				if (this.planeTransformations.ContainsKey(plane))
				{
					// Only the anchor point is mapped into the plane's view.
					label.AnchorPoint.TransformBy(this.planeTransformations[plane]);
				}
				// Only OutlineCut labels are collected, and each label at most once.
				if (toolingType == ToolingType.OutlineCut && !global::System.Linq.Enumerable.Contains<global::devDept.Eyeshot.Control.Labels.Label>(cotations, label))
				{
					cotations.Add(label as global::devDept.Eyeshot.Control.Labels.LeaderAndText);
				}
			}
		}

		/// <summary>
		/// Returns the lower Y bound of the plane's bounding box, or 0.0 when there are no boxes or
		/// the plane has none.
		/// </summary>
		private double GetPlaneYmin(PartPlane plane)
		{
			double result = 0.0;
			if (bboxByPlane != null && this.bboxByPlane.ContainsKey(plane))
			{
				result = bboxByPlane[plane].Ymin;
			}
			return result;
		}

		private void BuildHoleLegend()
		{
			if (currentCam3D != null)
			{
				List<PartHole> holes = currentCam3D.Toolings.Parts.Holes;
				// Runs only when the current CAM data has at least one hole. In that case
				// graphicsItems is replaced, so earlier legend items are dropped even if no hole
				// yields properties.
				if (holes != null && holes.Count > 0)
				{
					graphicsItems = new List<GraphicsItem>();
					List<PartHoleProperties> list = new List<PartHoleProperties>();
					List<PartHoleProperties> list2 = null;
					foreach (PartHole hole in holes)
					{
						PartHoleProperties properties = hole.GetProperties();
						// Holes whose GetProperties returns null are left out of the legend.
						if (properties != null)
						{
							list.Add(properties);
						}
					}
					if (list.Count > 0)
					{
						list2 = new List<PartHoleProperties>();
						// Insertion sort: scan back from the end while the new entry compares
						// less, then insert after the first entry that is not greater, so equal
						// entries keep input order. For example, adding B to [A, C] with A < B <
						// C: num2 starts at 1, B < C so num2 becomes 0, B < A is false, num is 1,
						// giving [A, B, C].
						for (int i = 0; i < list.Count; i++)
						{
							PartHoleProperties partHoleProperties = list[i];
							int num = 0;
							if (list2.Count > 0)
							{
								int num2 = list2.Count - 1;
								while (num2 >= 0 && partHoleProperties < list2[num2])
								{
									num2--;
								}
								num = num2 + 1;
							}
							// Entries already present by Contains are skipped, so the legend lists
							// each distinct property once.
							if (!list2.Contains(partHoleProperties))
							{
								list2.Insert(num, partHoleProperties);
							}
						}
					}
					if (list2 != null && list2.Count > 0)
					{
						// og keeps the sorted distinct list. The running index num3 passed to
						// GetHoleColor ties each colour to its position in that order.
						og = list2;
						int num3 = 0;
						foreach (PartHoleProperties holeProperties in list2)
						{
							LegendData legendData = new LegendData();
							legendData.Label = holeProperties.GetLabel();
							legendData.Process = holeProperties.GetProcess();
							legendData.Option = holeProperties.GetOption();
							legendData.Color = holeProperties.GetHoleColor(num3);
							legendData.Symbol = holeProperties.GetSymbol();
							GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.Legend);
							graphicsItem.GraphicsData = legendData;
							graphicsItems.Add(graphicsItem);
							num3++;
						}
					}
				}
			}
		}

		private void ApplySymmetry(BarNestingItem barNestingItem, global::ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
		{
			// Transformations are cleared first so repeated calls do not stack mirrors, and ou
			// records the symmetry that was applied.
			part.ClearAllTransformations();
			ou = barNestingItem.Symmetry;
			SymmetryType symmetryType = barNestingItem.Symmetry;
			Transformation3D transformation;
			// X uses an X180 rotation and Y uses Z180. Any other value leaves the part without a
			// transformation.
			switch (symmetryType)
			{
			case SymmetryType.X:
				part.Rotate(RotationType.X180, out transformation, true);
				break;
			case SymmetryType.Y:
				part.Rotate(RotationType.Z180, out transformation, true);
				break;
			case SymmetryType.XY:
				{
					// For XY the section type comes from profileItem, not from part. Double
					// sections get X180 followed by Z180, and every other type gets a single Y180.
					if (profileItem.GetProfile().Type != SectionType.Double)
					{
						part.Rotate(RotationType.Y180, out transformation, true);
					}
					else
					{
						part.Rotate(RotationType.X180, out transformation, true);
						part.Rotate(RotationType.Z180, out transformation, true);
					}
					break;
				}
			}
		}
	}
}
