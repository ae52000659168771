/*
 * Groups imported parts into sets of identical parts. MatchParts first hands a name-keyed
 * dictionary to MatchByProperties, then MatchByGeometries tests each group's members against that
 * group's first usable member. The tests cover shape, holes and position, trying a shift to the
 * origin, alignment on the largest face, and 90° or 180° turns. When an orientation fits, the
 * part's matrix, toolings and geometry are moved onto the reference; when it does not, the saved
 * matrix and toolings are put back before the next try. Parts that fail are split into
 * single-member groups keyed "reference->->name", which CheckPositions recognises before it runs
 * its own box test, and CreateProfileItems then makes one profile item per remaining group.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Tekla.Import;
using ValvoNia.Cad.Tekla.Import.Comparers;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Transformation = devDept.Geometry.Transformation;
using Rotation = devDept.Geometry.Rotation;
using Translation = devDept.Geometry.Translation;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using Plane = devDept.Geometry.Plane;
using Surface = devDept.Eyeshot.Entities.Surface;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;
using CylindricalSurface = devDept.Eyeshot.Entities.CylindricalSurface;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using CadPoint3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using CadVector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using CadPlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;

namespace ValvoNia.Cad.Tekla
{
	public class MatchPartsResult
	{
		/// <summary>
		/// Project whose Parts collection every step reads; its parts are transformed in place by
		/// the matching, and CheckPositions may remove some of them.
		/// </summary>
		private Cam3D.Cam3D cam3D;

		/// <summary>
		/// Groups of part names keyed by group id. It stays null until MatchParts runs on a project
		/// with parts, and it is rewritten in place by the geometry and position passes.
		/// </summary>
		private Dictionary<string, List<string>> matchingPartsByNames;

		private Dictionary<string, List<string>> matchingBoltsByNames;

		/// <summary>
		/// One profile item per remaining group, under the same key as in matchingPartsByNames;
		/// filled by CreateProfileItems.
		/// </summary>
		private Dictionary<string, PartProfileItem> partProfileItems;

		/// <summary>
		/// The same profile items as one collection, added in the order CreateProfileItems visits
		/// the groups.
		/// </summary>
		private PartProfileItems profileItems;

		private ErrorHandler errorHandler;

		/// <summary>
		/// Shared by all three comparers and by the bounding box equality used in CheckPositions
		/// and IsAtSamePosition.
		/// </summary>
		private readonly double tolerance = Param.MatchingTolerance;

		private readonly BrepComparer brepComparer;

		private readonly HolesComparer holesComparer;

		private readonly PropertiesComparer propertiesComparer;

		public Cam3D.Cam3D Cam3D
		{
			get
			{
				return cam3D;
			}
			set
			{
				cam3D = value;
			}
		}

		public Dictionary<string, List<string>> MatchingPartsByNames
		{
			get
			{
				return matchingPartsByNames;
			}
			set
			{
				matchingPartsByNames = value;
			}
		}

		public Dictionary<string, List<string>> MatchingBoltsByNames
		{
			get
			{
				return matchingBoltsByNames;
			}
			set
			{
				matchingBoltsByNames = value;
			}
		}

		public Dictionary<string, PartProfileItem> PartProfileItems
		{
			get
			{
				return partProfileItems;
			}
			set
			{
				partProfileItems = value;
			}
		}

		public PartProfileItems ProfileItems
		{
			get
			{
				return profileItems;
			}
			set
			{
				profileItems = value;
			}
		}

		public ErrorHandler ErrorHandler
		{
			get
			{
				return errorHandler;
			}
			set
			{
				errorHandler = value;
			}
		}

		/// <summary>
		/// The properties comparer is given the handler created here, so replacing ErrorHandler
		/// through its setter later does not change where that comparer reports.
		/// </summary>
		public MatchPartsResult()
		{
			cam3D = new Cam3D.Cam3D();
			errorHandler = new ErrorHandler();
			profileItems = new PartProfileItems();
			brepComparer = new BrepComparer(tolerance);
			holesComparer = new HolesComparer(tolerance);
			propertiesComparer = new PropertiesComparer(tolerance, errorHandler);
			partProfileItems = new Dictionary<string, PartProfileItem>();
		}

		public MatchPartsResult(Cam3D.Cam3D cam3D)
		{
			// The project is stored as given, without a copy, so matching changes the caller's
			// parts.
			this.cam3D = cam3D;
			errorHandler = new ErrorHandler();
			partProfileItems = new Dictionary<string, PartProfileItem>();
			brepComparer = new BrepComparer(tolerance);
			holesComparer = new HolesComparer(tolerance);
			propertiesComparer = new PropertiesComparer(tolerance, errorHandler);
			profileItems = new PartProfileItems();
		}

		/// <summary>
		/// The call order below matters: the geometry pass splits groups with "-&gt;-&gt;" keys
		/// that CheckPositions relies on, and profile items are built only once the groups are
		/// final.
		/// </summary>
		public void MatchParts(TeklaCam3DImportOptions options, Action<string, string> statusUpdater)
		{
			// The null-conditional makes a null project or a null Parts skip all matching, yet
			// SetError below still runs.
			if (cam3D?.ProjectStructure.Parts != null)
			{
				// A fresh dictionary on each call, so the groups from an earlier run are dropped.
				matchingPartsByNames = new Dictionary<string, List<string>>();
				Parts parts = cam3D.ProjectStructure.Parts;
				// The stopwatch spans MatchByProperties and the grouping below, and its elapsed
				// time is written to the console in minutes.
				System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
				stopwatch.Start();
				propertiesComparer.MatchByProperties(parts, options, matchingPartsByNames);
                // Parts with a product id are skipped by both the geometry and the position pass
                // (ProductId != -1), and are grouped here by number and product id instead.
                var dictPartsByProperties = parts.Where((Part p) => p.ProductId != -1).GroupBy((Part part) => new
                {
                    part.Number,
                    part.ProductId
                }).ToDictionary(group => group.Key, (group) => group.ToList());
				stopwatch.Stop();
				Console.WriteLine("Temps d'exécution de MatchByProperties | " + stopwatch.Elapsed.TotalMinutes + " minutes");
				MatchByGeometries(matchingPartsByNames, options);
				CheckPositions(matchingPartsByNames, options);
				// CreateProfileItems runs before the product-id groups are merged in below, so a
				// key added only by that merge gets no profile item.
				CreateProfileItems();
				foreach (var item in dictPartsByProperties)
				{
					// Only the number becomes the key, so groups (12, 3) and (12, 5) both append
					// to key "12", together with any group already stored under "12".
					string key = item.Key.Number.ToString();
					if (!matchingPartsByNames.ContainsKey(key))
					{
						matchingPartsByNames[key] = new List<string>();
					}
					matchingPartsByNames[key].AddRange(item.Value.Select((Part part) => part.Name));
				}
			}
			errorHandler.SetError(statusUpdater);
		}

		/// <summary>
		/// True only when both names are in the same group, namely the first group in dictionary
		/// order whose list holds partGuid1. A name compared with itself gives true whenever it is
		/// in any group, and the result is false before MatchParts has run.
		/// </summary>
		public bool ArePartsMatching(string partGuid1, string partGuid2)
		{
			if (matchingPartsByNames == null || matchingPartsByNames.Count == 0)
			{
				return false;
			}
			string key = matchingPartsByNames.FirstOrDefault((KeyValuePair<string, List<string>> x) => x.Value.Contains(partGuid1)).Key;
			if (key == null)
			{
				return false;
			}
			foreach (string item in matchingPartsByNames[key])
			{
				if (item == partGuid2)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks a snapshot of the keys, because empty groups are removed during the walk; a
		/// non-empty group takes its profile from its first member, looked up by name in the
		/// project.
		/// </summary>
		private void CreateProfileItems()
		{
			foreach (string item in matchingPartsByNames.Keys.ToList())
			{
				new TeklaCam3DFile();
				new Part();
				if (matchingPartsByNames[item].Count <= 0)
				{
					matchingPartsByNames.Remove(item);
				}
				else
				{
					// The first member's profile stands for the whole group, since all its members
					// passed matching.
					PartProfileItem partProfileItem = new PartProfileItem(cam3D.ProjectStructure.Parts.FindByName(matchingPartsByNames[item].First()).GetPartProfileItem());
					partProfileItems[item] = partProfileItem;
					profileItems.Add(partProfileItem);
				}
			}
		}

		/// <summary>
		/// Works on the dictionary it is given, which MatchParts passes as the field itself. In
		/// each group, members are tried in order: a shift to the origin only, then a shift against
		/// the aligned reference, then full alignment, and finally the plate or beam rotations. A
		/// member that leaves the body through any continue stays in its group as matched. Because
		/// the outer loop walks a snapshot, groups created by RecordNonMatchingPart during the walk
		/// are not visited themselves.
		/// </summary>
		private void MatchByGeometries(Dictionary<string, List<string>> dictPartsByProperties, TeklaCam3DImportOptions options)
		{
			// These are declared outside the group loop but are always overwritten: index restarts
			// at 0 for each group, so a new reference is set before any comparison reads them.
			Matrix matrixBackup = null;
			PartToolings toolingsBackup = null;
			Brep refAlignedBrep = null;
			Brep refEyeshotBrep = null;
			BRep refBrep = null;
			BRep refBrepAfterTransformation = null;
			foreach (string refPartGuid in dictPartsByProperties.Keys.ToList())
			{
				Part refPart = null;
				Part part = null;
				List<PartHole> refHoles = new List<PartHole>();
				// Collects the reference's alignment (largest face, then the move to the origin);
				// later steps apply it forward or inverted to place a matching part.
				Transformation firstTransformation = new Transformation(1.0);
				// Counts members that reached the end of the body. A member skipped for its
				// product id, rejected for bad geometry or dropped by an exception leaves index at
				// 0, so the next member becomes the reference.
				int index = 0;
				foreach (string text in dictPartsByProperties[refPartGuid].ToList())
				{
					try
					{
						bool isMatched = true;
						Transformation transformation = new Transformation(1.0);
						ErrorType errorType = ErrorType.None;
						part = cam3D.ProjectStructure.Parts.FindByName(text);
						// Parts with product ids were grouped separately in MatchParts and are
						// left untouched here.
						if (part.ProductId != -1)
						{
							continue;
						}
						bool partHasHoles = part.GetToolings().Holes != null && part.GetToolings().Holes.Count != 0;
						// Only unfolded or unknown geometry is compared, and the first non-null
						// BRep wins.
						BRep brep = part.GetGeometries().Where((PartGeometry g) => g.DeformationType == GeometryDeformationType.Unfolded || g.DeformationType == GeometryDeformationType.Unknown).Select((PartGeometry g) => g.Geometry as BRep)
							.FirstOrDefault((BRep b) => b != null);
						// An unusable shape reports a geometry error and moves the part into its
						// own "->->" group, even when it would have been the reference.
						if (brep == null || brep.Vertices?.Count == 0 || brep.Faces?.Count == 0 || brep.Edges?.Count == 0)
						{
							errorType = ErrorType.Geometry;
							errorHandler.GetError(errorType, refPartGuid, text, null, null);
							RecordNonMatchingPart(dictPartsByProperties, refPartGuid, text);
							continue;
						}
						brep.Rebuild();
						Brep eyeshotBrep = EyeshotHelper.ToBrep(brep).Clone() as Brep;
						eyeshotBrep.ColorMethod = colorMethodType.byLayer;
						eyeshotBrep.Color = Color.LightGreen;
						// This is checked on the live list, which shrinks as members are split
						// off. For example, in a group of two whose first member has no geometry,
						// the second member finds a count of 1 and is kept without any comparison.
						if (dictPartsByProperties[refPartGuid].Count == 1)
						{
							continue;
						}
						if (index == 0)
						{
							// The reference is kept in three forms: its native BRep, which
							// replaces matched parts' geometry; an unmoved Eyeshot copy for the
							// shift-only test; and an aligned copy at the origin, changed in place
							// by BrepAfterTransformation.
							refPart = cam3D.ProjectStructure.Parts.FindByName(text);
							refHoles = refPart.GetToolings()?.Holes;
							refBrep = brep.Clone() as BRep;
							refEyeshotBrep = eyeshotBrep.Clone() as Brep;
							refEyeshotBrep.Rebuild(0.0, false);
							refAlignedBrep = eyeshotBrep.Clone() as Brep;
							refBrepAfterTransformation = BrepAfterTransformation(refAlignedBrep, ref firstTransformation);
						}
						else
						{
							// Unknown is reported if no later step sets a more specific error
							// type.
							errorType = ErrorType.Unknown;
							// Saved so each failed attempt can restore the part with ApplyPartItem
							// before trying the next one.
							matrixBackup = part.PartItems[0].Matrix.Clone() as Matrix;
							toolingsBackup = part.GetToolings().Clone() as PartToolings;
							Transformation originTransformation;
							Transformation refOriginTransformation;
							// First attempt: both shapes are moved only by their own box minimum.
							// The part's matrix and toolings are not changed before the hole test,
							// and plates pass true for ignorePlate, which only this attempt does.
							if (BrepsAreTheSame(eyeshotBrep, refEyeshotBrep, out originTransformation, out refOriginTransformation))
							{
								bool flag = false;
								if (part.GetProfile().Type == SectionType.Plate)
								{
									flag = true;
								}
								if (MatchByHolesAndSetNewGeometries(refPart, refHoles, part, refBrep, ref errorType, flag, true, true))
								{
									continue;
								}
							}
							// Second attempt: the unaligned current shape against the aligned
							// reference; on a fit, the part is moved by the current origin shift
							// and the reference alignment.
							if (BrepsAreTheSame(eyeshotBrep, refAlignedBrep, out originTransformation, out refOriginTransformation))
							{
								// ApplyTransformations decides from partHasHoles which of the two
								// transformations is inverted.
								ApplyTransformations(part, partHasHoles, firstTransformation, originTransformation);
								if (MatchByHolesAndSetNewGeometries(refPart, refHoles, part, refBrep, ref errorType, false, true, true))
								{
									continue;
								}
								ApplyPartItem(part, toolingsBackup, matrixBackup);
							}
							// Third attempt: BrepAfterTransformation aligns this copy in place and
							// records the alignment in transformation. The aligned copy is then
							// handed to MatchPlate and MatchBeam below.
							Brep currentEyeshotBrep = eyeshotBrep.Clone() as Brep;
							BRep currentBrepAfterTransformation = BrepAfterTransformation(currentEyeshotBrep, ref transformation);
							if (brepComparer.CompareBreps(currentBrepAfterTransformation, refBrepAfterTransformation))
							{
								ApplyTransformations(part, partHasHoles, firstTransformation, transformation);
								// Holes are compared without a position test here; the position is
								// tested only after the reference geometry is swapped in, and
								// brep2 keeps the part's own geometry so it can be put back.
								if (holesComparer.MatchByHoles(refPart, refHoles, part, false))
								{
									BRep brep2 = part.GetGeometries().First().Geometry as BRep;
									part.GetGeometries().First().Geometry = refBrep;
									if (IsAtSamePosition(part))
									{
										continue;
									}
									if (part.GetProfile().Type == SectionType.Plate)
									{
										// Before the rotated-plate test the matrix and toolings are
										// reset to the backup, so the translations are applied to
										// the part as imported.
										ApplyPartItem(part, toolingsBackup, matrixBackup);
										Brep plateBrep = currentEyeshotBrep.Clone() as Brep;
										Transformation plateTransformation = new Transformation(1.0);
										// This only tries anything when the plate's width and
										// length are swapped relative to the reference.
										if (MatchRotatedPlate(part, refPart, plateBrep, partHasHoles, firstTransformation, transformation, ref plateTransformation))
										{
											continue;
										}
									}
									// No position fitted, so the part's own geometry goes back.
									part.GetGeometries().First().Geometry = brep2;
								}
								else
								{
									errorType = ErrorType.Hole;
								}
								// Reached on every failure of this attempt, so the plate and beam
								// tests start from the imported matrix and toolings.
								ApplyPartItem(part, toolingsBackup, matrixBackup);
							}
							// Bundles the shapes, transformations and backups so MatchPlate and
							// MatchBeam can retry from the same state.
							MatchResult matchResult = new MatchResult
							{
								ReferencePart = refPart,
								ReferenceHoles = refHoles,
								CurrentPart = part,
								CurrentPartHasHoles = partHasHoles,
								ReferenceBrep = refBrep,
								ReferenceEyeshotBrep = refEyeshotBrep,
								ReferenceBrepAfterTransformation = refBrepAfterTransformation,
								CurrentEyeshotBrep = currentEyeshotBrep,
								CurrentInputBrep = eyeshotBrep,
								CurrentBrepAfterTransformation = currentBrepAfterTransformation,
								FirstTransformation = firstTransformation,
								Transformation = transformation,
								MatrixBackup = matrixBackup,
								ToolingsBackup = toolingsBackup
							};
							// Profiles of type B go through the plate tests as well.
							bool isPlate = part.GetProfile().Type == SectionType.Plate || part.GetProfile().Type == SectionType.B;
							bool isMatching = isPlate ? MatchPlate(matchResult, ref errorType) : MatchBeam(matchResult, ref errorType);
							// A matched plate leaves here, while a matched beam falls through and
							// increments index; both stay in the group.
							if (isPlate && isMatching)
							{
								continue;
							}
							if (!isMatching)
							{
								// With ForceTheMatch set, the part stays in its group and no error
								// is reported, although no test fitted.
								if (options.ForceTheMatch)
								{
									continue;
								}
								RecordNonMatchingPart(dictPartsByProperties, refPartGuid, text);
								isMatched = false;
							}
						}
						// isMatched is false only for a member that went through the comparisons,
						// so refPart is set by then.
						if (!isMatched && !options.ForceTheMatch)
						{
							errorHandler.GetError(errorType, refPartGuid, refPart.Name, text, null);
						}
						index++;
					}
					catch (Exception ex)
					{
						// A failure drops the member from its group, and the group goes when it is
						// emptied. The member gets no "->->" group, so CheckPositions finds it in
						// no group and removes it from the project if its product id is -1.
						errorHandler.GetError(ErrorType.Exception, refPartGuid, text, null, ex.Message);
						dictPartsByProperties[refPartGuid].Remove(text);
						if (dictPartsByProperties[refPartGuid].Count() == 0)
						{
							dictPartsByProperties.Remove(refPartGuid);
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries 180° turns of the aligned current shape, each of which must also pass holes and
		/// position: an X turn against the reference moved only to the origin, an X turn against
		/// the aligned reference, an X then Y turn, and a Y turn alone. Each failed fit restores
		/// the part before the next test.
		/// </summary>
		private bool MatchPlate(MatchResult m, ref ErrorType errorType)
		{
			Transformation rotationTransformation = new Transformation(1.0);
			// A copy, so the first turn leaves CurrentEyeshotBrep as it is.
			Brep currentBrep = m.CurrentEyeshotBrep.Clone() as Brep;
			BRep rotatedBrep = Rotate180(currentBrep, ref rotationTransformation, true, false);
			Transformation referenceTransformation = new Transformation(1.0);
			// referenceTransformation collects only the reference's shift to the origin.
			if (brepComparer.CompareBreps(rotatedBrep, BrepAtOrigin(m.ReferenceEyeshotBrep, ref referenceTransformation)))
			{
				ApplyTransformations(m.CurrentPart, m.CurrentPartHasHoles, referenceTransformation, null);
				if (MatchByHolesAndSetNewGeometries(m.ReferencePart, m.ReferenceHoles, m.CurrentPart, m.ReferenceBrep, ref errorType, false, true, true))
				{
					return true;
				}
				ApplyPartItem(m.CurrentPart, m.ToolingsBackup, m.MatrixBackup);
			}
			if (brepComparer.CompareBreps(rotatedBrep, m.ReferenceBrepAfterTransformation))
			{
				ApplyTransformations(m.CurrentPart, m.CurrentPartHasHoles, m.FirstTransformation, null);
				if (MatchByHolesAndSetNewGeometries(m.ReferencePart, m.ReferenceHoles, m.CurrentPart, m.ReferenceBrep, ref errorType, false, true, true))
				{
					return true;
				}
				Transformation inputTransformation;
				Transformation currentTransformation;
				// After a failed second test the part is reverted with RevertTransformations
				// rather than from the backups. When the unaligned and aligned current shapes
				// compare equal at the origin, the unaligned shape's origin shift is used in place
				// of the alignment.
				if (BrepsAreTheSame(m.CurrentInputBrep, m.CurrentEyeshotBrep, out inputTransformation, out currentTransformation))
				{
					RevertTransformations(m.CurrentPart, m.FirstTransformation, inputTransformation, rotationTransformation, null);
				}
				else
				{
					RevertTransformations(m.CurrentPart, m.FirstTransformation, m.Transformation, rotationTransformation, null);
				}
			}
			// The shape already turned about X is turned again about Y to test the combined flip.
			Brep rotatedEyeshotBrep = EyeshotHelper.ToBrep(rotatedBrep).Clone() as Brep;
			Transformation secondRotation = new Transformation(1.0);
			rotatedBrep = Rotate180(rotatedEyeshotBrep, ref secondRotation, false, true);
			if (brepComparer.CompareBreps(rotatedBrep, m.ReferenceBrepAfterTransformation))
			{
				// Both turns are combined into one argument for ApplyTransformationsToPart.
				Transformation combinedTransformation = rotationTransformation * secondRotation;
				ApplyTransformationsToPart(m.CurrentPart, m.FirstTransformation, m.Transformation, combinedTransformation, null);
				if (MatchByHolesAndSetNewGeometries(m.ReferencePart, m.ReferenceHoles, m.CurrentPart, m.ReferenceBrep, ref errorType, false, true, true))
				{
					return true;
				}
				ApplyPartItem(m.CurrentPart, m.ToolingsBackup, m.MatrixBackup);
			}
			rotationTransformation = new Transformation(1.0);
			// The fourth test turns CurrentEyeshotBrep itself rather than a copy, so that shape is
			// left rotated after the call.
			rotatedBrep = Rotate180(m.CurrentEyeshotBrep, ref rotationTransformation, false, true);
			if (brepComparer.CompareBreps(rotatedBrep, m.ReferenceBrepAfterTransformation))
			{
				ApplyTransformationsToPart(m.CurrentPart, m.FirstTransformation, m.Transformation, rotationTransformation, null);
				if (MatchByHolesAndSetNewGeometries(m.ReferencePart, m.ReferenceHoles, m.CurrentPart, m.ReferenceBrep, ref errorType, false, true, true))
				{
					return true;
				}
				ApplyPartItem(m.CurrentPart, m.ToolingsBackup, m.MatrixBackup);
			}
			return false;
		}

		/// <summary>
		/// Tries four quarter turns about X, then the same four after a 180° turn about Y. Hole
		/// matching is called with checkPosition false, so a beam that fits on shape and holes is
		/// kept here, and CheckPositions later compares its box.
		/// </summary>
		private bool MatchBeam(MatchResult m, ref ErrorType errorType)
		{
			bool isMatching = false;
			Brep currentBrep = m.CurrentEyeshotBrep;
			BRep currentBrepAfterTransformation = m.CurrentBrepAfterTransformation;
			Transformation flipTransformation = new Transformation(1.0);
			// Pass 0 starts from the aligned shape, and pass 1 from the shape flipped about Y at
			// the end of pass 0.
			for (int flip = 0; flip < 2; flip++)
			{
				if (flip == 1)
				{
					// In pass 1 the flip alone is tested first, with no quarter turn.
					if (brepComparer.CompareBreps(currentBrepAfterTransformation, m.ReferenceBrepAfterTransformation))
					{
						ApplyTransformationsToPart(m.CurrentPart, m.FirstTransformation, m.Transformation, flipTransformation, null);
						if (MatchByHolesAndSetNewGeometries(m.ReferencePart, m.ReferenceHoles, m.CurrentPart, m.ReferenceBrep, ref errorType, false, false, true))
						{
							return true;
						}
						ApplyPartItem(m.CurrentPart, m.ToolingsBackup, m.MatrixBackup);
					}
					// The flipped native shape is turned back into an Eyeshot brep so Rotate90 can
					// act on it.
					currentBrep = EyeshotHelper.ToBrep(currentBrepAfterTransformation);
					currentBrep.Rebuild(0.0, false);
					currentBrep.Regen(0.1);
					currentBrep.ColorMethod = colorMethodType.byLayer;
					currentBrep.Color = Color.LightGreen;
				}
				// Reset on each pass. Rotate90 turns currentBrep in place and prepends each step,
				// so at i = 2 this holds three quarter turns (270°) plus the origin shifts, and
				// the fourth turn brings the shape back to its start orientation.
				Transformation quarterTransformation = new Transformation(1.0);
				for (int i = 0; i < 4; i++)
				{
					currentBrepAfterTransformation = Rotate90(currentBrep, ref quarterTransformation, true, false, false);
					if (brepComparer.CompareBreps(currentBrepAfterTransformation, m.ReferenceBrepAfterTransformation))
					{
						ApplyTransformationsToPart(m.CurrentPart, m.FirstTransformation, m.Transformation, flipTransformation, quarterTransformation);
						if (MatchByHolesAndSetNewGeometries(m.ReferencePart, m.ReferenceHoles, m.CurrentPart, m.ReferenceBrep, ref errorType, false, false, true))
						{
							isMatching = true;
							break;
						}
						ApplyPartItem(m.CurrentPart, m.ToolingsBackup, m.MatrixBackup);
					}
				}
				if (isMatching)
				{
					break;
				}
				// Flips about Y through the centroid and records the flip in flipTransformation
				// for the next pass.
				currentBrepAfterTransformation = Rotate180(currentBrep, ref flipTransformation, false, true);
			}
			return isMatching;
		}

		/// <summary>
		/// Moves the part by transformation, then secondTransformation, then thirdTransformation,
		/// then the inverse of originTransformation, and multiplies the part item matrix by the
		/// same matrices; null arguments become identity. For transformation and the inverse, a
		/// rotation that GetRotationType does not recognise moves only the toolings, using the full
		/// transformation. A recognised rotation goes through the part's rotation and offset items,
		/// which are applied and cleared at once so none carry over to the next step.
		/// </summary>
		private void ApplyTransformationsToPart(Part part, Transformation originTransformation, Transformation transformation = null, Transformation secondTransformation = null, Transformation thirdTransformation = null)
		{
			if (secondTransformation == null)
			{
				secondTransformation = new Transformation(1.0);
			}
			if (transformation == null)
			{
				transformation = new Transformation(1.0);
			}
			if (thirdTransformation == null)
			{
				thirdTransformation = new Transformation(1.0);
			}
			if (originTransformation == null)
			{
				originTransformation = new Transformation(1.0);
			}
			Transformation3D inverseTransformation = TransformationInverse(originTransformation);
			Matrix inverseMatrix = inverseTransformation.Matrix;
			RotationType inverseRotationType = GetRotationType(inverseTransformation);
			Cam3DItemRotation inverseRotation = new Cam3DItemRotation(inverseRotationType);
			Cam3DItemOffset inverseOffset = new Cam3DItemOffset(new CadVector3D(inverseTransformation.Translation.TranslationVector));
			Transformation3D thirdTransformation3D = new Transformation3D(thirdTransformation.Matrix);
			Cam3DItemRotation thirdRotation = new Cam3DItemRotation(GetRotationType(thirdTransformation3D));
			Cam3DItemOffset thirdOffset = new Cam3DItemOffset(new CadVector3D(thirdTransformation3D.Translation.TranslationVector));
			Transformation3D secondTransformation3D = new Transformation3D(secondTransformation.Matrix);
			Cam3DItemRotation secondRotation = new Cam3DItemRotation(GetRotationType(secondTransformation3D));
			Cam3DItemOffset secondOffset = new Cam3DItemOffset(new CadVector3D(secondTransformation3D.Translation.TranslationVector));
			Transformation3D transformation3D = new Transformation3D(transformation.Matrix);
			RotationType rotationType = GetRotationType(transformation3D);
			Cam3DItemRotation rotation = new Cam3DItemRotation(rotationType);
			Cam3DItemOffset offset = new Cam3DItemOffset(new CadVector3D(transformation3D.Translation.TranslationVector));
			if (rotationType == RotationType.None)
			{
				foreach (PartTooling tooling in part.GetToolings())
				{
					tooling.TransformBy(transformation3D);
				}
			}
			else
			{
				part.AddTransformation(rotation);
				part.AddTransformation(offset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			if (secondTransformation != new Transformation(1.0))
			{
				part.AddTransformation(secondRotation);
				part.AddTransformation(secondOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			if (thirdTransformation != new Transformation(1.0))
			{
				part.AddTransformation(thirdRotation);
				part.AddTransformation(thirdOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			if (inverseRotationType == RotationType.None)
			{
				foreach (PartTooling tooling in part.GetToolings())
				{
					tooling.TransformBy(inverseTransformation);
				}
			}
			else
			{
				part.AddTransformation(inverseRotation);
				part.AddTransformation(inverseOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			// The product order is inverse, third, second, transformation, the reverse of the
			// order in which the steps above are applied.
			part.PartItems[0].Matrix = part.PartItems[0].Matrix * inverseMatrix * thirdTransformation3D.Matrix * secondTransformation3D.Matrix * transformation3D.Matrix;
		}

		/// <summary>
		/// Without holes, transformation is the one inverted and firstTransformation is applied
		/// forward; with holes the roles swap. For example, the second attempt on a part with holes
		/// applies the current origin shift and then the inverse of the reference alignment.
		/// </summary>
		private void ApplyTransformations(Part part, bool partHasHoles, Transformation firstTransformation, Transformation transformation = null)
		{
			if (!partHasHoles)
			{
				ApplyTransformationsToPart(part, transformation, firstTransformation, null, null);
				return;
			}
			ApplyTransformationsToPart(part, firstTransformation, transformation, null, null);
		}

		/// <summary>
		/// Always uses the part's rotation and offset items, with no toolings-only branch. It
		/// applies transformation forward, then the inverses of third and second (each only when it
		/// is not identity), then the inverse of inverseTransformation. The matrix is multiplied by
		/// inverse, second, third and transformation in that order.
		/// </summary>
		private void RevertTransformations(Part part, Transformation transformation, Transformation inverseTransformation, Transformation secondTransformation = null, Transformation thirdTransformation = null)
		{
			if (secondTransformation == null)
			{
				secondTransformation = new Transformation(1.0);
			}
			if (thirdTransformation == null)
			{
				thirdTransformation = new Transformation(1.0);
			}
			Transformation3D transformation3D = new Transformation3D(transformation.Matrix);
			Cam3DItemRotation rotation = new Cam3DItemRotation(GetRotationType(transformation3D));
			Cam3DItemOffset offset = new Cam3DItemOffset(new CadVector3D(transformation3D.Translation.TranslationVector));
			Transformation3D thirdTransformation3D = new Transformation3D(thirdTransformation.Matrix);
			Transformation3D thirdInverse = TransformationInverse(thirdTransformation);
			Cam3DItemRotation thirdRotation = new Cam3DItemRotation(GetRotationType(thirdInverse));
			Cam3DItemOffset thirdOffset = new Cam3DItemOffset(new CadVector3D(thirdInverse.Translation.TranslationVector));
			Transformation3D secondTransformation3D = new Transformation3D(secondTransformation.Matrix);
			Transformation3D secondInverse = TransformationInverse(secondTransformation);
			Cam3DItemRotation secondRotation = new Cam3DItemRotation(GetRotationType(secondInverse));
			Cam3DItemOffset secondOffset = new Cam3DItemOffset(new CadVector3D(secondInverse.Translation.TranslationVector));
			Transformation3D inverse = TransformationInverse(inverseTransformation);
			Cam3DItemRotation inverseRotation = new Cam3DItemRotation(GetRotationType(inverse));
			Cam3DItemOffset inverseOffset = new Cam3DItemOffset(new CadVector3D(inverse.Translation.TranslationVector));
			part.AddTransformation(rotation);
			part.AddTransformation(offset);
			part.ApplyAllTransformations();
			part.ClearAllTransformations();
			if (thirdTransformation != new Transformation(1.0))
			{
				part.AddTransformation(thirdRotation);
				part.AddTransformation(thirdOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			if (secondTransformation != new Transformation(1.0))
			{
				part.AddTransformation(secondRotation);
				part.AddTransformation(secondOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			part.AddTransformation(inverseRotation);
			part.AddTransformation(inverseOffset);
			part.ApplyAllTransformations();
			part.ClearAllTransformations();
			part.PartItems[0].Matrix = part.PartItems[0].Matrix * inverse.Matrix * secondTransformation3D.Matrix * thirdTransformation3D.Matrix * transformation3D.Matrix;
		}

		/// <summary>
		/// Puts back the saved matrix and replaces all toolings by the saved set. The geometry is
		/// not touched, so callers that swapped it restore it themselves.
		/// </summary>
		private void ApplyPartItem(Part part, PartToolings toolingsBackup, Matrix matrixBackup)
		{
			part.PartItems[0].Matrix = matrixBackup;
			part.ClearToolings();
			part.AddToolings(toolingsBackup);
		}

		/// <summary>
		/// The result starts as identity before Inverse writes the inverted 4x4 matrix into it.
		/// </summary>
		private Transformation3D TransformationInverse(Transformation trans)
		{
			Transformation3D transformation3D = new Transformation3D(trans.Matrix);
			Matrix result = Matrix.Identity(4);
			transformation3D.Matrix.Inverse(out result);
			return new Transformation3D(result);
		}

		/// <summary>
		/// For a plate whose width and length exactly equal the reference's length and width,
		/// shifts it diagonally by half their difference, for up to four steps, testing its
		/// position after each step. For example, width 200 and length 300 give a step of (-50, 50,
		/// 0), and after the third step plateTransformation holds (-150, 150, 0). Each failed step
		/// is reverted, so the next step starts from the same part state while plateTransformation
		/// keeps growing.
		/// </summary>
		private bool MatchRotatedPlate(Part part, Part refPart, Brep brep, bool partHasHoles, Transformation firstTransformation, Transformation transformation, ref Transformation plateTransformation)
		{
			if (firstTransformation == null || transformation == null)
			{
				return false;
			}
			ProfileItem profileItem = part?.GetProfileItem();
			ProfileItem refProfileItem = refPart?.GetProfileItem();
			if (profileItem.Width == refProfileItem.Length && profileItem.Length == refProfileItem.Width)
			{
				brep.Rebuild(0.0, false);
				brep.Regen(0.1);
				Transformation translation = new Translation(new Vector3D(-Math.Abs(profileItem.Width - profileItem.Length) / 2.0, Math.Abs(profileItem.Width - profileItem.Length) / 2.0, 0.0));
				for (int i = 0; i < 4; i++)
				{
					// The brep is shifted alongside, but IsAtSamePosition reads the part's own
					// geometry, not this brep.
					brep.TransformBy(translation);
					plateTransformation = translation * plateTransformation;
					brep.Rebuild(0.0, false);
					brep.Regen(0.1);
					// Uses the same hole-dependent swap of roles as ApplyTransformations.
					if (partHasHoles)
					{
						ApplyPlateTransformations(part, firstTransformation, transformation, plateTransformation);
					}
					else
					{
						ApplyPlateTransformations(part, transformation, firstTransformation, plateTransformation);
					}
					if (IsAtSamePosition(part))
					{
						return true;
					}
					if (partHasHoles)
					{
						RevertPlateTransformations(part, firstTransformation, transformation, plateTransformation);
					}
					else
					{
						RevertPlateTransformations(part, transformation, firstTransformation, plateTransformation);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Picks the largest face that has an opposite: a planar face with some other planar face
		/// of opposite normal, or a cylinder that spans the full turn or shares radius, centre and
		/// axis direction with another cylinder within 1e-4. Faces that are neither planar nor
		/// cylindrical, and cannot be converted to planar, never qualify. The chosen face's normal
		/// is turned onto Z and its longest edge onto X, and each step is prepended to
		/// transformation and applied to the brep.
		/// </summary>
		private void AlignOnLargestFace(Brep brep, ref Transformation transformation)
		{
			if (brep != null)
			{
				List<Surface> surfaces = brep.ConvertToSurfaces(0.0).ToList();
				double maxArea = 0.0;
				Surface largestSurface = null;
				for (int i = 0; i < surfaces.Count; i++)
				{
					Surface surface = surfaces[i];
					// The area is taken from a mesh at 0.1 tolerance, so curved faces are measured
					// approximately.
					Mesh mesh = surface.ConvertToMesh(0.1, 0.0, Mesh.natureType.Smooth, false);
					Point3D centroid = null;
					double area = mesh.GetArea(out centroid);
					// maxArea rises only for faces that qualify, so a larger face without an
					// opposite does not hide a smaller face that has one.
					if (area > maxArea)
					{
						bool hasOppositeFace = false;
						PlanarSurface planarSurface = null;
						CylindricalSurface cylindricalSurface = null;
						if (surface is CylindricalSurface)
						{
							cylindricalSurface = surface as CylindricalSurface;
						}
						else if (surface is PlanarSurface)
						{
							planarSurface = surface as PlanarSurface;
						}
						else
						{
							surface.TryGetPlanar(out planarSurface);
						}
						if (cylindricalSurface != null)
						{
							// A cylinder that spans the full turn counts as its own opposite.
							if (cylindricalSurface.DomainU.IsTwoPI)
							{
								hasOppositeFace = true;
							}
							else
							{
								for (int j = 0; j < surfaces.Count && !hasOppositeFace; j++)
								{
									if (j != i && surfaces[j] is CylindricalSurface)
									{
										CylindricalSurface otherCylinder = surfaces[j] as CylindricalSurface;
										double angle = Vector3D.AngleBetween(cylindricalSurface.Plane.AxisZ, otherCylinder.Plane.AxisZ);
										if (Math.Abs(cylindricalSurface.Radius - otherCylinder.Radius) < 0.0001 && cylindricalSurface.Center.DistanceTo(otherCylinder.Center) < 0.0001 && (angle < 0.0001 || Math.Abs(2.0 * Math.PI - angle) < 0.0001))
										{
											hasOppositeFace = true;
										}
									}
								}
							}
						}
						else if (planarSurface != null)
						{
							for (int j = 0; j < surfaces.Count && !hasOppositeFace; j++)
							{
								if (j != i)
								{
									Surface otherSurface = surfaces[j];
									PlanarSurface otherPlanar = null;
									if (otherSurface is PlanarSurface)
									{
										otherPlanar = otherSurface as PlanarSurface;
									}
									else
									{
										otherSurface.TryGetPlanar(out otherPlanar);
									}
									// Only the normals are compared; the position and size of the
									// other face play no part.
									if (otherPlanar != null && Vector3D.AreOpposite(planarSurface.Plane.AxisZ, otherPlanar.Plane.AxisZ))
									{
										hasOppositeFace = true;
									}
								}
							}
						}
						// A planar face is kept only when its normal has a positive Z component, so
						// the two opposite faces of a plate cannot both win depending on their
						// order.
						if (hasOppositeFace && (planarSurface == null || planarSurface.Plane.AxisZ * Vector3D.AxisZ > 0.0))
						{
							maxArea = area;
							largestSurface = surface;
						}
					}
				}
				if (largestSurface != null)
				{
					Plane plane = null;
					// The plane comes from IsPlanar with 0.01 tolerance, and for a cylinder it is
					// replaced by the cylinder's own plane.
					bool isPlanar = largestSurface.IsPlanar(0.01, out plane);
					if (largestSurface is CylindricalSurface)
					{
						plane = ((CylindricalSurface)largestSurface).Plane;
					}
					if (plane != null)
					{
						CadPoint3D origin = EyeshotHelper.FromPoint3D(plane.Origin);
						CadVector3D normal = EyeshotHelper.FromVector3D(plane.AxisZ);
						Transformation alignment = new Transformation(1.0);
						// A face whose normal is already ±Z needs no turn, and alignment stays
						// identity.
						if (normal != CadVector3D.AxisZ && normal != CadVector3D.NegativeAxisZ)
						{
							CadPlanarSurface cadPlanarSurface = new CadPlanarSurface(origin, normal);
							alignment = new Transformation(cadPlanarSurface.CS.FromAnotherCS(new CoordinateSystem3D()).Rotation.Matrix.ToArray());
							EyeshotHelper.Unscale(alignment, 1e-10);
							transformation = alignment * transformation;
							brep.TransformBy(alignment);
						}
						// Cylinders are not planar, so they get only the normal turn.
						if (isPlanar)
						{
							// The face is moved by the same alignment so its edges are measured in
							// the turned frame.
							largestSurface.TransformBy(alignment);
							ICurve longestEdge = null;
							ICurve[] edges = largestSurface.ExtractEdges();
							for (int k = 0; k < edges.Length; k++)
							{
								ICurve edge = edges[k];
								if (longestEdge == null)
								{
									longestEdge = edge;
								}
								else if (edge.Length() > longestEdge.Length())
								{
									longestEdge = edge;
								}
							}
							if (longestEdge != null)
							{
								// Turns about Z through the edge's start point by minus its XY
								// angle, so its start tangent points along +X; for example, an
								// edge at 30° gets a -30° turn.
								Rotation rotation = new Rotation(-longestEdge.TangentAt(0.0).AngleInXY, Vector3D.AxisZ, longestEdge.StartPoint);
								transformation = rotation * transformation;
								EyeshotHelper.Unscale(rotation, 1e-10);
								brep.TransformBy(rotation);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Shifts the brep so its box minimum lands on origin and prepends that shift; for example,
		/// a box minimum of (10, -5, 2) gives a shift of (-10, 5, -2). Regen runs first so BoxMin
		/// reflects the current shape, and a null brep leaves transformation unchanged.
		/// </summary>
		private void MoveToOrigin(Brep brep, ref Transformation transformation, Point3D origin = null)
		{
			if (origin == null)
			{
				origin = new Point3D();
			}
			if (brep != null)
			{
				brep.Regen(LocalSettings.GraphicOptions.Tolerance);
				Vector3D translation = new Vector3D(brep.BoxMin, origin);
				transformation = new Translation(translation) * transformation;
				brep.Translate(translation);
			}
		}

		/// <summary>
		/// Applies secondTransformation, then the inverse of transformation, then
		/// thirdTransformation, and multiplies the matrix by third, inverse and second.
		/// transformation itself is not null-checked here; MatchRotatedPlate checks both arguments
		/// it passes before calling.
		/// </summary>
		private void ApplyPlateTransformations(Part part, Transformation transformation, Transformation secondTransformation = null, Transformation thirdTransformation = null)
		{
			if (secondTransformation == null)
			{
				secondTransformation = new Transformation(1.0);
			}
			if (thirdTransformation == null)
			{
				thirdTransformation = new Transformation(1.0);
			}
			Transformation3D inverseTransformation = TransformationInverse(transformation);
			Matrix inverseMatrix = inverseTransformation.Matrix;
			RotationType inverseRotationType = GetRotationType(inverseTransformation);
			Cam3DItemRotation inverseRotation = new Cam3DItemRotation(inverseRotationType);
			Cam3DItemOffset inverseOffset = new Cam3DItemOffset(new CadVector3D(inverseTransformation.Translation.TranslationVector));
			Transformation3D thirdTransformation3D = new Transformation3D(thirdTransformation.Matrix);
			Cam3DItemRotation thirdRotation = new Cam3DItemRotation(GetRotationType(thirdTransformation3D));
			Cam3DItemOffset thirdOffset = new Cam3DItemOffset(new CadVector3D(thirdTransformation3D.Translation.TranslationVector));
			Transformation3D secondTransformation3D = new Transformation3D(secondTransformation.Matrix);
			RotationType secondRotationType = GetRotationType(secondTransformation3D);
			Cam3DItemRotation secondRotation = new Cam3DItemRotation(secondRotationType);
			Cam3DItemOffset secondOffset = new Cam3DItemOffset(new CadVector3D(secondTransformation3D.Translation.TranslationVector));
			// As in ApplyTransformationsToPart, an unrecognised rotation moves only the toolings.
			if (secondRotationType == RotationType.None)
			{
				foreach (PartTooling tooling in part.GetToolings())
				{
					tooling.TransformBy(secondTransformation3D);
				}
			}
			else
			{
				part.AddTransformation(secondRotation);
				part.AddTransformation(secondOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			if (inverseRotationType == RotationType.None)
			{
				foreach (PartTooling tooling in part.GetToolings())
				{
					tooling.TransformBy(inverseTransformation);
				}
			}
			else
			{
				part.AddTransformation(inverseRotation);
				part.AddTransformation(inverseOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			if (thirdTransformation != new Transformation(1.0))
			{
				part.AddTransformation(thirdRotation);
				part.AddTransformation(thirdOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			part.PartItems[0].Matrix = part.PartItems[0].Matrix * thirdTransformation3D.Matrix * inverseMatrix * secondTransformation3D.Matrix;
		}

		/// <summary>
		/// Applies transformation forward, then the inverse of thirdTransformation when it is not
		/// identity, then the inverse of secondTransformation, and multiplies the matrix by
		/// second's inverse, transformation and third's inverse. secondTransformation is not
		/// null-checked despite its default.
		/// </summary>
		private void RevertPlateTransformations(Part part, Transformation transformation, Transformation secondTransformation = null, Transformation thirdTransformation = null)
		{
			if (thirdTransformation == null)
			{
				thirdTransformation = new Transformation(1.0);
			}
			Transformation3D transformation3D = new Transformation3D(transformation.Matrix);
			Cam3DItemRotation rotation = new Cam3DItemRotation(GetRotationType(transformation3D));
			Cam3DItemOffset offset = new Cam3DItemOffset(new CadVector3D(transformation3D.Translation.TranslationVector));
			Transformation3D thirdTransformation3D = new Transformation3D(thirdTransformation.Matrix);
			Transformation3D thirdInverse = TransformationInverse(thirdTransformation);
			Cam3DItemRotation thirdRotation = new Cam3DItemRotation(GetRotationType(thirdInverse));
			Cam3DItemOffset thirdOffset = new Cam3DItemOffset(new CadVector3D(thirdInverse.Translation.TranslationVector));
			Transformation3D secondInverse = TransformationInverse(secondTransformation);
			Cam3DItemRotation secondRotation = new Cam3DItemRotation(GetRotationType(secondInverse));
			Cam3DItemOffset secondOffset = new Cam3DItemOffset(new CadVector3D(secondInverse.Translation.TranslationVector));
			part.AddTransformation(rotation);
			part.AddTransformation(offset);
			part.ApplyAllTransformations();
			part.ClearAllTransformations();
			if (thirdTransformation != new Transformation(1.0))
			{
				part.AddTransformation(thirdRotation);
				part.AddTransformation(thirdOffset);
				part.ApplyAllTransformations();
				part.ClearAllTransformations();
			}
			part.AddTransformation(secondRotation);
			part.AddTransformation(secondOffset);
			part.ApplyAllTransformations();
			part.ClearAllTransformations();
			part.PartItems[0].Matrix = part.PartItems[0].Matrix * secondInverse.Matrix * transformation3D.Matrix * thirdInverse.Matrix;
		}

		/// <summary>
		/// Maps a rotation about exactly the +X, +Y or +Z axis by π, π/2 or -π/2 (within 1e-4 rad)
		/// to a RotationType; anything else, including no rotation, gives None. Only for Z is -π
		/// also read as a half turn, so a -π turn about X gives None, and None sends callers to the
		/// toolings-only path.
		/// </summary>
		private RotationType GetRotationType(Transformation3D transformation)
		{
			CadVector3D axisX = new CadVector3D(1, 0, 0);
			CadVector3D axisY = new CadVector3D(0, 1, 0);
			CadVector3D axisZ = new CadVector3D(0, 0, 1);
			if (transformation.Rotation != null)
			{
				if (transformation.Rotation.GetAxis() == axisX)
				{
					if (Math.Abs(transformation.Rotation.GetAngle(null) - Math.PI) < 0.0001)
					{
						return RotationType.RotationX180Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) - Math.PI / 2.0) < 0.0001)
					{
						return RotationType.RotationX90Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) + Math.PI / 2.0) < 0.0001)
					{
						return RotationType.RotationX90Negative;
					}
				}
				else if (transformation.Rotation.GetAxis() == axisY)
				{
					if (Math.Abs(transformation.Rotation.GetAngle(null) - Math.PI) < 0.0001)
					{
						return RotationType.RotationY180Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) - Math.PI / 2.0) < 0.0001)
					{
						return RotationType.RotationY90Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) + Math.PI / 2.0) < 0.0001)
					{
						return RotationType.RotationY90Negative;
					}
				}
				else if (transformation.Rotation.GetAxis() == axisZ)
				{
					if (Math.Abs(transformation.Rotation.GetAngle(null) - Math.PI) < 0.0001)
					{
						return RotationType.RotationZ180Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) + Math.PI) < 0.0001)
					{
						return RotationType.RotationZ180Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) - Math.PI / 2.0) < 0.0001)
					{
						return RotationType.RotationZ90Positive;
					}
					if (Math.Abs(transformation.Rotation.GetAngle(null) + Math.PI / 2.0) < 0.0001)
					{
						return RotationType.RotationZ90Negative;
					}
				}
				else
				{
					return RotationType.None;
				}
			}
			return RotationType.None;
		}

		/// <summary>
		/// Turns the brep in place by 90° about an axis through its volume centroid, then moves it
		/// to the origin, and prepends the combined step to transformation. The first flag that is
		/// set picks the axis, and with none set the axis is X. Returns a native copy.
		/// </summary>
		private BRep Rotate90(Brep brep, ref Transformation transformation, bool aroundX = false, bool aroundY = false, bool aroundZ = false)
		{
			Point3D center = new Point3D();
			brep.GetVolume(ref center);
			Vector3D axis;
			if (aroundX)
			{
				axis = new Vector3D(1.0, 0.0, 0.0);
			}
			else if (aroundY)
			{
				axis = new Vector3D(0.0, 1.0, 0.0);
			}
			else if (aroundZ)
			{
				axis = new Vector3D(0.0, 0.0, 1.0);
			}
			else
			{
				axis = new Vector3D(1.0, 0.0, 0.0);
			}
			// Turning about the centroid keeps the shape in place, so only the following origin
			// shift moves it.
			Transformation rotation = new Rotation(Math.PI / 2.0, axis, center);
			brep.TransformBy(rotation);
			Transformation originTransformation = new Transformation(1.0);
			MoveToOrigin(brep, ref originTransformation);
			Transformation combinedTransformation = originTransformation * rotation;
			transformation = combinedTransformation * transformation;
			brep.Rebuild(0.0, false);
			brep.Regen(0.1);
			return EyeshotHelper.FromBrep(brep).Clone() as BRep;
		}

		/// <summary>
		/// Compares copies, so neither input moves. Each copy is shifted only by its own box
		/// minimum, and those shifts come back through the out parameters whether or not the shapes
		/// match. No rotation is tried, so a turned copy of the same shape does not match.
		/// </summary>
		private bool BrepsAreTheSame(Brep brep, Brep otherBrep, out Transformation transformation, out Transformation otherTransformation)
		{
			Brep brepCopy = brep.Clone() as Brep;
			Brep otherBrepCopy = otherBrep.Clone() as Brep;
			transformation = new Transformation(1.0);
			otherTransformation = new Transformation(1.0);
			MoveToOrigin(brepCopy, ref transformation);
			MoveToOrigin(otherBrepCopy, ref otherTransformation);
			BRep cadBrep = EyeshotHelper.FromBrep(brepCopy).Clone() as BRep;
			BRep otherCadBrep = EyeshotHelper.FromBrep(otherBrepCopy).Clone() as BRep;
			if (!brepComparer.CompareBreps(cadBrep, otherCadBrep))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Changes the brep passed in: it ends aligned on its largest face and at the origin, and
		/// transformation collects both steps. The returned native copy is the form the comparers
		/// receive.
		/// </summary>
		private BRep BrepAfterTransformation(Brep brep, ref Transformation transformation)
		{
			AlignOnLargestFace(brep, ref transformation);
			MoveToOrigin(brep, ref transformation);
			brep.Rebuild(0.0, false);
			brep.Regen(0.1);
			BRep result = EyeshotHelper.FromBrep(brep).Clone() as BRep;
			result.Rebuild();
			return result;
		}

		/// <summary>
		/// Like BrepAfterTransformation, but it works on a copy and applies only the origin shift.
		/// </summary>
		private BRep BrepAtOrigin(Brep brep, ref Transformation transformation)
		{
			Brep brepCopy = brep.Clone() as Brep;
			MoveToOrigin(brepCopy, ref transformation);
			brepCopy.Rebuild(0.0, false);
			brepCopy.Regen(0.1);
			BRep result = EyeshotHelper.FromBrep(brepCopy).Clone() as BRep;
			result.Rebuild();
			return result;
		}

		private BRep Rotate180(Brep brep, ref Transformation transformation, bool aroundX = false, bool aroundY = false)
		{
			// Rebuilt first so the volume centroid comes from the brep's current shape; like
			// Rotate90, it turns the brep in place, and aroundX takes priority over aroundY.
			brep.Rebuild(0.0, false);
			brep.Regen(0.1);
			Point3D center = new Point3D();
			brep.GetVolume(ref center);
			Vector3D axis;
			if (aroundX)
			{
				axis = new Vector3D(1.0, 0.0, 0.0);
			}
			else if (aroundY)
			{
				axis = new Vector3D(0.0, 1.0, 0.0);
			}
			else
			{
				axis = new Vector3D(1.0, 0.0, 0.0);
			}
			Transformation rotation = new Rotation(Math.PI, axis, center);
			brep.TransformBy(rotation);
			Transformation originTransformation = new Transformation(1.0);
			MoveToOrigin(brep, ref originTransformation);
			Transformation combinedTransformation = originTransformation * rotation;
			transformation = combinedTransformation * transformation;
			brep.Rebuild(0.0, false);
			brep.Regen(0.1);
			return EyeshotHelper.FromBrep(brep).Clone() as BRep;
		}

		/// <summary>
		/// Holes are tested first; a failure sets errorType to Hole and leaves the geometry alone.
		/// On success the part's first geometry is replaced by currentBrep, which callers pass as
		/// the reference's BRep, and with checkPosition IsAtSamePosition must also pass. A failed
		/// position puts the old geometry back when restoreGeometry is set. On true, the new
		/// geometry and the part's current matrix and toolings stay.
		/// </summary>
		private bool MatchByHolesAndSetNewGeometries(Part referencePart, List<PartHole> referenceHoles, Part currentPart, BRep currentBrep, ref ErrorType errorType, bool ignorePlate = false, bool checkPosition = true, bool restoreGeometry = true)
		{
			if (!holesComparer.MatchByHoles(referencePart, referenceHoles, currentPart, ignorePlate))
			{
				errorType = ErrorType.Hole;
				return false;
			}
			PartGeometry partGeometry = currentPart.GetGeometries().First();
			CadGeometry geometry = partGeometry.Geometry;
			partGeometry.Geometry = currentBrep;
			if (checkPosition && !IsAtSamePosition(currentPart))
			{
				if (restoreGeometry)
				{
					partGeometry.Geometry = geometry;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Moves a member into its own group; for example, reference "A" and member "B" give key
		/// "A-&gt;-&gt;B" holding only "B". Recording the same pair again overwrites that entry.
		/// </summary>
		private void RecordNonMatchingPart(Dictionary<string, List<string>> dictPartsByProperties, string refPartGuid, string keyPart2)
		{
			dictPartsByProperties[refPartGuid + "->->" + keyPart2] = new List<string> { keyPart2 };
			dictPartsByProperties[refPartGuid].Remove(keyPart2);
		}

		/// <summary>
		/// Walks a snapshot of the parts, because parts found in no group are removed from the
		/// project. For each part without a product id that is still in a normal group, the box
		/// from its geometry and effective matrix must equal the stored part item box within
		/// tolerance. Otherwise, unless ForceTheMatch is set, the part is split out as in
		/// RecordNonMatchingPart and a position error is reported.
		/// </summary>
		private void CheckPositions(Dictionary<string, List<string>> dictPartsByProperties, TeklaCam3DImportOptions options)
		{
			if (cam3D == null || cam3D.ProjectStructure.Parts.Count == 0)
			{
				return;
			}
			foreach (Part item in cam3D.ProjectStructure.Parts.ToList())
			{
				if (item.ProductId != -1)
				{
					continue;
				}
				// Only the first group found is tested for the "->->" marker below.
				List<string> list = dictPartsByProperties.Where((KeyValuePair<string, List<string>> kvp) => kvp.Value.Contains(item.Name)).Select((KeyValuePair<string, List<string>> kvp) => kvp.Key).ToList();
				if (list.Count == 0)
				{
					cam3D.ProjectStructure.Parts.Remove(item);
					continue;
				}
				if (list[0].Contains("->->"))
				{
					continue;
				}
				BoundingBox3D boundingBox3D = GetBoundingBox3D(item);
				BoundingBox3D boundingBox3D2 = item.PartItems.First().BoundingBox;
				if (boundingBox3D != null && boundingBox3D2 != null && !boundingBox3D.Equals(boundingBox3D2, tolerance))
				{
					// Only the group whose key equals the part's number is searched, so a part
					// held under another key is not split here.
					foreach (string item2 in dictPartsByProperties.Keys.ToList())
					{
						if (item2 != item.Number)
						{
							continue;
						}
						foreach (string item3 in dictPartsByProperties[item2].ToList())
						{
							if (item3 != item.Name)
							{
								continue;
							}
							if (!options.ForceTheMatch)
							{
								dictPartsByProperties[item2 + "->->" + item.Name] = new List<string> { item.Name };
								string text = dictPartsByProperties[item2].First((string prt) => prt == item.Name);
								dictPartsByProperties[item2].Remove(text);
								errorHandler.GetError(ErrorType.Position, item2, item.Name, null, null);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// False when either box is null; otherwise the computed box and the stored part item box
		/// must agree within tolerance.
		/// </summary>
		private bool IsAtSamePosition(Part part)
		{
			BoundingBox3D boundingBox3D = GetBoundingBox3D(part);
			BoundingBox3D boundingBox3D2 = part.PartItems.First().BoundingBox;
			if (boundingBox3D != null && boundingBox3D2 != null && boundingBox3D.Equals(boundingBox3D2, tolerance))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses folded or unknown geometry, whereas the comparisons use unfolded or unknown
		/// geometry. A null part or unusable geometry gives a default-constructed box, and unusable
		/// geometry also reports a geometry error under the part's number and name.
		/// </summary>
		private BoundingBox3D GetBoundingBox3D(Part part)
		{
			BoundingBox3D boundingBox3D = new BoundingBox3D();
			if (part != null)
			{
				BRep brep = part.GetGeometries().Where((PartGeometry g) => g.DeformationType == GeometryDeformationType.Folded || g.DeformationType == GeometryDeformationType.Unknown).Select((PartGeometry g) => g.Geometry as BRep)
					.FirstOrDefault((BRep b) => b != null);
				if (brep != null && brep.Vertices?.Count != 0 && brep.Faces?.Count != 0 && brep.Edges?.Count != 0)
				{
					Brep eyeshotBrep = EyeshotHelper.ToBrep(brep).Clone() as Brep;
					eyeshotBrep.ColorMethod = colorMethodType.byLayer;
					eyeshotBrep.Color = Color.LightGreen;
					eyeshotBrep.Regen(0.1);
					// The geometry is transformed by the effective matrix before the box is taken,
					// so any change to the part item matrix moves this box.
					Matrix matrix = GetEffectiveMatrix(part);
					eyeshotBrep.TransformBy(new Transformation(matrix.Values));
					eyeshotBrep.Regen(0.1);
					CadPoint3D min = EyeshotHelper.FromPoint3D(eyeshotBrep.BoxMin);
					CadPoint3D max = EyeshotHelper.FromPoint3D(eyeshotBrep.BoxMax);
					boundingBox3D = new BoundingBox3D(min, max);
				}
				else
				{
					ErrorType error = ErrorType.Geometry;
					errorHandler.GetError(error, part.Number, part.Name, null, null);
				}
			}
			return boundingBox3D;
		}

		private Matrix GetEffectiveMatrix(Part part)
		{
			// With no assembly the part item matrix is used on its own.
			Matrix result = new Matrix(4, 4);
			if (part != null)
			{
				result = part.PartItems.First().Matrix;
				Assembly assembly = part.GetAssemblies().FirstOrDefault();
				// With an assembly, the first assembly item's matrix left-multiplies the first
				// part item matrix; further assemblies and items are not used.
				if (assembly != null)
				{
					Matrix matrix = assembly.AssemblyItems.First().Matrix;
					Matrix matrix2 = part.PartItems.First().Matrix;
					result = matrix * matrix2;
				}
			}
			return result;
		}

		/// <summary>
		/// Holds one candidate part's state after the three attempts in MatchByGeometries, shared
		/// by MatchPlate and MatchBeam. It carries the reference data, the current part's shapes,
		/// both alignments, and the backups for restoring the part.
		/// </summary>
		private sealed class MatchResult
		{
			public Part ReferencePart { get; set; }

			public List<PartHole> ReferenceHoles { get; set; }

			public Part CurrentPart { get; set; }

			public bool CurrentPartHasHoles { get; set; }

			public BRep ReferenceBrep { get; set; }

			public Brep ReferenceEyeshotBrep { get; set; }

			public BRep ReferenceBrepAfterTransformation { get; set; }

			/// <summary>
			/// Already aligned by BrepAfterTransformation; CurrentInputBrep is the same shape
			/// before alignment.
			/// </summary>
			public Brep CurrentEyeshotBrep { get; set; }

			public Brep CurrentInputBrep { get; set; }

			/// <summary>
			/// Native copy of the aligned current shape, from which MatchBeam's flip test starts.
			/// </summary>
			public BRep CurrentBrepAfterTransformation { get; set; }

			/// <summary>
			/// The reference's alignment; Transformation below is the current part's alignment.
			/// </summary>
			public Transformation FirstTransformation { get; set; }

			public Transformation Transformation { get; set; }

			/// <summary>
			/// Restored by ApplyPartItem, together with ToolingsBackup, after each failed fit.
			/// </summary>
			public Matrix MatrixBackup { get; set; }

			public PartToolings ToolingsBackup { get; set; }
		}
	}
}
