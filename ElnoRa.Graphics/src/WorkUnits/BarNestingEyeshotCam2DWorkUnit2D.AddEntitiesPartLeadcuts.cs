/*
 * Turns a part's leadcut, scribing and fold toolings into composite curves and passes each one to
 * AddEntityTooling. A tooling is drawn only when its plane is marked visible in
 * FaceVisibility.VisibleFaces and exists on profile. Each method sets the progress bar text, works
 * only if RefreshProgressBar returns true, creates its dictionary field when it is null, and calls
 * UpdateProgressBar after each drawn tooling, stopping early when that returns false. Leadcuts and
 * scribings that are not discarded also get their option geometries drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ElnoRa.Graphics.Properties;
namespace ElnoRa.Graphics.WorkUnits
{
	public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
	{
		/// <summary>
		/// Draws each leadcut's main path and, unless the leadcut is discarded, any of its four
		/// kinds of option path.
		/// </summary>
		private void AddEntitiesPartLeadcuts(Part part)
		{
			CompositeCurve cc1 = null;
			// When the list is null or empty, nothing is drawn and the progress text is left
			// unchanged.
			if (part.GetToolings().Leadcuts != null && part.GetToolings().Leadcuts.Count > 0)
			{
				SetProgressBarText(Traduction.TradWord(Resources.YL(6882)));
				if (RefreshProgressBar())
				{
					// The dictionary is created only when null, so entries from earlier calls are
					// kept.
					if (leadcuts == null)
					{
						leadcuts = new Dictionary<int, List<Entity>>();
					}
					using (Font lblFont = new Font(Resources.YL(6867), 8, FontStyle.Bold))
					foreach (PartLeadcut pt in part.GetToolings().Leadcuts)
					{
						// ContainsKey is tested before the indexer so that a plane missing from
						// VisibleFaces is skipped instead of throwing KeyNotFoundException.
						if (FaceVisibility.VisibleFaces.ContainsKey(pt.Plane) &&
							FaceVisibility.VisibleFaces[pt.Plane] &&
							profile.HasFace(pt.Plane))
						{
							Path2D geom = pt.GetGeometryPlane2D(oi, oj);
							// A tooling without plane geometry is skipped and does not advance the
							// progress bar.
							if (geom != null)
							{
								// Only the main path gets the discarded flag; discarded leadcuts
								// get no option curves.
								bool discarded = pt.Status == ToolingStatus.Discarded;
								cc1 = geom.ToPath3D().ToCompositeCurve();
								// Every curve for this tooling carries the same metadata and Id.
								// For example, a leadcut with Line2DVector and Arc2DFree options
								// produces three curves under one Id.
								cc1.EntityData = pt.Cam3DMetadata;
								AddEntityTooling(cc1, pt.Id, ToolingType.Leadcut, Resources.YL(6874), pt.Plane, discarded);

								if (!discarded)
								{
									// Each option key is checked on its own, so any mix of the
									// four geometries can be drawn. The option curves use the
									// AddEntityTooling overload without the discarded argument.
									Dictionary<GeometryType, Path2D> options = pt.GetLeadcutOptionsGeometriesPlane2D(oi, oj);
									if (options != null)
									{
										if (options.ContainsKey(GeometryType.Line2DVector))
										{
											cc1 = options[GeometryType.Line2DVector].ToPath3D().ToCompositeCurve();
											cc1.EntityData = pt.Cam3DMetadata;
											AddEntityTooling(cc1, pt.Id, ToolingType.Leadcut, Resources.YL(6874), pt.Plane);
										}
									}
									if (options != null)
									{
										if (options.ContainsKey(GeometryType.Line2DPerpendicular))
										{
											cc1 = options[GeometryType.Line2DPerpendicular].ToPath3D().ToCompositeCurve();
											cc1.EntityData = pt.Cam3DMetadata;
											AddEntityTooling(cc1, pt.Id, ToolingType.Leadcut, Resources.YL(6874), pt.Plane);
										}
									}
									if (options != null)
									{
										if (options.ContainsKey(GeometryType.Arc2DFree))
										{
											cc1 = options[GeometryType.Arc2DFree].ToPath3D().ToCompositeCurve();
											cc1.EntityData = pt.Cam3DMetadata;
											AddEntityTooling(cc1, pt.Id, ToolingType.Leadcut, Resources.YL(6874), pt.Plane);
										}
									}
									if (options != null)
									{
										if (options.ContainsKey(GeometryType.Arc2DPerpendicular))
										{
											cc1 = options[GeometryType.Arc2DPerpendicular].ToPath3D().ToCompositeCurve();
											cc1.EntityData = pt.Cam3DMetadata;
											AddEntityTooling(cc1, pt.Id, ToolingType.Leadcut, Resources.YL(6874), pt.Plane);
										}
									}
								}

								// Progress advances once per drawn tooling, after its option
								// curves. A false result abandons the remaining toolings.
								if (!UpdateProgressBar())
								{
									return;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Follows the same steps as the leadcut method, with Arc2DScribing as the only option
		/// geometry.
		/// </summary>
		private void AddEntitiesPartScribings(Part part)
		{
			CompositeCurve cc1 = null;
			if (part.GetToolings().Scribings != null && part.GetToolings().Scribings.Count > 0)
			{
				SetProgressBarText(Traduction.TradWord(Resources.YL(7082)));
				if (RefreshProgressBar())
				{
					if (scribings == null)
					{
						scribings = new Dictionary<int, List<Entity>>();
					}
					foreach (PartScribing pt in part.GetToolings().Scribings)
					{
						if (FaceVisibility.VisibleFaces.ContainsKey(pt.Plane) &&
							FaceVisibility.VisibleFaces[pt.Plane] &&
							profile.HasFace(pt.Plane))
						{
							Path2D geom = pt.GetGeometryPlane2D(oi, oj);
							if (geom != null)
							{
								bool discarded = pt.Status == ToolingStatus.Discarded;
								cc1 = geom.ToPath3D().ToCompositeCurve();
								cc1.EntityData = pt.Cam3DMetadata;
								AddEntityTooling(cc1, pt.Id, ToolingType.Scribing, Resources.YL(7067), pt.Plane, discarded);

								if (!discarded)
								{
									Dictionary<GeometryType, Path2D> options = pt.GetScribingOptionsGeometriesPlane2D(oi, oj);
									if (options != null)
									{
										if (options.ContainsKey(GeometryType.Arc2DScribing))
										{
											cc1 = options[GeometryType.Arc2DScribing].ToPath3D().ToCompositeCurve();
											cc1.EntityData = pt.Cam3DMetadata;
											AddEntityTooling(cc1, pt.Id, ToolingType.Scribing, Resources.YL(7067), pt.Plane);
										}
									}
								}

								if (!UpdateProgressBar())
								{
									return;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Folds have no option geometries, so each fold yields exactly one curve.
		/// </summary>
		private void AddEntitiesPartFolds(Part part)
		{
			CompositeCurve cc1 = null;
			if (part.GetToolings().Folds != null && part.GetToolings().Folds.Count > 0)
			{
				SetProgressBarText(Traduction.TradWord(Resources.YL(6956)));
				if (RefreshProgressBar())
				{
					if (folds == null)
					{
						folds = new Dictionary<int, List<Entity>>();
					}
					using (Font lblFont = new Font(Resources.YL(6913), 10))
					foreach (PartFold pt in part.GetToolings().Folds)
					{
						if (FaceVisibility.VisibleFaces.ContainsKey(pt.Plane) &&
							FaceVisibility.VisibleFaces[pt.Plane] &&
							profile.HasFace(pt.Plane))
						{
							Path2D geom = pt.GetGeometryPlane2D(oi, oj);
							if (geom != null)
							{
								bool discarded = pt.Status == ToolingStatus.Discarded;
								cc1 = geom.ToPath3D().ToCompositeCurve();
								// Only folds with a negative angle switch the curve to its own
								// line type. Zero and positive angles keep the curve's default
								// line type.
								if (pt.Angle < 0)
								{
									cc1.LineTypeMethod = colorMethodType.byEntity;
									cc1.LineTypeName = Resources.YL(6920);
								}
								cc1.EntityData = pt.Cam3DMetadata;
								AddEntityTooling(cc1, pt.Id, ToolingType.Fold, Resources.YL(7025), pt.Plane, discarded);
								if (!UpdateProgressBar())
								{
									return;
								}
							}
						}
					}
				}
			}
		}
	}
}
