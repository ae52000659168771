/*
 * Fixes the HoleError type by acting on holes that carry errors. It builds a hole-level Cam3D from
 * database objects, converts each faulty 3D hole to a CAM hole and finds the matching hole in the
 * row's CAM. Depending on Param.CheckHoleDiaThickSubstitute, the matched hole becomes scribing
 * paths, is removed, or becomes a pointing. If any hole changed, the row's Cam3D is rebuilt from
 * the edited CAM.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
    public abstract class FixErrorHole : FixErrorBase<FixErrorHoleType>
	{
		public override PartErrorTypeValue ErrorType { get { return PartErrorTypeValue.HoleError; } }

		protected FixErrorHole(FixErrorHoleType fixType, string name) : base(fixType, name)
		{
		}

		public static FixErrorHole[] GetFixList()
		{
			return new List<FixErrorHole>()
			{
				new FixErrorHole_ConvertTo()
			}.ToArray();
		}

		private class FixErrorHole_ConvertTo : FixErrorHole
		{
			public FixErrorHole_ConvertTo() : base(FixErrorHoleType.ConvertTo, "Trous douteux remplacés par des défauts scribe")
			{
			}

			public override bool Fix(Part_Row partRow)
			{
				bool result = false;
				((Cam3DRowManager)partRow.GetManager()).Context.ToolingsSource = Cam3DUpdateToolingsSource.FromDbObjects;
				// The tooling source is set on the context before GetCam3D so the Cam3D is built
				// from database objects at hole tooling level.
				Cam3D cam3d = ((Cam3DRowManager)partRow.GetManager()).GetCam3D(Cam3DUpdateLevel.Tooling_Hole);
				CCam cCam = partRow.GetManager().Cam;
				// Only the first part of the project structure is examined.
				Part part = cam3d.ProjectStructure.Parts.GetFirst();

				if (part.GetToolings().HaveHoles())
				{
					foreach (PartHole p in part.GetToolings().Holes)
					{
						// Holes without errors are left as they are.
						if (p.GetErrors().Length == 0)
						{
							continue;
						}
						const double tolerance = 0.01;
						// Only the first CAM hole of the conversion is used; a null or empty list
						// skips this hole.
						List<CamHole> camHoles = CamConverter.ToCam(p, cCam.Shape.Reference);
						CamHole camHole = null;
						if (camHoles != null && camHoles.Count > 0)
						{
							camHole = camHoles[0];
						}
						if (camHole != null)
						{
							CamHole matchHoleResult = null;
							// The first CAM hole matching within 0.01 is taken; later matches are
							// ignored, and with no match the hole is left unchanged.
							for (int i = 0; i < cCam.Hole.Count; i++)
							{
								if (camHole.Match(cCam.Hole[i], tolerance))
								{
									matchHoleResult = cCam.Hole[i];
									break;
								}
							}
							if (matchHoleResult != null)
							{
								// With this parameter at 10001, the hole becomes scribing paths.
								// At 10000 it is removed. Any other value turns it into a
								// pointing (a marked, undrilled hole) in place.
								if (Param.CheckHoleDiaThickSubstitute == 10001)
								{
									// The current last scribing path is marked as ended before the
									// new paths are appended after it.
									if (cCam.Scribing.Count() > 0)
									{
										cCam.Scribing.Last().SetEnd(true);
									}
                                    Part newPart = (cam3d.Clone() as Cam3D).ProjectStructure.Parts.GetFirst();

                                    PartToolings partTool = newPart.GetToolings();
									partTool.Clear();
									PartHole hole = CamConverter.ConvertHoleBlock(newPart, matchHoleResult, true);
                                    List<PartScribing> s = p.ConvertToScribing();
									partTool.Add(hole);
									foreach (PartScribing attributScrib in s)
									{
										partTool.Add(attributScrib);
									}
                                    // The scribing converted from the 3D hole replaces the CAM
                                    // hole, and continue skips the pointing step below.
                                    cCam.Scribing.AddRange(CamConverter.ToCamPath(s));

									cCam.Hole.Remove(matchHoleResult);
									result = true;
									partRow.TryAddPartToolTransformation(ValvoNia.Base.Enums.Usinage.Transformation_Percage);
									continue;
								}

								if (Param.CheckHoleDiaThickSubstitute == 10000)
								{
									// The hole is deleted from the CAM, and the next hole is
									// handled.
									cCam.Hole.Remove(matchHoleResult);
									result = true;

									if (result)
										continue;    //comme l'element a ete supprimer on passe au trou suivant
								}

								// Any other parameter value keeps the hole in place, retyped as a
								// pointing and cleaned.
								matchHoleResult.Type = CamHoleType.P_POINTAGE;
								matchHoleResult.Clean();
								result = true;
							}
						}
					}
				}

				if (result)
				{
					// The CAM input is cleared and the Cam3D updated only when at least one hole
					// was changed.
					cCam.Input.Clear();
					OnInvokeMethod(() => partRow.UpdateCam3DWithCam(cCam));
				}

				return result;
			}
		}
	}
}
