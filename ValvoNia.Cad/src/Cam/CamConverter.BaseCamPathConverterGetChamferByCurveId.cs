/*
 * Exposes part toolings (holes, contours, scribings, tool paths, millings and lead cuts) to the
 * CAM path and contour converter base classes. Each converter wraps an Item of its tooling type
 * and maps its plane, path geometry, process and other enums onto the CAM-side enums; unmapped
 * values either fall back to an Undefined, Null or Default member or throw
 * InvalidOperationException. The two private static helpers in the generic path converter base
 * work as a pair: one finds the chamfer that covers a curve id, the other folds that chamfer's
 * type, side and dimensions into a CamPath's chamfer flags and V0–V3 slots.
 * PartContourCamContourConverter is the only converter here whose GetChamfers returns a list; the
 * other overrides return null.
 */
using ValvoNia.Cad.Cam;
using System;

using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Robot;

using System.Collections.Generic;
using Niveau = ValvoNia.Cad.Cam.Niveau;

namespace ValvoNia.Cad.Cam
{
	/// <summary>
	/// A converter that should be implement to create localisable element
	/// </summary>
	public static partial class CamConverter
	{
		public abstract partial class BaseCamPathConverter<T>: ICamPathConverter
			where T : PartTooling
		{
			/// <summary>
			/// La fonction retourne le premier usinage du profil contenant l'identifiant donné
			/// </summary>
			/// <param name="chamfers">Liste des usinages à explorer</param>
			/// <param name="curveId">Identifiant de la courbe à rechercher</param>
			private static PartChamfer GetChamferByCurveId(System.Collections.Generic.List<PartChamfer> chamfers, Int32 curveId)
			{
				// A negative id is rejected before the search. A null list is tolerated and simply
				// yields null.
				if (curveId < 0) throw new ArgumentOutOfRangeException(((Char)55814).ToString());
				if (chamfers != null)
				{
					// Returns the first chamfer in list order whose CurvesId contains the id, so
					// later chamfers sharing that curve are ignored. For example, with A covering
					// {1,2} and B covering {2,3}, id 2 gives A.
					foreach (var i in chamfers)
					{
						if (i.CurvesId.Contains(curveId))
							return i;
					}
				}
				// Reached when the list is null or empty, or when no chamfer claims the curve.
				return null;
			}

			/// <summary>
			/// Charge un usinage dans une gamme de coupe
			/// </summary>
			/// <param name="path">Gamme de coupe</param>
			/// <param name="chamfer">Usinage</param>
			private static void LoadChamfer(CamPath path, PartChamfer chamfer)
			{
				// The path is required, but a null chamfer is allowed and leaves the path
				// completely untouched, including Edge.
				if (path == null) throw new ArgumentNullException(((Char)55864).ToString());
				if (chamfer != null)
				{
					// Flags are ORed onto the existing path.Chamfer, so loading several chamfers
					// accumulates flags, while each V slot is overwritten and keeps the last value
					// loaded. For example, a top V chamfer followed by a bottom V chamfer gives
					// Type1|Type2, with V0 holding the top angle and V1 the bottom angle.
					var chamferType = chamfer.Type;
					// For a V chamfer the side selects either Type1 with the angle in V0 (top) or
					// Type2 with the angle in V1 (bottom). Any other side sets no flag and no
					// value.
					if (chamferType == PartChamferType.V)
					{
						if (chamfer.Side == PartChamferSide.Top)
						{
							path.Chamfer = path.Chamfer | PathChamfer.Type1;
							path.V0 = chamfer.Angle;
						}
						else if (chamfer.Side == PartChamferSide.Bottom)
						{
							path.Chamfer = path.Chamfer | PathChamfer.Type2;
							path.V1 = chamfer.Angle;
						}
					}
					else if (chamferType == PartChamferType.Y)
					{
						// A Y chamfer follows the same top/bottom split for the angle as a V
						// chamfer, and both sides also store the heel height in V2.
						if (chamfer.Side == PartChamferSide.Top)
						{
							path.Chamfer = path.Chamfer | PathChamfer.Type3;
							path.V0 = chamfer.Angle;
							path.V2 = chamfer.HeelHeight;
						}
						else if (chamfer.Side == PartChamferSide.Bottom)
						{
							path.Chamfer = path.Chamfer | PathChamfer.Type4;
							path.V2 = chamfer.HeelHeight;
							path.V1 = chamfer.Angle;
						}
					}
					else if (chamferType == PartChamferType.X)
					{
						// An X chamfer has no side split: the two angles go to V0 and V1, the heel
						// position goes to V3, and V2 is left as it was.
						path.Chamfer = path.Chamfer | PathChamfer.Type5;
						path.V0 = chamfer.Angle;
						path.V1 = chamfer.Angle2;
						path.V3 = chamfer.HeelPosition;
					}
					else if (chamferType == PartChamferType.K)
					{
						// A K chamfer writes everything an X chamfer does plus the heel height in
						// V2, so all four slots are set.
						path.Chamfer = path.Chamfer | PathChamfer.Type6;
						path.V2 = chamfer.HeelHeight;
						path.V0 = chamfer.Angle;
						path.V1 = chamfer.Angle2;
						path.V3 = chamfer.HeelPosition;
					}
					// Edge is copied for every non-null chamfer, even when its type or side
					// matched no branch above.
					path.Edge = chamfer.Edge;
				}
			}
		}//BaseCamPathConverter

