/*
 * Turns a part's markings, millings and tool paths into Eyeshot entities for a 2D preview, with
 * one loader per tooling group. Each loader runs only when its collection is non-null and
 * non-empty: it sets the progress bar text, stops if RefreshProgressBar returns false, and
 * otherwise replaces its entity list and walks the items. An item is drawn only if its plane is a
 * key in FaceVisibility.VisibleFaces with a true value, profile.HasFace accepts it, and
 * bboxByPlane holds that plane. Every entity goes through AddEntity with the tooling's Id, type,
 * plane and a disabled flag, and a false UpdateProgressBar ends the loader at once.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        #region Private methods
        /// <summary>
        /// Each marking's Text becomes one Text entity per line, anchored at the start point of the
        /// marking's 2D plane geometry, stacked upward and rotated by the marking's Angle. It reads
        /// part, profile, bboxByPlane, useTransformation and reverseNegativeView, so those must be
        /// set before it is called.
        /// </summary>
        private void LoadMarkings()
        {
	        // The int flags in this file use 0 for the case that lets processing go on and 1 for
	        // the case that skips it, so each "== 0" test means "continue".
	        int noMarkings;
	        if ( part.GetToolings().Markings != null)
	        {
		        noMarkings = 0;
	        }
	        else
	        {
		        noMarkings = 1;
	        }
	        // The && short-circuits, so Count is only read on a non-null collection; an empty
	        // collection skips the whole group without touching the progress bar text.
	        if ( noMarkings == 0 && part.GetToolings().Markings.Count > 0)
	        {
		        SetProgressBarText(Traduction.TradWord(eu.bst(6106)));
		        int refreshFailed;
		        // If the refresh fails, nothing in this group is drawn and markings is not replaced, so
		        // it keeps whatever it held before.
		        if ( RefreshProgressBar())
		        {
			        refreshFailed = 0;
		        }
		        else
		        {
			        refreshFailed = 1;
		        }
		        if ( refreshFailed == 0)
		        {
			        // markings is only reset when there is at least one marking. An empty or null
			        // collection leaves the earlier list untouched.
			        markings = new List<Entity>();
			        // Items are visited in collection order, and each one passes through the chain
			        // of plane checks below before anything is drawn for it.
			        foreach (PartMarking current in part.GetToolings().Markings)
			        {
				        int faceUnknown;
				        // The VisibleFaces indexer on the next test is only reached for planes
				        // that are keys, so an unknown plane is skipped rather than looked up.
				        if ( FaceVisibility.VisibleFaces.ContainsKey(current.Plane))
				        {
					        faceUnknown = 0;
				        }
				        else
				        {
					        faceUnknown = 1;
				        }
				        if ( faceUnknown == 0)
				        {
					        int faceHidden;
					        if ( FaceVisibility.VisibleFaces[current.Plane])
					        {
						        faceHidden = 0;
					        }
					        else
					        {
						        faceHidden = 1;
					        }
					        if ( faceHidden == 0)
					        {
						        int faceMissing;
						        // Even a visible plane is skipped when the profile has no such
						        // face.
						        if ( profile.HasFace(current.Plane))
						        {
							        faceMissing = 0;
						        }
						        else
						        {
							        faceMissing = 1;
						        }
						        if ( faceMissing == 0)
						        {
							        int boxMissing;
							        // A plane with no entry in bboxByPlane is skipped as well.
							        if ( bboxByPlane.ContainsKey(current.Plane))
							        {
								        boxMissing = 0;
							        }
							        else
							        {
								        boxMissing = 1;
							        }
							        if ( boxMissing == 0)
							        {
								        int pathMissing;
								        // Markings without a Path3D are skipped entirely, and
								        // because the UpdateProgressBar call sits inside this
								        // branch, they do not advance the progress bar either.
								        if ( current.Path3D != (Path3D)null)
								        {
									        pathMissing = 0;
								        }
								        else
								        {
									        pathMissing = 1;
								        }
								        if ( pathMissing == 0)
								        {
									        // Disabled markings are still drawn; flag only reaches
									        // AddEntity as its last argument.
									        bool flag = current.Status == ToolingStatus.DISABLED;
									        // Splitting on '\n' alone leaves any '\r' from CRLF
									        // text at the end of each line. A null Text would
									        // throw NullReferenceException here, and an empty Text
									        // yields one empty entry, so one Text entity is still
									        // created.
									        string[] array = current.Text.Split(new char[]
									        {
										        '\n'
									        });
									        int linesMissing;
									        if ( array != null)
									        {
										        linesMissing = 0;
									        }
									        else
									        {
										        linesMissing = 1;
									        }
									        if ( linesMissing == 0)
									        {
										        int linesEmpty;
										        if ( array.Length != 0)
										        {
											        linesEmpty = 0;
										        }
										        else
										        {
											        linesEmpty = 1;
										        }
										        if ( linesEmpty == 0)
										        {
											        int i = 0;
											        while ( i < array.Length)
											        {
												        // Lines are taken from last to first, so the last
												        // line gets offset 0 and the first line the largest
												        // offset. For "A\nB\nC", pass 0 draws C, pass 1
												        // draws B and pass 2 draws A.
												        string text = array[array.Length - 1 - i];
												        // The geometry is rebuilt with the same arguments on
												        // every pass, so all lines of one marking share the
												        // same StartPoint anchor; only the translation below
												        // separates them.
												        CompositeCurve compositeCurve = current.GetGeometryPlane2D(useTransformation, reverseNegativeView, (Path3D)null).ToPath3D(0.0).ToCompositeCurve();
												        // The entity lies in the XY plane at the anchor,
												        // with the marking's Height as its text height.
												        Text text2 = new Text(devDept.Geometry.Plane.XY, compositeCurve.StartPoint, text, current.Height);
												        text2.Alignment = Text.alignmentType.TopLeft;
												        if ( array.Length > 1)
												        {
													        // Line i moves up by i * (Height + 5.0). With Height
													        // 10 the offsets are 0, 15 and 30, so three lines
													        // stack with the text's first line on top.
													        text2.Translate(0.0, (double)i * (current.Height + 5.0), 0.0);
												        }
												        // Translation happens before rotation, and the
												        // rotation centre is the shared StartPoint, so the
												        // stacked block turns as one piece instead of each
												        // line turning on its own spot.
												        if ( current.Plane != PartPlane.Z_NEGATIVE)
												        {
													        text2.Rotate(Utility.DegreesToRadians(current.Angle), devDept.Geometry.Vector3D.AxisZ, compositeCurve.StartPoint);
												        }
												        else
												        {
													        // On Z_NEGATIVE the alignment is switched to
													        // MiddleLeft and the angle is negated: an Angle of
													        // 30 rotates by -30 degrees, while other planes
													        // would rotate by +30.
													        text2.Alignment = Text.alignmentType.MiddleLeft;
													        text2.Rotate(Utility.DegreesToRadians(-current.Angle), devDept.Geometry.Vector3D.AxisZ, compositeCurve.StartPoint);
												        }
												        // Each entity carries the marking's Cam3DMetadata as
												        // EntityData, and AddEntity also receives its Id and
												        // plane.
												        text2.EntityData = current.Cam3DMetadata;
												        AddEntity(text2, current.Id, ToolingType.Marking, eu.bst(6090), current.Plane, flag);
												        i++;
											        }
										        }
									        }
									        // Progress advances once per marking, after all of its
									        // lines are added. A false result returns from the
									        // method, and the remaining markings are not
									        // processed.
									        if ( !UpdateProgressBar())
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
        }
        /// <summary>
        /// Each milling yields one curve for its main geometry and, when it is not disabled, up to
        /// two extra curves from the G0 and G176 entries of its options geometries. It uses the
        /// same fields and plane checks as LoadMarkings.
        /// </summary>
        private void LoadMillings()
        {
	        int noMillings;
	        if ( part.GetToolings().Millings != null)
	        {
		        noMillings = 0;
	        }
	        else
	        {
		        noMillings = 1;
	        }
	        // A null or empty Millings collection leaves millings and the progress bar text as
	        // they were.
	        if ( noMillings == 0 && part.GetToolings().Millings.Count > 0)
	        {
		        SetProgressBarText(Traduction.TradWord(eu.bst(5943)));
		        int refreshFailed;
		        if ( RefreshProgressBar())
		        {
			        refreshFailed = 0;
		        }
		        else
		        {
			        refreshFailed = 1;
		        }
		        if ( refreshFailed == 0)
		        {
			        // millings is only reset when milling data exists and the progress refresh succeeds.
			        millings = new List<Entity>();
			        foreach (PartMilling current in part.GetToolings().Millings)
			        {
				        int faceUnknown;
				        if ( FaceVisibility.VisibleFaces.ContainsKey(current.Plane))
				        {
					        faceUnknown = 0;
				        }
				        else
				        {
					        faceUnknown = 1;
				        }
				        if ( faceUnknown == 0)
				        {
					        int faceHidden;
					        if ( FaceVisibility.VisibleFaces[current.Plane])
					        {
						        faceHidden = 0;
					        }
					        else
					        {
						        faceHidden = 1;
					        }
					        if ( faceHidden == 0)
					        {
						        int faceMissing;
						        if ( profile.HasFace(current.Plane))
						        {
							        faceMissing = 0;
						        }
						        else
						        {
							        faceMissing = 1;
						        }
						        if ( faceMissing == 0)
						        {
							        int boxMissing;
							        if ( bboxByPlane.ContainsKey(current.Plane))
							        {
								        boxMissing = 0;
							        }
							        else
							        {
								        boxMissing = 1;
							        }
							        if ( boxMissing == 0)
							        {
								        bool flag = current.Status == ToolingStatus.DISABLED;
								        // The plane geometry is computed only after the plane
								        // checks pass; a null result skips the milling without a
								        // progress update.
								        Path2D geometryPlane2D = current.GetGeometryPlane2D(useTransformation, reverseNegativeView, (Path3D)null);
								        int geometryMissing;
								        if ( geometryPlane2D != null)
								        {
									        geometryMissing = 0;
								        }
								        else
								        {
									        geometryMissing = 1;
								        }
								        if ( geometryMissing == 0)
								        {
									        CompositeCurve compositeCurve = geometryPlane2D.ToPath3D(0.0).ToCompositeCurve();
									        compositeCurve.EntityData = current.Cam3DMetadata;
									        // Disabled millings are still drawn with flag set, but
									        // the block below that adds their option curves is
									        // skipped.
									        AddEntity(compositeCurve, current.Id, ToolingType.MILLAGE, eu.bst(5920), current.Plane, flag);
									        if ( !flag)
									        {
										        int optionsMissing;
										        // A null dictionary skips both option curves, while
										        // the main curve already added stays.
										        Dictionary<GeometryType, Path2D> geometries = current.GetMillingOptionsGeometriesPlane2D(useTransformation, reverseNegativeView);
										        if ( geometries != null)
										        {
											        optionsMissing = 0;
										        }
										        else
										        {
											        optionsMissing = 1;
										        }
										        if ( optionsMissing == 0)
										        {
											        int g0Missing;
											        if ( geometries.ContainsKey(GeometryType.PATH2D_MILLING_OPTION_G0))
											        {
												        g0Missing = 0;
											        }
											        else
											        {
												        g0Missing = 1;
											        }
											        if ( g0Missing == 0)
											        {
												        CompositeCurve compositeCurve2 = geometries[GeometryType.PATH2D_MILLING_OPTION_G0].ToPath3D(0.0).ToCompositeCurve();
												        compositeCurve2.EntityData = current.Cam3DMetadata;
												        // Option curves are always passed false as the last
												        // argument, whatever the milling's status.
												        AddEntity(compositeCurve2, current.Id, ToolingType.MILLAGE, eu.bst(5920), current.Plane, false);
											        }
										        }
										        int optionsMissing2;
										        // The null check is repeated so the G176 curve
										        // depends only on its own key, not on whether a G0
										        // entry was found.
										        if ( geometries != null)
										        {
											        optionsMissing2 = 0;
										        }
										        else
										        {
											        optionsMissing2 = 1;
										        }
										        if ( optionsMissing2 == 0)
										        {
											        int g176Missing;
											        if ( geometries.ContainsKey(GeometryType.PATH2D_MILLING_OPTION_G176))
											        {
												        g176Missing = 0;
											        }
											        else
											        {
												        g176Missing = 1;
											        }
											        if ( g176Missing == 0)
											        {
												        CompositeCurve compositeCurve3 = geometries[GeometryType.PATH2D_MILLING_OPTION_G176].ToPath3D(0.0).ToCompositeCurve();
												        compositeCurve3.EntityData = current.Cam3DMetadata;
												        AddEntity(compositeCurve3, current.Id, ToolingType.MILLAGE, eu.bst(5920), current.Plane, false);
											        }
										        }
									        }
									        // Progress advances once per milling that had
									        // geometry; a false result returns, so later millings
									        // are not loaded.
									        if ( !UpdateProgressBar())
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
        }
        /// <summary>
        /// Follows the same steps as LoadMillings, using ToolingType.PATHTOOL and the
        /// PATH2D_PATH_OPTION keys. Here flag is computed only after the geometry check passes.
        /// </summary>
        private void LoadToolPaths()
        {
	        int noToolPaths;
	        if ( part.GetToolings().ToolPaths != null)
	        {
		        noToolPaths = 0;
	        }
	        else
	        {
		        noToolPaths = 1;
	        }
	        // A null or empty ToolPaths collection leaves toolpaths and the progress bar text
	        // unchanged.
	        if ( noToolPaths == 0 && part.GetToolings().ToolPaths.Count > 0)
	        {
		        SetProgressBarText(Traduction.TradWord(eu.bst(5918)));
		        int refreshFailed;
		        if ( RefreshProgressBar())
		        {
			        refreshFailed = 0;
		        }
		        else
		        {
			        refreshFailed = 1;
		        }
		        if ( refreshFailed == 0)
		        {
			        // toolpaths is only reset when tool paths exist and the progress refresh succeeds.
			        // Otherwise the previous list is kept.
			        toolpaths = new List<Entity>();
			        foreach (PartToolPath current in part.GetToolings().ToolPaths)
			        {
				        int faceUnknown;
				        if ( FaceVisibility.VisibleFaces.ContainsKey(current.Plane))
				        {
					        faceUnknown = 0;
				        }
				        else
				        {
					        faceUnknown = 1;
				        }
				        if ( faceUnknown == 0)
				        {
					        int faceHidden;
					        if ( FaceVisibility.VisibleFaces[current.Plane])
					        {
						        faceHidden = 0;
					        }
					        else
					        {
						        faceHidden = 1;
					        }
					        if ( faceHidden == 0)
					        {
						        int faceMissing;
						        if ( profile.HasFace(current.Plane))
						        {
							        faceMissing = 0;
						        }
						        else
						        {
							        faceMissing = 1;
						        }
						        if ( faceMissing == 0)
						        {
							        int boxMissing;
							        if ( bboxByPlane.ContainsKey(current.Plane))
							        {
								        boxMissing = 0;
							        }
							        else
							        {
								        boxMissing = 1;
							        }
							        if ( boxMissing == 0)
							        {
								        // A null plane geometry skips the tool path, and it does
								        // not count toward the progress bar.
								        Path2D geometryPlane2D = current.GetGeometryPlane2D(useTransformation, reverseNegativeView, (Path3D)null);
								        int geometryMissing;
								        if ( geometryPlane2D != null)
								        {
									        geometryMissing = 0;
								        }
								        else
								        {
									        geometryMissing = 1;
								        }
								        if ( geometryMissing == 0)
								        {
									        bool flag = current.Status == ToolingStatus.DISABLED;
									        CompositeCurve compositeCurve = geometryPlane2D.ToPath3D(0.0).ToCompositeCurve();
									        compositeCurve.EntityData = current.Cam3DMetadata;
									        AddEntity(compositeCurve, current.Id, ToolingType.PATHTOOL, eu.bst(5902), current.Plane, flag);
									        if ( !flag)
									        {
										        int optionsMissing;
										        // Option geometries are only fetched for tool paths
										        // that are not disabled; a null result skips both
										        // option curves.
										        Dictionary<GeometryType, Path2D> geometries = current.GetToolPathOptionsGeometriesPlane2D(useTransformation, reverseNegativeView);
										        if ( geometries != null)
										        {
											        optionsMissing = 0;
										        }
										        else
										        {
											        optionsMissing = 1;
										        }
										        if ( optionsMissing == 0)
										        {
											        int g0Missing;
											        if ( geometries.ContainsKey(GeometryType.PATH2D_PATH_OPTION_G0))
											        {
												        g0Missing = 0;
											        }
											        else
											        {
												        g0Missing = 1;
											        }
											        if ( g0Missing == 0)
											        {
												        CompositeCurve compositeCurve2 = geometries[GeometryType.PATH2D_PATH_OPTION_G0].ToPath3D(0.0).ToCompositeCurve();
												        compositeCurve2.EntityData = current.Cam3DMetadata;
												        // As with millings, option curves are passed false
												        // as the last argument regardless of status.
												        AddEntity(compositeCurve2, current.Id, ToolingType.PATHTOOL, eu.bst(5902), current.Plane, false);
											        }
										        }
										        int optionsMissing2;
										        if ( geometries != null)
										        {
											        optionsMissing2 = 0;
										        }
										        else
										        {
											        optionsMissing2 = 1;
										        }
										        if ( optionsMissing2 == 0)
										        {
											        int g176Missing;
											        if ( geometries.ContainsKey(GeometryType.PATH2D_PATH_OPTION_G176))
											        {
												        g176Missing = 0;
											        }
											        else
											        {
												        g176Missing = 1;
											        }
											        if ( g176Missing == 0)
											        {
												        CompositeCurve compositeCurve3 = geometries[GeometryType.PATH2D_PATH_OPTION_G176].ToPath3D(0.0).ToCompositeCurve();
												        compositeCurve3.EntityData = current.Cam3DMetadata;
												        AddEntity(compositeCurve3, current.Id, ToolingType.PATHTOOL, eu.bst(5902), current.Plane, false);
											        }
										        }
									        }
									        // A false result stops loading at once, and the tool
									        // paths after this one are not drawn.
									        if ( !UpdateProgressBar())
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
        }
        #endregion
    }
}
