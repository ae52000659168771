/*
 * Turns machine CAM data into part geometry and part toolings. GetPartPath walks a list of CAM
 * path points in order and builds a 3D path of straight segments and arcs; each element is drawn
 * from the previous point to the current one, in the plane of the current point's level. The
 * private CreateSPMacros* methods check their inputs, then turn each CAM macro or grugeage into a
 * PartMacro through ToPartMacro and attach it to the part, but only when the part has a profile.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam
{
	/// <summary>
	/// Convertisseur de entités pour la machine CAM
	/// </summary>
	public static partial class CamConverter
	{
		/// <summary>
		/// Donne la piste en 3 dimensions à partir d'un chemin CAM
		/// </summary>
		/// <param name="camPath"></param>
		/// <param name="profile"></param>
		/// <param name="splitArc"></param>
		/// <returns></returns>
		public static Path3D GetPartPath(List<CamPath> camPath, Profile profile, bool splitArc = true)
		{
			// A null list throws, but an empty list returns an empty path, since the loop and the
			// closing checks below need at least one curve.
			if (camPath == null)
			{
				throw new ArgumentException("Chemin incorrect");
			}

			Path3D path = new Path3D(true);
			CamPath prevSeg = null, curSeg = null;
			for (int i = 0; i < camPath.Count; i++)
			{
				curSeg = camPath[i];
				// The first point only starts the path; each later point closes an element that
				// runs from prevSeg to curSeg.
				if (i != 0 && prevSeg != null)
				{
					// A radius that rounds to zero at six decimals means a straight move. Any
					// other radius means an arc, and its sign gives the turning direction.
					if (Math.Round(curSeg.Radius, 6) == 0)
					{
						// A point equal to the previous one would give a zero-length segment, so
						// it is skipped and prevSeg stays the same.
						if (curSeg == prevSeg)
						{
							continue;
						}

						Point3D prevPoint = new Point3D(Math.Round(prevSeg.X, 6), Math.Round(prevSeg.Y, 6),
							Math.Round(prevSeg.Z, 6));
						Point3D curPoint = new Point3D(Math.Round(curSeg.X, 6), Math.Round(curSeg.Y, 6),
							Math.Round(curSeg.Z, 6));
						Segment3D segment = new Segment3D();
						// Both ends are projected with the current point's level, so a segment
						// that crosses between levels is drawn in the plane of its end point.
						segment.P0 = Cam3DHelper.GetCam3DPoint(prevPoint, profile, false,
							CamHelper.GetPlane(curSeg.niv));
						segment.P1 = Cam3DHelper.GetCam3DPoint(curPoint, profile, false,
							CamHelper.GetPlane(curSeg.niv));
						path.Curves.Add(segment);

						prevSeg = curSeg;
						continue;
					}

					Point2D p0 = null, p1 = null;
					// The 3D point is flattened into the 2D frame of its level: AME uses (X, Y),
					// AME_ARRIERE uses (X, -Y), AILE_SUP uses (X, -Z) and AILE_INF uses (X, Z).
					// Any other level leaves p0 and p1 null.
					switch (curSeg.niv)
					{
						case Niveau.AME:
							p0 = new Point2D(Math.Round(prevSeg.X, 5), Math.Round(prevSeg.Y, 5));
							p1 = new Point2D(Math.Round(curSeg.X, 5), Math.Round(curSeg.Y, 5));
							break;
						case Niveau.AME_ARRIERE:
							p0 = new Point2D(Math.Round(prevSeg.X, 5), -Math.Round(prevSeg.Y, 5));
							p1 = new Point2D(Math.Round(curSeg.X, 5), -Math.Round(curSeg.Y, 5));
							break;
						case Niveau.AILE_SUP:
							p0 = new Point2D(Math.Round(prevSeg.X, 5), -Math.Round(prevSeg.Z, 5));
							p1 = new Point2D(Math.Round(curSeg.X, 5), -Math.Round(curSeg.Z, 5));
							break;
						case Niveau.AILE_INF:
							p0 = new Point2D(Math.Round(prevSeg.X, 5), Math.Round(prevSeg.Z, 5));
							p1 = new Point2D(Math.Round(curSeg.X, 5), Math.Round(curSeg.Z, 5));
							break;
					}

					// The signed radius picks which of the two possible centres is used. When no
					// centre is found, nothing is added for this point, but prevSeg still moves
					// forward.
					Point2D c = Arc2D.GetCenter(p0, p1, Math.Round(curSeg.Radius, 6));
					if (c != null)
					{
						Point3D c3D = null;
						// This undoes the flattening above, so the 2D centre goes back into its
						// level's 3D axes. For example, on AILE_SUP a centre with c.Y = -10 gives
						// Z = 10. The coordinate that is off-plane is taken from the current
						// point.
						switch (curSeg.niv)
						{
							case Niveau.AME:
								c3D = new Point3D(c.X, c.Y, Math.Round(curSeg.Z, 6));
								break;
							case Niveau.AME_ARRIERE:
								c3D = new Point3D(c.X, -c.Y, Math.Round(curSeg.Z, 6));
								break;
							case Niveau.AILE_SUP:
								c3D = new Point3D(c.X, Math.Round(curSeg.Y, 6), -c.Y);
								break;
							case Niveau.AILE_INF:
								c3D = new Point3D(c.X, Math.Round(curSeg.Y, 6), c.Y);
								break;
						}

						Point3D cam3DPoint =
							Cam3DHelper.GetCam3DPoint(c3D, profile, false, CamHelper.GetPlane(curSeg.niv));

						Vector2D startVector = new Vector2D(p0 - c);
						Vector2D endVector = null;

						// With a negative radius, start and end are swapped, so the angle interval
						// always runs in one direction, whichever way the arc turns.
						if (Math.Round(curSeg.Radius, 6) > 0) { endVector = new Vector2D(p1 - c); }
						else
						{
							startVector = new Vector2D(p1 - c);
							endVector = new Vector2D(p0 - c);
						}

						double startAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, startVector);
						double endAngle = Vector2D.SignedAngleBetween(Vector2D.AxisX, endVector);

						// The AME_ARRIERE frame has Y flipped, so both angles are turned by half a
						// turn to line them up with the projected plane.
						if (curSeg.niv == Niveau.AME_ARRIERE)
						{
							startAngle = startAngle + System.Math.PI;
							endAngle = endAngle + System.Math.PI;
						}
						
						// An arc whose start is in the upper-left quadrant and whose end is in the
						// lower-left one crosses ±π. For example, a start of 2.97 rad and an end
						// of -2.97 rad become -3.31 and -2.97. The start is now lower, and the
						// interval spans about 0.35 rad across the seam.
						if (Math.Round(System.Math.Abs(curSeg.Radius), 6) > 0 && startAngle > System.Math.PI / 2 &&
							endAngle < -System.Math.PI / 2)
						{
							startAngle -= 2 * System.Math.PI;
						}

						AngleInRadiansInterval ait = new AngleInRadiansInterval(startAngle, endAngle);
						List<AngleInRadiansInterval> intervals;
						// With splitArc set, Split may cut the interval into several pieces;
						// otherwise the whole arc stays one curve.
						if (splitArc)
						{
							ait.Split(out intervals);
						}
						else
						{
							intervals = new List<AngleInRadiansInterval>();
							intervals.Add(ait);
						}

						// The pieces are added from last to first. Each one gets its own copy of
						// the centre, so the arcs share no point instance.
						for (int index = intervals.Count - 1; index >= 0; index--)
						{
							AngleInRadiansInterval interval = intervals[index];
							Arc3D arc;
							// The arc radius is rounded to two decimals, while the radius test
							// above uses six. Pieces shorter than 0.0001 are left out.
							if ((arc = new Arc3D(CamHelper.GetPlane3D(curSeg.niv), (Point3D) cam3DPoint.Clone(),
								System.Math.Abs(Math.Round(curSeg.Radius, 2)), interval.T0, interval.T1)).Length >= 0.0001)
							{
								path.Curves.Add(arc);
							}
						}
					}
				}

				prevSeg = curSeg;
			}

			if (path != null && path.Curves.Count > 0)
			{
				// The orientation in the last point's plane is measured before and after
				// UpdateCurves. If the update flipped it, SwitchOrientation restores the direction
				// the CAM points gave.
				bool trigo = path.IsTrigo(Cam3DHelper.GetPlane(CamHelper.GetPlane(curSeg.niv)));
				path.UpdateCurves(false);
				bool trigo2 = path.IsTrigo(Cam3DHelper.GetPlane(CamHelper.GetPlane(curSeg.niv)));
				if (trigo != trigo2)
				{
					path.SwitchOrientation();
				}

				// A full circle counts as closed only when it was kept as one arc.
				if (path.IsCircle() && !splitArc)
				{
					path.IsOpened = false;
				}

				// With more than two curves, the path is marked closed when the first and last
				// curves have any pair of end points within 0.05 of each other. This covers either
				// orientation of either curve. The curves are then updated again for the closed
				// state.
				if (path.Curves.Count > 2)
				{
					if (path.Curves[0].StartPoint
						.Equals(path.Curves[path.Curves.Count - 1].EndPoint, 0.05)
						|| path.Curves[0].StartPoint
							.Equals(path.Curves[path.Curves.Count - 1].StartPoint, 0.05)
						|| path.Curves[0].EndPoint
							.Equals(path.Curves[path.Curves.Count - 1].StartPoint, 0.05)
						|| path.Curves[0].EndPoint
							.Equals(path.Curves[path.Curves.Count - 1].EndPoint, 0.05))
					{
						path.IsOpened = false;
						path.UpdateCurves(false);
					}
				}
			}

			return path;
		}

		#region Private methods

		/// <summary>
		/// Converti les macros obtenues par import des infos de la machine en macros de pièce
		/// </summary>
		/// <param name="part"></param>
		/// <param name="milMacros"></param>
		private static void CreateSPMacrosAsPartTooling(Part part, List<CamMacro> milMacros)
		{
			// Both arguments are checked before the profile, so a null argument throws even for a
			// part without a profile.
			if (part == null)
			{
				throw new ArgumentNullException(nameof(part));
			}

			if (milMacros == null)
			{
				throw new ArgumentNullException(nameof(milMacros));
			}

			if (part.GetProfile() != null)
			{
				foreach (var item in milMacros)
				{
					// Each macro is added to the part in list order. A null result from the
					// conversion is skipped.
					var spMacro = ToPartMacro(item);
					if (spMacro != null)
					{
						part.AddTooling(spMacro);
						// A group 1 macro numbered 83 also adds a web PartBreak right after the
						// macro. The break goes on the back side when the macro's position is
						// Final, and on the front side otherwise.
						if (spMacro.GetGroup() == PartMacroGroup.Group1 && spMacro.GetNumber() == 83)
						{
							PartBreak partBreak = new PartBreak();
							partBreak.Type = PartBreakType.Web;
							PartMacroPosition spMacroPosition = spMacro.GetPosition();
							if (spMacroPosition == PartMacroPosition.Final)
							{
								partBreak.Side = PartBreakSide.Back;
							}
							else
							{
								partBreak.Side = PartBreakSide.Front;
							}

							string flange = spMacro.GetFlange();
							if (flange == "AILE_SUPERIEURE" || flange != "AILE_SUP")
							{
								// The web angle comes from the macro's A1 parameter, with its sign
								// set by the flange test above.
								partBreak.WebAngle = spMacro.Parameters["A1"];
							}
							else
							{
								partBreak.WebAngle = -1 * spMacro.Parameters["A1"];
							}

							part.AddTooling(partBreak);
						}
					}
				}
			}
		}

		/// <summary>
		/// Crée les macros de pliage
		/// </summary>
		/// <param name="part"></param>
		/// <param name="bendingMacros"></param>
		private static void CreateSPMacrosBending(Part part, List<CamMacro> bendingMacros)
		{
			if (part == null)
			{
				throw new ArgumentNullException(nameof(part));
			}

			if (bendingMacros == null)
			{
				throw new ArgumentNullException(nameof(bendingMacros));
			}

			if (part.GetProfile() != null)
			{
				foreach (var item in bendingMacros)
				{
					// Bending macros are all converted with the Fold type. Nulls are skipped, and
					// the rest are added in list order.
					var spMacro = ToPartMacro(item, PartMacroType.Fold);
					if (spMacro != null)
					{
						part.AddTooling(spMacro);
					}
				}
			}
		}

		/// <summary>
		/// Crée les macros de découpe coins
		/// </summary>
		/// <param name="part"></param>
		/// <param name="cornerCuttingMacros"></param>
		private static void CreateSPMacrosCornerCutting(Part part, List<CamMacro> cornerCuttingMacros)
		{
			if (part == null)
			{
				throw new ArgumentNullException(nameof(part));
			}

			if (cornerCuttingMacros == null)
			{
				throw new ArgumentNullException(nameof(cornerCuttingMacros));
			}

			if (part.GetProfile() != null)
			{
				foreach (var item in cornerCuttingMacros)
				{
					// Corner cutting macros are all converted with the Notch type, in the same way
					// as the bending ones.
					var spMacro = ToPartMacro(item, PartMacroType.Notch);
					if (spMacro != null)
					{
						part.AddTooling(spMacro);
					}
				}
			}
		}

		/// <summary>
		/// Crée les macros de classe 0
		/// </summary>
		/// <param name="part"></param>
		/// <param name="camGrugeages"></param>
		private static void CreateSPMacrosGrugeage(Part part, List<CamGrugeage> camGrugeages)
		{
			if (part == null)
			{
				throw new ArgumentNullException(nameof(part));
			}

			if (camGrugeages == null)
			{
				throw new ArgumentNullException(nameof(camGrugeages));
			}

			if (part.GetProfile() != null)
			{
				foreach (var item in camGrugeages)
				{
					// Grugeages go through the ToPartMacro overload that takes a CamGrugeage. Null
					// results are not added.
					var spMacro = ToPartMacro(item);
					if (spMacro != null)
					{
						part.AddTooling(spMacro);
					}
				}
			}
		}

		/// <summary>
		/// Permet de convertir une macro CAM en macro pièce
		/// </summary>
		/// <param name="cammacro"></param>
		/// <param name="partMacroType"></param>
		/// <returns></returns>
		private static PartMacro ToPartMacro(CamMacro cammacro, PartMacroType partMacroType)
		{
			if (cammacro == null)
			{
				throw new ArgumentNullException(nameof(cammacro));
			}

			// The macro keeps the CAM name and the type given by the caller. Process and status
			// are then filled in from the CAM values.
			PartMacro partMacro = new PartMacro(cammacro.nom, partMacroType);

			// HD quality picks the HD process for oxycutting and plasma. A macro type not listed
			// here leaves the process the constructor set.
			switch (cammacro.type)
			{
				case MacroType.Unknown:
					partMacro.Process = PartMacroProcess.Unknown;
					break;
				case MacroType.Oxycutting:
					if (cammacro.ProcessQuality == MacroProcessQuality.HD)
					{
						partMacro.Process = PartMacroProcess.OxycuttingHD;
					}
					else
					{
						partMacro.Process = PartMacroProcess.Oxycutting;
					}

					break;
				case MacroType.Plasma:
					if (cammacro.ProcessQuality == MacroProcessQuality.HD)
					{
						partMacro.Process = PartMacroProcess.PlasmaHD;
					}
					else
					{
						partMacro.Process = PartMacroProcess.Plasma;
					}

					break;
				case MacroType.Milling:
					partMacro.Process = PartMacroProcess.Milling;
					break;
			}

			// Only non-zero CAM values become parameters, each rounded to two decimals, so a zero
			// value and a missing one look the same on the part macro. The letters a to r map to
			// P1 to P18, then s to w map to P21 to P25.
			if (cammacro.a != 0.0) { partMacro.Parameters.Add("P1", Math.Round(cammacro.a, 2)); }

			if (cammacro.b != 0.0) { partMacro.Parameters.Add("P2", Math.Round(cammacro.b, 2)); }

			if (cammacro.c != 0.0) { partMacro.Parameters.Add("P3", Math.Round(cammacro.c, 2)); }

			if (cammacro.d != 0.0) { partMacro.Parameters.Add("P4", Math.Round(cammacro.d, 2)); }

			if (cammacro.e != 0.0) { partMacro.Parameters.Add("P5", Math.Round(cammacro.e, 2)); }

			if (cammacro.f != 0.0) { partMacro.Parameters.Add("P6", Math.Round(cammacro.f, 2)); }

			if (cammacro.g != 0.0) { partMacro.Parameters.Add("P7", Math.Round(cammacro.g, 2)); }

			if (cammacro.h != 0.0) { partMacro.Parameters.Add("P8", Math.Round(cammacro.h, 2)); }

			if (cammacro.i != 0.0) { partMacro.Parameters.Add("P9", Math.Round(cammacro.i, 2)); }

			if (cammacro.j != 0.0) { partMacro.Parameters.Add("P10", Math.Round(cammacro.j, 2)); }

			if (cammacro.k != 0.0) { partMacro.Parameters.Add("P11", Math.Round(cammacro.k, 2)); }

			if (cammacro.l != 0.0) { partMacro.Parameters.Add("P12", Math.Round(cammacro.l, 2)); }

			if (cammacro.m != 0.0) { partMacro.Parameters.Add("P13", Math.Round(cammacro.m, 2)); }

			if (cammacro.n != 0.0) { partMacro.Parameters.Add("P14", Math.Round(cammacro.n, 2)); }

			if (cammacro.o != 0.0) { partMacro.Parameters.Add("P15", Math.Round(cammacro.o, 2)); }

			if (cammacro.p != 0.0) { partMacro.Parameters.Add("P16", Math.Round(cammacro.p, 2)); }

			if (cammacro.q != 0.0) { partMacro.Parameters.Add("P17", Math.Round(cammacro.q, 2)); }

			if (cammacro.r != 0.0) { partMacro.Parameters.Add("P18", Math.Round(cammacro.r, 2)); }

			if (cammacro.s != 0.0) { partMacro.Parameters.Add("P21", Math.Round(cammacro.s, 2)); }

			if (cammacro.t != 0.0) { partMacro.Parameters.Add("P22", Math.Round(cammacro.t, 2)); }

			if (cammacro.u != 0.0) { partMacro.Parameters.Add("P23", Math.Round(cammacro.u, 2)); }

			if (cammacro.v != 0.0) { partMacro.Parameters.Add("P24", Math.Round(cammacro.v, 2)); }

			if (cammacro.w != 0.0) { partMacro.Parameters.Add("P25", Math.Round(cammacro.w, 2)); }

			if (cammacro.z != 0.0) { partMacro.Parameters.Add("Z", Math.Round(cammacro.z, 2)); }

			if (cammacro.alpha != 0.0) { partMacro.Parameters.Add("alpha", Math.Round(cammacro.alpha, 2)); }

			if (cammacro.beta != 0.0) { partMacro.Parameters.Add("beta", Math.Round(cammacro.beta, 2)); }

			if (cammacro.dia != 0.0) { partMacro.Parameters.Add("dia", Math.Round(cammacro.dia, 2)); }

			// Only Normal and DoNotMachine are mapped. Any other status leaves the PartMacro's
			// default status.
			switch (cammacro.status)
			{
				case MacroStatus.Normal:
					partMacro.Status = ToolingStatus.Normal;
					break;
				case MacroStatus.DoNotMachine:
					partMacro.Status = ToolingStatus.DoNotMachine;
					break;
			}

			return partMacro;
		}
		#endregion
	}
}