		public class PartHoleCamContourConverter: BaseCamContourConverter<PartHole>
		{    
			public override Path3D Path
			{
				get
				{
					// Only the first geometry built at this tolerance supplies the outline; any
					// further geometries are ignored, and null is returned when none exist.
					var geometryObjects = Item.Get3DGeometries(0.000001);
					if (geometryObjects!=null && geometryObjects.Count>0)
						return geometryObjects[0].Geometry.Face.Outline;
					return null;
				}
			}
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}
			public override ContourProcess Process
			{
				get { return ContourProcess.Undefined; }
			}
			public override Niveau Level
			{
				get
				{
					// The level comes from RefPoints.Plane, whereas the Plane property returns
					// Item.Plane. A plane outside these four throws.
					switch (Item.RefPoints.Plane)
					{
                        case PartPlane.FrontWeb: return Niveau.AME;
                        case PartPlane.BackWeb: return Niveau.AME_ARRIERE;
						case PartPlane.TopFlange: return Niveau.AILE_SUP;
						case PartPlane.BottomFlange: return Niveau.AILE_INF;                       
					}
					throw new InvalidOperationException(((Char)55897).ToString());
				}
			}

			public PartHoleCamContourConverter(PartHole item) : base(item) { }

			public override List<PartChamfer> GetChamfers()
			{
				// Holes carry no chamfers here; null rather than an empty list is returned, so
				// callers must handle null.
				return null;

			}
		}

		public class PartContourCamContourConverter: BaseCamContourConverter<PartContour>
		{    
			public override Path3D Path
			{
				get { return Item.Contour; }
			}
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}
			public override ContourProcess Process
			{
				get 
				{
					// This is a one-to-one mapping. Undefined and any unlisted value both give
					// ContourProcess.Undefined, so this getter never throws.
					switch (Item.Process)
					{
						case PartContourProcess.Oxycutting: return ContourProcess.Oxycutting;
						case PartContourProcess.Plasma: return ContourProcess.Plasma;
						case PartContourProcess.PlasmaHD: return ContourProcess.PlasmaHD;
						case PartContourProcess.Milling: return ContourProcess.Milling;
						case PartContourProcess.Notch: return ContourProcess.Notch;
						case PartContourProcess.Shear: return ContourProcess.Shear;
						case PartContourProcess.Undefined: return ContourProcess.Undefined;
						default: return ContourProcess.Undefined;
					}
				}
			}
			public override Niveau Level
			{
				get
				{
					// Only the four planes map to a level; any other plane throws.
					switch (Item.Plane)
					{
                        case PartPlane.FrontWeb: return Niveau.AME;
                        case PartPlane.BackWeb: return Niveau.AME_ARRIERE;
						case PartPlane.TopFlange: return Niveau.AILE_SUP;
						case PartPlane.BottomFlange: return Niveau.AILE_INF;
						default: throw new InvalidOperationException(((Char)55912).ToString());
					}
				}
			}
			public override string ToolDescription
			{
				get { return Item.ToolCode; }
			}

