/*
 * Copies the CAM features of a part into a second CAM with the X axis reversed, and tests whether
 * a CAM qualifies for a fast weight computation. Each InverseX method walks one feature list of
 * the source, copies each item, and appends the copy to the matching list of the target. Verso and
 * Ame items get X mirrored about the given length and Y recomputed from the PRF_H value read
 * through GetEncCatRow. Verso items also move to Recto, and items on any other level are copied
 * unchanged.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ZalneBex.Enums;

namespace NormeLin.Plm.Part {
	partial class Part_Row {
		/// <summary>
		/// Returns true only when macros, breaks, holes and millings are all empty; outlines,
		/// marks, scribings and paths do not affect the result.
		/// </summary>
		public static bool CanUseComputeWeightFast(CCam cam) {
            if (cam.Macro.Count != 0 || cam.Break.Count() != 0 || cam.Hole.Count != 0 || cam.Milling.Count != 0)
				return false;
			return true;
		}
		private void InverseX(CCam camDal, CCam camDalCut, double length) {
			foreach (var item in camDal.Hole) {
				var hole = new CamHole(item);
				if (hole.niv == Niveau.Verso) {
					// Y is set to minus PRF_H rather than offset from the old Y, so every Verso
					// hole ends up at the same Y.
					hole.Y = -GetEncCatRow().PRF_H.ToDouble(0);
					// With length 6000, X 1500 becomes 4500.
					hole.X = length - hole.X;
					hole.niv = Niveau.Recto;
				} else if (hole.niv == Niveau.Ame) {
					// Ame holes keep their level: Y 40 with PRF_H 300 becomes -340.
					hole.Y = -GetEncCatRow().PRF_H.ToDouble(0) - hole.Y;
					hole.X = length - hole.X;
				}
				camDalCut.Hole.Add(hole);
			}
		}

		private void InverseX2(CCam camDal, CCam camDalCut, double length) {
			foreach (var item in camDal.Outline) {
				var Outline = new CamContour(item);
				if (Outline.niv == Niveau.Verso) {
					Outline.Y = -GetEncCatRow().PRF_H.ToDouble(0);
					Outline.X = length - Outline.X;
					Outline.niv = Niveau.Recto;
				} else if (Outline.niv == Niveau.Ame) {
					// The Ame Y is computed from the source item's Y, not the copy's.
					Outline.Y = -GetEncCatRow().PRF_H.ToDouble(0) - item.Y;
					Outline.X = length - Outline.X;
				}
				camDalCut.Outline.Add(Outline);
			}
		}

		private void InverseX3(CCam camDal, CCam camDalCut, double length) {
			foreach (var item in camDal.Mark) {
				var mark = new CamMark(item);
				
				if (mark.niv == Niveau.Verso) {
					mark.Y = -GetEncCatRow().PRF_H.ToDouble(0);
					mark.niv = Niveau.Recto;
					mark.Angle += 180;
					mark.X = length - mark.X;
				} else if (mark.niv == Niveau.Ame) {
					mark.Y = -GetEncCatRow().PRF_H.ToDouble(0) - item.Y;
					// The Ame angle turns 180 degrees and wraps into 0 to 360: 200 gives 20, and
					// -270 gives -90, which the next step raises to 270.
					mark.Angle = (mark.Angle + 180) % 360;
					if (mark.Angle < 0) {
						mark.Angle += 360;
					}
					mark.X = length - mark.X;
				}
				camDalCut.Mark.Add(mark);
			}
		}
		private void InverseX4(CCam camDal, CCam camDalCut, double length) {
			foreach (var item in camDal.Scribing) {
				var scribing = new CamPath(item);

				if (scribing.niv == Niveau.Verso) {
					scribing.Y = -GetEncCatRow().PRF_H.ToDouble(0);
					scribing.X = length - scribing.X;
					scribing.niv = Niveau.Recto;
				} else if (scribing.niv == Niveau.Ame) {
					scribing.Y = -GetEncCatRow().PRF_H.ToDouble(0) - item.Y;
					scribing.X = length - scribing.X;
				}
				camDalCut.Scribing.Add(scribing);
			}
		}
		private void InverseX5(CCam camDal, CCam camDalCut, double length) {
			foreach (var item in camDal.Path) {
				var path = new CamPath(item);

				if (path.niv == Niveau.Verso) {
					path.Y = -GetEncCatRow().PRF_H.ToDouble(0);
					path.X = length - path.X;
					path.niv = Niveau.Recto;
				} else if (path.niv == Niveau.Ame) {
					path.Y = -GetEncCatRow().PRF_H.ToDouble(0) - item.Y;
					path.X = length - path.X;
				}
				camDalCut.Path.Add(path);
			}
		}
	}
	
}
