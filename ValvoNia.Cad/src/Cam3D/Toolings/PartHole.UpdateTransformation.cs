/*
 * Moves a hole's reference points when its part is rotated, mirrored, offset or re-origined, and
 * checks the hole for errors. Each ApplyTransformation overload transforms the shared refPoints
 * and then records the applied transformation on the item. The rotation path first adjusts the
 * stored angle through UpdateTransformation, so the angle and the points describe the same
 * rotation. The symmetry form of UpdateTransformation shifts refPoints by the hole's rotated
 * length and width, depending on the face and the section type. Check collects plane, geometry,
 * diameter and option errors into one list, and ConvertToScribing forwards to an overload with a
 * fixed argument.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.Toolings
{
	/// <summary>
	/// Questa classe definisce un foro su una part
	/// </summary>
	public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
	{
		/// <summary>
		/// Aggiorna la trasformazione
		/// </summary>
		public override void UpdateTransformation(RotationType rotation)
		{
			// Only the two Z rotations change the angle, each by exactly 90 degrees, and the value
			// is not wrapped, so 300 becomes 390; any other rotation type leaves the angle as it
			// is.
			if (rotation == RotationType.RotationZ90Positive)
				this.angle += 90;
			else if (rotation == RotationType.RotationZ90Negative)
				this.angle -= 90;
		}

		/// <summary>
		/// Aggiorna la trasformazione di simmetria
		/// </summary>
		public override void UpdateTransformation(SymmetryType symmetry)
		{
			// The None symmetry, and any hole whose angle is within 0.01 degrees of zero, get no
			// correction. Otherwise the hole's own axes are rebuilt from the angle, and refPoints
			// are shifted by twice the half-length and half-width components, that is by the full
			// length or width projected on the face.
			if (symmetry != SymmetryType.None && Math.Abs(this.angle) > 0.01)
			{
				switch (symmetry)
				{
					case SymmetryType.SymmetryX:
						// SX
						Vector3D vectorXInverted = Vector3D.AxisX;
						if (this.angle != 0.0)
						{
							// Rotates the X axis about Z by the hole angle to give the hole's
							// length direction; at 90 degrees this is about (0,1,0).
							vectorXInverted.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
							vectorXInverted.Normalize();
						}
						// Z crossed with the length direction gives the in-plane width direction,
						// perpendicular to it; at 90 degrees this is (-1,0,0).
						Vector3D auxAxisYInverted = Vector3D.Cross(Vector3D.AxisZ, vectorXInverted);
						Vector3D halfMaxXInverted = vectorXInverted * (this.Length / 2);
						Vector3D halfMaxYInverted = auxAxisYInverted * (this.Width / 2);
						SectionType sectionTypeInverted = SectionType.Unknown;
						if (this.GetPart() != null)
						{
							if (this.GetPart().GetProfile() != null)
							{
								sectionTypeInverted = this.GetPart().GetProfile().Type;
							}
						}
						// Under mirror X, holes on U and L sections are not shifted at all. On
						// other sections only the two web and two flange planes are shifted, and
						// section planes are left unchanged.
						if (!(sectionTypeInverted == SectionType.U || sectionTypeInverted == SectionType.L))
						{
							switch (this.refPoints.Plane)
							{
								case PartPlane.FrontWeb:
									// Example: with angle 90, Length 40 and Width 20,
									// halfMaxYInverted.X is -10 and halfMaxXInverted.Y is 20, so
									// the points move by (-20, -40, 0).
									this.refPoints.TransformBy(new Translation3D(new Vector3D(2 * halfMaxYInverted.X, -2 * halfMaxXInverted.Y, 0.0)));
									break;
								case PartPlane.BackWeb:
									this.refPoints.TransformBy(new Translation3D(new Vector3D(2 * halfMaxYInverted.X, 2 * halfMaxXInverted.Y, 0.0)));
									break;
								case PartPlane.TopFlange:
									this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxYInverted.X, 0.0, 2 * halfMaxXInverted.Y)));
									break;
								case PartPlane.BottomFlange:
									this.refPoints.TransformBy(new Translation3D(new Vector3D(2 * halfMaxYInverted.X, 0.0, -2 * halfMaxXInverted.Y)));
									break;
							}
						}
						break;
					case SymmetryType.SymmetryY:
						// SY
						Vector3D vectorX = Vector3D.AxisX;
						if (this.angle != 0.0)
						{
							vectorX.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
							vectorX.Normalize();
						}
						Vector3D auxAxisY = Vector3D.Cross(Vector3D.AxisZ, vectorX);
						Vector3D halfMaxX = vectorX * (this.Length / 2);
						Vector3D halfMaxY = auxAxisY * (this.Width / 2);
						// Mirror Y corrects only web holes, for every section type; flange holes
						// are not moved.
						PartPlane planeDefined = this.refPoints.Plane;
						switch (planeDefined)
						{
							case PartPlane.FrontWeb:
								this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxY.X, 2 * halfMaxX.Y, 0.0)));
								break;
							case PartPlane.BackWeb:
								this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxY.X, -2 * halfMaxX.Y, 0.0)));
								break;
						}
						break;
					case SymmetryType.SymmetryXY:
						// SX + SY
						Vector3D vectorXY = Vector3D.AxisX;
						if (this.angle != 0.0)
						{
							vectorXY.TransformBy(new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(this.angle)).Matrix);
							vectorXY.Normalize();
						}
						Vector3D auxAxisYX = Vector3D.Cross(Vector3D.AxisZ, vectorXY);
						Vector3D halfMaxXXY = vectorXY * (this.Length / 2);
						Vector3D halfMaxYXY = auxAxisYX * (this.Width / 2);
						SectionType sectionTypeXY = SectionType.Unknown;
						if (this.GetPart() != null)
						{
							if (this.GetPart().GetProfile() != null)
							{
								sectionTypeXY = this.GetPart().GetProfile().Type;
							}
						}
						PartPlane planeDefinedXY = this.refPoints.Plane;
						switch (planeDefinedXY)
						{
							// For the combined symmetry, flange holes move along X and Z. The sign
							// of the shift follows the sign of the angle, and only the X
							// components of both half vectors are used.
							case PartPlane.TopFlange:
								if (this.angle > 0)
								{
									this.refPoints.TransformBy(new Translation3D(new Vector3D(2 * halfMaxXXY.X, 0.0, 2 * halfMaxYXY.X)));
								}
								else
								{
									this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxXXY.X, 0.0, -2 * halfMaxYXY.X)));
								}
								break;
							case PartPlane.BottomFlange:
								if (this.angle > 0)
								{
									this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxXXY.X, 0.0, -2 * halfMaxYXY.X)));
								}
								else
								{
									this.refPoints.TransformBy(new Translation3D(new Vector3D(2 * halfMaxXXY.X, 0.0, 2 * halfMaxYXY.X)));
								}
								break;
							case PartPlane.FrontWeb:
								// Web holes are shifted only on L sections, using the same offsets
								// that mirror Y applies to the webs.
								if (sectionTypeXY == SectionType.L)
								{
									this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxYXY.X, 2 * halfMaxXXY.Y, 0.0)));
								}
								break;
							case PartPlane.BackWeb:
								if (sectionTypeXY == SectionType.L)
								{
									this.refPoints.TransformBy(new Translation3D(new Vector3D(-2 * halfMaxYXY.X, -2 * halfMaxXXY.Y, 0.0)));
								}
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Applica la trasformazione 3D
		/// </summary>
		public override void ApplyTransformation(SymmetryType symmetry)
		{
			if (symmetry != SymmetryType.None)
			{
				// Options are mirrored first, each through its own ApplyTransformation, before the
				// hole's points and plane.
				if (this.Options != null ? this.Options.Count > 0 : false)
				{
					foreach (PartHoleOption option in this.Options)
					{
						option.ApplyTransformation(symmetry);
					}
				}
				Point3D referencePoint = this.refPoints.PointList[0, 0];
				this.refPoints.TransformBy(Cam3DHelper.GetPartSymmetryTransformation(this, symmetry));
				// Mirroring changes the face, so Plane is recomputed from its old value before the
				// symmetry is stored on the item.
				this.Plane = Cam3DHelper.GetPlaneAfterPartSymmetry(this.Plane, symmetry);
				this.SetSymmetry(new Cam3DItemSymmetry(symmetry));
			}
		}

		/// <summary>
		/// Applica la trasformazione 3D
		/// </summary>
		public override void ApplyTransformation(RotationType rotation)
		{
			if (rotation != RotationType.None)
			{
				Point3D referencePointTo2D = this.refPoints.PointList[0, 0];
				// The angle is updated before the points are rotated, so both describe the same
				// rotation. Each call adds another 90 degrees, so two calls add 180.
				this.UpdateTransformation(rotation);
				this.refPoints.TransformBy(Cam3DHelper.GetPartRotationTransformation(rotation));
				this.Plane = Cam3DHelper.GetPlaneAfterPartRotation(this.Plane, rotation);
				this.SetRotation(new Cam3DItemRotation(rotation));
			}
		}

		/// <summary>
		/// Applica la trasformazione 3D
		/// </summary>
		public override void ApplyTransformation(Vector3D offset)
		{
			// Without an owning part, or with a zero offset, nothing moves and no offset is
			// recorded.
			if (this.Part != null)
			{
				// Ricentratura
				if ((Point3D)offset != Point3D.Origin)
				{
					Point3D referencePoint = this.refPoints.PointList[0, 0];

					// Ricentratura refPoints
					this.refPoints.TransformBy(Cam3DHelper.GetPartOffsetTransformation(offset));

					// Aggiorno item offset
					this.SetOffset(new Cam3DItemOffset(offset));
				}
			}
		}

		/// <summary>
		/// Applica la trasformazione 3D
		/// </summary>
		public override void ApplyTransformation(OriginType origin)
		{
			if (this.Part != null)
			{
				Cam3DItemOrigin originDefined = this.GetOrigin();
				// When no origin has been stored, the current origin is taken as Default, or as
				// BottomMiddle for plate profiles, so the transformation always has a starting
				// origin.
				if (originDefined == null)
				{
					originDefined = new Cam3DItemOrigin(OriginType.Default);
					Profile profile = this.Part.GetProfile();
					if (profile != null ? profile.Type == SectionType.Plate : false)
					{
						originDefined = new Cam3DItemOrigin(OriginType.BottomMiddle);
					}
				}
				if (originDefined != null)
				{
					// Without a Path3D the points stay where they are, but the new origin is still
					// recorded below.
					if (this.Path3D != null)
					{
						OriginType originRequested = origin;
						Cam3DItemQuadrant itemQuadrant = this.Part.GetQuadrant();
						if (itemQuadrant != null)
						{
							// The requested origin is remapped through the part's quadrant when
							// the part has one.
							originRequested = Cam3DItemOrigin.GetOriginByQuadrant(origin, itemQuadrant.Quadrant);
						}
						Transformation3D transformationOrigin = Cam3DHelper.GetPartOriginTransformation(this, originDefined.Origin, originRequested);
						// Ricentratura punti di riferimento
						CoordinateSystem3D coordinateSystem = new CoordinateSystem3D();
						coordinateSystem.TransformBy(transformationOrigin);
						// The origin transformation is applied to a new coordinate system, and the
						// change from the XY plane system to that system is what moves refPoints.
						Transformation3D transformation = PlanarSurface.XY.CS.ToAnotherCS(coordinateSystem);
						this.refPoints.TransformBy(transformation);
					}
					// Aggiorno item origin
					this.SetOrigin(new Cam3DItemOrigin(origin));
				}
			}
		}

		/// <summary>
		/// Effettua i controlli e restituisce l'errore
		/// </summary>
		public override List<PartError> Check()
		{
			List<PartError> partErrors = new List<PartError>();
			PartError partError = null;
			Part part = this.GetPart();
			// Without an owning part, or with a status other than Normal, the list is returned
			// empty. Otherwise each failed check adds its own HoleError, so one hole can report
			// several errors.
			if (part != null)
			{
				if (this.status == ToolingStatus.Normal)
				{
					if (this.RefPoints.Plane == PartPlane.Unknown || this.RefPoints.Plane == PartPlane.FrontSection || this.RefPoints.Plane == PartPlane.BackSection)
					{
						// Foro in piano sezione
						partError = new PartError(PartErrorSourceType.Tooling, PartErrorType.HoleError);
						partError.ToolingId = this.Id;
						partError.DetailedError = PartDetailedErrorType.InvalidPlane;
						partErrors.Add(partError);
					}
					if (this.Geometry == PartHoleGeometry.Mortise || this.Geometry == PartHoleGeometry.RectangularBanana || this.Geometry == PartHoleGeometry.SlottedBanana || this.Geometry == PartHoleGeometry.Triangle || this.Geometry == PartHoleGeometry.Unknown)
					{
						// Geometria del foro "non gestita" --> V.4 erroreGeometria 
						partError = new PartError(PartErrorSourceType.Tooling, PartErrorType.HoleError);
						partError.ToolingId = this.Id;
						partError.DetailedError = PartDetailedErrorType.InvalidGeometry;
						partErrors.Add(partError);
					}
					// The comparison is exact, so only a diameter of exactly zero is reported for
					// circular holes.
					if (this.Geometry == PartHoleGeometry.Circle && this.Diameter == 0)
					{
						partError = new PartError(PartErrorSourceType.Tooling, PartErrorType.HoleError);
						partError.ToolingId = this.Id;
						partError.DetailedError = PartDetailedErrorType.NullDiameter;
						partErrors.Add(partError);
					}
					ProfileItem profileItem = part.GetProfileItem();
					Profile profile = part.GetProfile();
					bool enabled = true;
					if (this.Options != null ? this.Options.Count > 0 : false)
					{
						// Options are restricted only on plate items or B sections. On the front
						// web, any counterbore or countersink on the back side is refused, and on
						// the back web any option at all is refused.
						if ((profileItem != null && profileItem.ProfileType == ProfileType.Plate) || (profile != null && profile.Type == SectionType.B))
						{
							if (this.RefPoints.Plane == PartPlane.FrontWeb)
							{
								// Controllo se ci sono options con side back
								foreach (PartHoleOption option in this.Options)
								{
									if (option.Type == PartHoleOptionType.Counterbore || option.Type == PartHoleOptionType.Countersink)
									{
										if (option.Side == PartHoleOptionSide.Back)
										{
											enabled = false;
											break;
										}
									}
								}
							}
							else if (this.RefPoints.Plane == PartPlane.BackWeb)
							{
								enabled = false;
							}
						}
					}
					if (!enabled)
					{
						// Opzione contro/svaso --> V.4 foroNonConsentito
						partError = new PartError(PartErrorSourceType.Tooling, PartErrorType.HoleError);
						partError.ToolingId = this.Id;
						partError.DetailedError = PartDetailedErrorType.NotAllowed;
						partErrors.Add(partError);
					}
				}
			}
			return partErrors;
		}

		/// <summary>
		/// Converte il foro nel relativo Scribing
		/// </summary>
		public override List<PartScribing> ConvertToScribing()
		{
			// Delegates to the overload that takes an integer argument, passing the value 10.
			return this.ConvertToScribing(10);
		}
	}
}