			public PartContourCamContourConverter(PartContour item)
				: base(item)
			{
			}

			public override List<PartChamfer> GetChamfers()
			{
				// The result is built from the owning part's chamfers whose ContourId equals this
				// contour's Id, and clones are added rather than the part's own instances. An
				// empty list, not null, is returned when the toolings or their chamfers are
				// missing or when nothing matches.
				var part = GetPart();
				var chamfers = new List<PartChamfer>();
				// Only the toolings and their chamfer list are null-checked; the part returned by
				// GetPart is used directly.
				if (part.GetToolings() != null)
				{
					if (part.GetToolings().Chamfers != null)
					{
						foreach (var i in part.GetToolings().Chamfers)
							if (i.ContourId == Item.Id)
								chamfers.Add((PartChamfer)i.Clone());
					}
				}
				return chamfers;
			}
		}

		public class ScribingBaseCamPathConverter: BaseCamPathConverter<PartScribing>
		{        
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}

			public override Path3D Path
			{
				get { return Item.Path; }
			}

			public override ScribingProcess ScribingProcess
			{
				get
				{
                    // Maps the five listed processes; any other value throws.
                    switch(Item.Process)
                    {
                        case PartScribingProcess.Milling:
                            return ScribingProcess.Milling;
                        case PartScribingProcess.Plasma:
                            return ScribingProcess.Plasma;
						case PartScribingProcess.Inkjet:
							return ScribingProcess.Inkjet;
						case PartScribingProcess.DotMarking:
							return ScribingProcess.DotMarking;
						case PartScribingProcess.Undefined:
                            return ScribingProcess.Undefined;
                    }
                    throw new InvalidOperationException();
				}
			}

			public override PathProbe Probe
			{
				get
				{
                    // Unlike Process and Type, an unlisted reference falls back to PathProbe.Null
                    // instead of throwing.
                    switch(Item.Reference)
                    {
                        case PartScribingReference.Undefined:
                            return PathProbe.Null;
                        case PartScribingReference.Top:
                            return PathProbe.Haut;
                        case PartScribingReference.Middle:
                            return PathProbe.Milieu;
                        case PartScribingReference.Bottom:
                            return PathProbe.Bas;
                    }
                    return PathProbe.Null;
				}
			}

			public override ScribingType Type
			{
				get
				{
                    // Each listed scribing type maps to the ScribingType member of the same name;
                    // any other value throws.
                    switch(Item.Type)
                    {
                        case PartScribingType.Undefined:
                            return ScribingType.Undefined;
                        case PartScribingType.Manual:
                            return ScribingType.Manual;
						case PartScribingType.Assembly:
							return ScribingType.Assembly;
                        case PartScribingType.Cut:
                            return ScribingType.Cut;
                        case PartScribingType.Marking:
                            return ScribingType.Marking;
                        case PartScribingType.Welding:
                            return ScribingType.Welding;
                        case PartScribingType.Bending:
                            return ScribingType.Bending;
                        case PartScribingType.Drilling:
                            return ScribingType.Drilling;
                        case PartScribingType.Chamfer:
                            return ScribingType.Chamfer;
                        case PartScribingType.ErectionMark:
                            return ScribingType.ErectionMark;
						case PartScribingType.PartEdge:
							return ScribingType.PartEdge;
                    }
                    throw new InvalidOperationException();

				}
			}

			public override ScribingProcessQuality ProcessQuality
			{
				get
				{
                    // Only High and Low are carried over; every other value becomes Default.
                    switch (Item.ProcessQuality)
                    {
                        case PartScribingProcessQuality.High:
                            return ScribingProcessQuality.High;
                        case PartScribingProcessQuality.Low:
                            return ScribingProcessQuality.Low;
                        case PartScribingProcessQuality.Default:
                        default:
                            return ScribingProcessQuality.Default;
                    }
				}
			}

			public override bool ReverseArcs
			{
				get
				{
                    // Returns true only when the path has more than one curve, is closed, is not
                    // flagged open, is not made of arcs only, and passes IsTrigo against the plane
                    // of Item.Plane. The null-conditional chain turns a null item, path or curve
                    // list into false.
                    if (Item?.Path?.Curves?.Count>1)
                        if (Item.Path.IsClosed())
                            if (Item.Path.IsOpened==false)
                                if (Item.Path.ContainArcsOnly()==false)
                                    if (Item.Path.IsTrigo(Item.Plane.GetPlane()))
                                        return true;
					return false;
				}
			}
			public override string ToolDescription
			{
				get
				{
					return Item.ToolDescription;
				}
			}

			public ScribingBaseCamPathConverter(PartScribing item) : base(item)
			{
			}

			/// <summary>
			/// Scribings supply no chamfers; callers get null.
			/// </summary>
			public override List<PartChamfer> GetChamfers()
			{
				return null;
			}

		}

		public class ToolPathContourCamContourConverter : BaseCamContourConverter<PartToolPath>
		{
			public override Path3D Path
			{
				get { return Item.Path; }
			}
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}
			public override ContourProcess Process
			{
				get
				{
					// Tool paths always report an undefined process, whatever the item holds.
					return ContourProcess.Undefined;
				}
			}
			public override Niveau Level
			{
				get
				{
					// Only the four planes map to a level; any other plane throws.
					switch (Item.Plane)
					{
                        case PartPlane.FrontWeb: return Niveau.AME;
                        case PartPlane.BackWeb: return Niveau.AME_ARRIERE;
						case PartPlane.TopFlange: return Niveau.AILE_SUP;
						case PartPlane.BottomFlange: return Niveau.AILE_INF;
						default: throw new InvalidOperationException(((Char)4020).ToString());
					}
				}
			}
			public ToolPathContourCamContourConverter(PartToolPath item) : base(item)
			{
			}

			public override List<PartChamfer> GetChamfers()
			{
				return null;
			}
		}

		public class PartMillingCamPathConverter : BaseCamPathConverter<PartMilling>
		{
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}

			public override Path3D Path
			{
				get { return Item.Path; }
			}

			public override PathProcess Process
			{
				get { return PathProcess.Undefined; }
			}

			public override PathProbe Probe
			{
				get	{ return PathProbe.Null; }
			}

			public override PathChamfer ChamferType
			{
				get
				{
					// Milling paths always report Type9, whatever the item holds.
					return PathChamfer.Type9;
				}
			}

			public override double ChamferV0
			{
				get
				{
                    // The rounded depth is passed through Math.Abs, so a depth stored as negative
                    // still gives a positive V0.
                    return Math.Abs(ValvoNia.Base.Tools.Math.Round(Item.Depth, 2, false));
				}
			}

			public override string ToolDescription
			{
				get
				{
					return Item.ToolDescription;
				}
			}
				
			public PartMillingCamPathConverter(PartMilling item) : base(item)
			{
			}

			public override List<PartChamfer> GetChamfers()
			{
				return null;
			}

		}

		public class PartMillingCamContourConverter: BaseCamContourConverter<PartMilling>
		{    
			public override Path3D Path
			{
				get { return Item.Path; }
			}
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}
			public override ContourProcess Process
			{
				get { return ContourProcess.Undefined; }
			}

			public override ContourChamfer DefaultChamferType
			{
				get
				{
					// Pocketing gives Type9, and Unknown or any other milling type gives Type8.
					if (Item.Type == PartMillingType.Unknown)
						return ContourChamfer.Type8;
					else if (Item.Type == PartMillingType.Pocketing)
						return ContourChamfer.Type9;
					else
						return ContourChamfer.Type8;
				}
			}

			public override double DefaultChamferV0
			{
				// Unlike the milling path converter, the raw depth is passed through here, with no
				// rounding and no Math.Abs.
				get { return Item.Depth; }
			}

			public override double DefaultChamferV1
			{
				get
				{
					// V1 follows DefaultChamferType: Type8 uses the item's Offset and Type9 uses
					// 0. Any other chamfer type throws.
					if (DefaultChamferType == ContourChamfer.Type8)
						return Item.Offset;
					else if (DefaultChamferType == ContourChamfer.Type9)
						return 0;
					throw new InvalidOperationException();
				}
			}
			public override string ToolDescription
			{
				get
				{
					return Item.ToolDescription;
				}
			}
			public PartMillingCamContourConverter(PartMilling item) : base(item)
			{
			}

			/// <summary>
			/// Milling contours supply no chamfers; callers get null.
			/// </summary>
			public override List<PartChamfer> GetChamfers()
			{
				return null;
			}
		}

		public partial class PartLeadcutCamPathConverter : BaseCamPathConverter<PartLeadcut>
		{
			public override PartPlane Plane
			{
				get { return Item.Plane; }
			}

			public override Path3D Path
			{
				get { return Item.Path; }
			}

			public override PathProcess Process
			{
				get
				{
					// Only Oxycutting, Plasma and Undefined are mapped; any other process throws.
					switch (Item.Process)
					{
						case PartLeadcutProcess.Oxycutting: return PathProcess.Oxycutting;
						case PartLeadcutProcess.Plasma: return PathProcess.Plasma;
						case PartLeadcutProcess.Undefined: return PathProcess.Undefined;
					}
					throw new InvalidOperationException();
				}
			}

			public override PathProbe Probe
			{
				get { return PathProbe.Null; }
			}

			public override PathChamfer ChamferType
			{
				get
				{
					// Starts from None and ORs in exactly one compensation flag. An unknown
					// compensation throws instead of returning None.
					var t = PathChamfer.None;
					switch (Item.Compensation)
					{
						case PartLeadcutCompensationType.None: t |= PathChamfer.CompensationNone; break;
						case PartLeadcutCompensationType.Right: t |= PathChamfer.CompensationRight; break;
						case PartLeadcutCompensationType.Left: t |= PathChamfer.CompensationLeft; break;
						default: throw new InvalidOperationException();
					}
					return t;
				}
			}

			/// <summary>
			/// Lead cuts supply no chamfer dimensions, so V0 through V3 are all zero.
			/// </summary>
			public override double ChamferV0
			{
				get { return 0; }
			}

			public override double ChamferV1
			{
				get { return 0; }
			}

			public override double ChamferV2
			{
				get { return 0; }
			}

			public override double ChamferV3
			{
				get { return 0; }
			}

			/// <summary>
			/// Group and Sequence are passed through unchanged from the item.
			/// </summary>
			public override Int32 Group
			{
				get { return Item.Group; }
			}

			public override Int32 Sequence
			{
				get { return Item.Sequence; }
			}

			public override bool ReverseArcs
			{
				get
				{
                    // Runs the same geometric test as the scribing converter, but when the test
                    // fails it falls back to Item.ReverseArcs instead of false. The test can
                    // therefore force true but can never force false.
                    if (Item?.Path?.Curves?.Count > 1)
                        if (Item.Path.IsClosed())
                            if (Item.Path.IsOpened == false)
                                if (Item.Path.ContainArcsOnly() == false)
                                    if (Item.Path.IsTrigo(Item.Plane.GetPlane()))
                                        return true;
					return Item.ReverseArcs;
				}
			}

			public override LeadcutType LeadcutType
			{
				get
				{
					// Drawing origin maps to Manual. Imported and any unlisted origin give
					// Undefined.
					switch (Item.Origin)
					{
						case ToolingOrigin.Analyzed: return LeadcutType.Analyzed;
						case ToolingOrigin.Drawing: return LeadcutType.Manual;
						case ToolingOrigin.Imported: return LeadcutType.Undefined;
					}
					return LeadcutType.Undefined;
				}
			}

			/// <summary>
			/// The lead-in and lead-out settings are passed through unchanged from the item.
			/// </summary>
			public override bool AutomaticLeadIn
			{
				get { return Item.AutomaticLeadIn; }
			}

			public override LeadInType LeadInType
			{
				get { return Item.LeadInType; }
			}

			public override double LeadInDimension
			{
				get { return Item.LeadInDimension; }
			}

			public override LeadOutType LeadOutType
			{
				get { return Item.LeadOutType; }
			}
		}
	}
}
