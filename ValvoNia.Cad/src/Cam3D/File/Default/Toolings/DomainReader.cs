/*
 * Converts the serialized tooling buffers of a _Cam3D into the domain tooling model of a Cam3D.
 * ReadPartToolings and ReadAssemblyToolings walk the buffer lists and send each entry, by its
 * ToolingType, to a type-specific reader that checks the buffer and copies its fields into a new
 * domain object. The entry methods then set the shared Id, ToolingType, Status and Origin and file
 * the result under its part or assembly group. A group is created the first time its id is seen,
 * so entries keep their buffer order within each group. Both entry methods dereference
 * buffer.Toolings and cam3D.Toolings; a reader's ArgumentException stops the walk, and groups
 * added before it stay in place.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
	/// <summary>
	/// Holds no state; every method works only on its arguments, so calls can come in any order.
	/// </summary>
	internal static class DomainReader
	{
		#region Internal Methods
		/// <summary>
		/// Rebuilds cam3D.Toolings.Parts from buffer.Toolings.PartToolings, grouping the converted
		/// toolings by PartId.
		/// </summary>
		internal static void ReadPartToolings(_Cam3D buffer, Cam3D cam3D)
		{
			// A missing Toolings section is an error here, not an empty result, so callers must
			// only invoke this when the buffer carries that section.
			if (buffer.Toolings == null)
			{
				throw new ArgumentNullException("toolings");
			}

			// A null or empty list leaves cam3D.Toolings.Parts as it was; any other list replaces
			// it with a fresh one, discarding earlier part groups.
			if (buffer.Toolings.PartToolings?.Count > 0)
			{
				cam3D.Toolings.Parts = new PartToolingList();
				foreach (_PartTooling buffTooling in buffer.Toolings.PartToolings)
				{
					PartTooling tooling = null;
					ToolingType toolingType;

					// Types without a case here, such as Weld, leave tooling null and the entry is
					// skipped without error.
					switch (toolingType = buffTooling.ToolingType)
					{
						case ToolingType.Contour:
						tooling = ReadPartContour(buffTooling);
						break;
						case ToolingType.Break:
						tooling = ReadPartBreak(buffTooling);
						break;
						case ToolingType.Hole:
						tooling = ReadPartHole(buffTooling);
						break;
						case ToolingType.Scribing:
						tooling = ReadPartScribing(buffTooling);
						break;
						case ToolingType.Leadcut:
						tooling = ReadPartLeadcut(buffTooling);
						break;
						case ToolingType.Milling:
						tooling = ReadPartMilling(buffTooling);
						break;
						case ToolingType.ToolPath:
						tooling = ReadPartToolPath(buffTooling);
						break;
						case ToolingType.Marking:
						tooling = ReadPartMarking(buffTooling);
						break;
						case ToolingType.Macro:
						tooling = ReadPartMacro(buffTooling);
						break;
						case ToolingType.Fold:
						tooling = ReadPartFold(buffTooling);
						break;
						case ToolingType.Chamfer:
						tooling = ReadPartChamfer(buffTooling);
						break;
						case ToolingType.Cambering:
						tooling = ReadPartCamber(buffTooling);
						break;
						case ToolingType.Shortening:
						tooling = ReadPartShortening(buffTooling);
						break;
					}

					// The readers copy only type-specific fields, so the common header fields are
					// set once here for every kind.
					if (tooling != null)
					{
						tooling.Id = buffTooling.Id;
						tooling.ToolingType = buffTooling.ToolingType;
						tooling.Status = buffTooling.Status;
						tooling.Origin = buffTooling.Origin;

						// Entries with PartIds 5, 7, 5 give two groups: group 5 is created for the
						// first entry and later gets the third, and group 7 holds the second.
						PartToolings parts = cam3D.Toolings.Parts.FindByPartId(buffTooling.PartId);
						if (parts == null)
						{
							parts = new PartToolings(buffTooling.PartId);
							cam3D.Toolings.Parts.Add(parts);
						}
						parts.Add(tooling);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds cam3D.Toolings.Assemblies from buffer.Toolings.AssemblyToolings, grouping
		/// converted toolings by AssemblyId, in the same way ReadPartToolings groups by part.
		/// </summary>
		internal static void ReadAssemblyToolings(_Cam3D buffer, Cam3D cam3D)
		{
			if (buffer.Toolings == null)
			{
				throw new ArgumentNullException("toolings");
			}

			// As with parts, an empty or null list keeps the existing Assemblies; a non-empty one
			// replaces them.
			if (buffer.Toolings.AssemblyToolings?.Count > 0)
			{
				cam3D.Toolings.Assemblies = new AssemblyToolingList();
				foreach (_AssemblyTooling buffTooling in buffer.Toolings.AssemblyToolings)
				{
					AssemblyTooling tooling = null;

					// Weld is the only assembly type converted; entries of any other type yield
					// null and are dropped.
					if (buffTooling.ToolingType == ToolingType.Weld)
					{
						tooling = ReadAssemblyWelds(buffTooling);
					}

					if (tooling != null)
					{
						tooling.Id = buffTooling.Id;
						tooling.ToolingType = buffTooling.ToolingType;
						tooling.Status = buffTooling.Status;
						tooling.Origin = buffTooling.Origin;

						// The lookup-then-create step keeps one AssemblyToolings per AssemblyId,
						// with entries in buffer order.
						AssemblyToolings assemblies = cam3D.Toolings.Assemblies.FindByAssemblyId(buffTooling.AssemblyId);
						if (assemblies == null)
						{
							assemblies = new AssemblyToolings(buffTooling.AssemblyId);
							cam3D.Toolings.Assemblies.Add(assemblies);
						}
						assemblies.Add(tooling);
					}
				}
			}
		}


		/// <summary>
		/// Every reader follows one contract: it accepts only a buffer whose ToolingType and
		/// runtime class both match its kind, and it returns a new domain object without the common
		/// header fields.
		/// </summary>
		public static PartTooling ReadPartContour(_PartTooling _tooling)
		{
			// The null test comes first, so the short-circuit keeps the later tests from
			// dereferencing a null buffer; a buffer of the right class but the wrong ToolingType
			// is still rejected.
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Contour) || ((_tooling is _PartContour) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartContour buffer = (_PartContour)_tooling;
			PartContour ret = new PartContour();

			// A null Contour leaves the new object's Contour at whatever the PartContour
			// constructor sets.
			if (buffer.Contour != null)
			{
				ret.Contour = (Path3D)buffer.Contour.Clone();
			}
			ret.Plane = buffer.Plane;
			ret.Type = buffer.Type;
			ret.Process = buffer.Process;

			// String.Clone returns the same instance, so this stores the buffer's string itself;
			// the null guard keeps the call from throwing.
			if (buffer.ToolCode != null)
			{
				ret.ToolCode = (string)buffer.ToolCode.Clone();
			}

			return ret;
		}

		/// <summary>
		/// Only four values are copied, through an object initializer; Break buffers carry no path
		/// or text to guard.
		/// </summary>
		public static PartTooling ReadPartBreak(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Break) || ((_tooling is _PartBreak) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartBreak buffer = (_PartBreak)_tooling;
			PartBreak ret = new PartBreak()
			{
				Type = buffer.Type,
				Side = buffer.Side,
				WebAngle = buffer.WebAngle,
				FlangeAngle = buffer.FlangeAngle
			};

			return ret;
		}
		/// <summary>
		/// Builds a PartHole from scalar fields, optional reference points, a matrix type and a
		/// list of hole options.
		/// </summary>
		public static PartTooling ReadPartHole(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Hole) || ((_tooling is _PartHole) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartHole buffer = (_PartHole)_tooling;

			PartHole ret = new PartHole();

			if (ret.Matrix != null)
			{
				buffer.Matrix = ret.Matrix.Type;
			}
			// Reference points exist only when the buffer has a Point; the new hole is passed in
			// first, which ties the RefPoints to the hole that owns them.
			if (buffer.Point != null)
			{
				ret.RefPoints = new PartHoleRefPoints(ret, buffer.Plane, buffer.Reference, (Point3D)buffer.Point.Clone(), 0);
			}
			// This step makes a matrix always exist before its Type is set on the next line, using
			// a rectangle matrix when the constructor provides none.
			if (ret.Matrix == null)
			{
				ret.Matrix = new PartHoleRectangleMatrix();
			}
			ret.Matrix.Type = buffer.Matrix;

			ret.Type = buffer.Type;
			ret.Depth = buffer.Depth;
			ret.Geometry = buffer.Geometry;
			ret.Process = buffer.Process;
			ret.ToolNumber = buffer.ToolNumber;
			ret.Angle = buffer.Angle;
			ret.Length = buffer.Length;
			if (buffer.ToolCode != null)
			{
				ret.ToolCode = buffer.ToolCode;
			}
			ret.Width = buffer.Width;
			ret.Diameter = buffer.Diameter;

			if ((buffer.Parameters?.Length > 0))
			{

				for (int i = 0; i < buffer.Parameters.Length; i++)
				{
					ret.Parameters[i] = buffer.Parameters[i];
				}
			}

			ret.Quality = buffer.Quality;

			#region From V3.5

			// These three values are copied without checks, so buffers that lack them pass their
			// defaults through.
			ret.SlopedAngle = buffer.SlopedAngle;
			ret.UnitQuantity = buffer.UnitQuantity;
			ret.SlopedAngleStart = buffer.SlopedAngleStart;

			// Each buffer option becomes a new PartHoleOption with six copied fields, added in
			// buffer order; a null or empty buffer list leaves Options as constructed.
			if ((buffer.Options?.Count > 0))
			{
				if (ret.Options == null)
				{
					ret.Add(new PartHoleOptions());
				}
				foreach (_PartHoleOption buffOption in buffer.Options)
				{
					PartHoleOption option = new PartHoleOption();
					option.Diameter = buffOption.Diameter;
					option.Status = buffOption.Status;
					option.Depth = buffOption.Depth;
					option.Type = buffOption.Type;
					option.Step = buffOption.Step;
					option.Side = buffOption.Side;

					ret.Options.Add(option);
				}
			}

			#endregion

			return ret;
		}
		/// <summary>
		/// Copies a scribing, taking over its path and tool description only when they are present.
		/// </summary>
		public static PartTooling ReadPartScribing(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Scribing) || ((_tooling is _PartScribing) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartScribing buffer = (_PartScribing)_tooling;
			PartScribing ret = new PartScribing();

			if (buffer.Path != null)
			{
				ret.Path = (Path3D)buffer.Path.Clone();
			}
			ret.Depth = buffer.Depth;

			if (buffer.ToolDescription != null)
			{
				ret.ToolDescription = (string)buffer.ToolDescription.Clone();
			}

			ret.Reference = buffer.Reference;
			ret.Plane = buffer.Plane;
			ret.Process = buffer.Process;
			ret.ProcessQuality = buffer.ProcessQuality;
			ret.Type = buffer.Type;

			return ret;
		}
		/// <summary>
		/// Copies the lead-in and lead-out settings of a lead cut; apart from Path, every value is
		/// taken over directly.
		/// </summary>
		public static PartTooling ReadPartLeadcut(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Leadcut) || ((_tooling is _PartLeadcut) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartLeadcut buffer = (_PartLeadcut)_tooling;
			PartLeadcut ret = new PartLeadcut();

			if (buffer.Path != null)
			{
				ret.Path = (Path3D)buffer.Path.Clone();
			}
			ret.IsInner = buffer.IsInner;
			ret.Position = buffer.Position;
			ret.ReverseArcs = buffer.ReverseArcs;
			ret.LeadOutType = buffer.LeadOutType;
			ret.LeadInType = buffer.LeadInType;
			ret.LeadInDimension = buffer.LeadInDimension;
			ret.LeadOutDimension = buffer.LeadOutDimension;
			ret.AutomaticLeadIn = buffer.AutomaticLeadIn;
			ret.Sequence = buffer.Sequence;
			ret.Group = buffer.Group;
			ret.Process = buffer.Process;
			ret.Compensation = buffer.Compensation;
			ret.Plane = buffer.Plane;
			return ret;
		}
		/// <summary>
		/// Copies a milling pass: path, type, depth, offset, tool description and plane.
		/// </summary>
		public static PartTooling ReadPartMilling(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Milling) || ((_tooling is _PartMilling) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartMilling buffer = (_PartMilling)_tooling;
			PartMilling ret = new PartMilling();

			if (buffer.Path != null)
			{
				ret.Path = (Path3D)buffer.Path.Clone();
			}
			ret.Type = buffer.Type;
			ret.Depth = buffer.Depth;
			ret.Offset = buffer.Offset;
			if (buffer.ToolDescription != null)
			{
				ret.ToolDescription = (string)buffer.ToolDescription.Clone();
			}
			ret.Plane = buffer.Plane;
			return ret;
		}
		/// <summary>
		/// Copies a free tool path; Path and Code are taken only when non-null, and all other
		/// settings are assigned directly, whatever their value.
		/// </summary>
		public static PartTooling ReadPartToolPath(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.ToolPath) || ((_tooling is _PartToolPath) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartToolPath buffer = (_PartToolPath)_tooling;
			PartToolPath ret = new PartToolPath();

			if (buffer.Path != null)
			{
				ret.Path = (Path3D)buffer.Path.Clone();
			}

			ret.Diameter = buffer.Diameter;
			ret.Plane = buffer.Plane;
			ret.Step = buffer.Step;

			if (buffer.Code != null)
			{
				ret.Code = (string)buffer.Code.Clone();
			}

			ret.Depth = buffer.Depth;
			ret.Sequence = buffer.Sequence;
			ret.Group = buffer.Group;
			ret.Safe = buffer.Safe;
			ret.Process = buffer.Process;
			ret.Speed = buffer.Speed;
			ret.Auxiliary = buffer.Auxiliary;
			ret.Compensation = buffer.Compensation;
			return ret;
		}
		/// <summary>
		/// Copies a marking, whose location is a single point rather than a path, together with its
		/// text and its layout values.
		/// </summary>
		public static PartTooling ReadPartMarking(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Marking) || ((_tooling is _PartMarking) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartMarking buffer = (_PartMarking)_tooling;
			PartMarking ret = new PartMarking();

			if (buffer.Point != null)
			{
				ret.Point = (Point3D)buffer.Point.Clone();
			}
			if (buffer.Text != null)
			{
				ret.Text = (string)buffer.Text.Clone();
			}

			ret.Plane = buffer.Plane;
			ret.ProcessQuality = buffer.ProcessQuality;
			ret.Type = buffer.Type;
			ret.Angle = buffer.Angle;
			ret.Height = buffer.Height;
			ret.Process = buffer.Process;
			ret.Depth = buffer.Depth;

			return ret;
		}
		/// <summary>
		/// Copies a macro call: its names, its type and a parameter dictionary keyed by string.
		/// </summary>
		public static PartTooling ReadPartMacro(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Macro) || ((_tooling is _PartMacro) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartMacro buffer = (_PartMacro)_tooling;
			PartMacro ret = new PartMacro();

			ret.Name = buffer.Name;
			ret.Type = buffer.Type;
			ret.OriginName = buffer.OriginName;

			// A null Parameters stays null, while a present but empty one becomes an empty
			// PartMacroParameters, so the two cases remain distinct after reading.
			if (buffer.Parameters != null)
			{
				ret.Parameters = new PartMacroParameters();

				if (buffer.Parameters.Dictionary?.Count > 0)
				{
					foreach (string parameter in buffer.Parameters.Dictionary.Keys)
					{
						// Keys come from a dictionary and so are unique, which keeps Add from
						// throwing on a duplicate; each key is cloned and each value is copied as
						// stored.
						ret.Parameters.Dictionary.Add((string)parameter.Clone(), buffer.Parameters.Dictionary[parameter]);
					}
				}
			}

			ret.Process = buffer.Process;
			return ret;
		}

		/// <summary>
		/// Copies a fold: its fold line when present, plus radius, plane, type and angle.
		/// </summary>
		public static PartTooling ReadPartFold(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Fold) || ((_tooling is _PartFold) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartFold buffer = (_PartFold)_tooling;
			PartFold ret = new PartFold();

			if (buffer.FoldLine != null)
			{
				ret.FoldLine = (Path3D)buffer.FoldLine.Clone();
			}
			ret.Radius = buffer.Radius;
			ret.Plane = buffer.Plane;
			ret.Type = buffer.Type;
			ret.Angle = buffer.Angle;

			return ret;
		}
		/// <summary>
		/// Copies the chamfer geometry and its links to other toolings by LeadcutId and ContourId,
		/// which are taken over as stored.
		/// </summary>
		public static PartTooling ReadPartChamfer(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Chamfer) || ((_tooling is _PartChamfer) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartChamfer buffer = (_PartChamfer)_tooling;
			PartChamfer ret = new PartChamfer();

			ret.Angle2 = buffer.Angle2;
			ret.ReducHeight1 = buffer.ReducHeight1;
			ret.HeelPosition = buffer.HeelPosition;
			ret.HeelHeight = buffer.HeelHeight;
			ret.ReducAngle1 = buffer.ReducAngle1;
			ret.ReducAngle2 = buffer.ReducAngle2;
			ret.Radius = buffer.Radius;
			ret.Angle = buffer.Angle;
			ret.Side = buffer.Side;
			ret.Process = buffer.Process;
			ret.LeadcutId = buffer.LeadcutId;
			ret.Edge = buffer.Edge;
			ret.Type = buffer.Type;
			ret.ContourId = buffer.ContourId;
			ret.ReducHeight2 = buffer.ReducHeight2;
			ret.HeelWidth = buffer.HeelWidth;

			if (ret.CurvesId != null)
			{
				ret.CurvesId = new List<int>();

				foreach (int id in buffer.CurvesId)
				{
					ret.CurvesId.Add(id);
				}
			}
			return ret;
		}
		/// <summary>
		/// Cambering carries only Deflection; the shared header fields are added by
		/// ReadPartToolings.
		/// </summary>
		public static PartTooling ReadPartCamber(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Cambering) || ((_tooling is _PartCambering) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartCambering buffer = (_PartCambering)_tooling;
			PartCambering ret = new PartCambering()
			{
				Deflection = buffer.Deflection,
			};
			return ret;
		}
		/// <summary>
		/// Shortening carries only Amount; as with the other readers, the shared header fields are
		/// filled in by the caller.
		/// </summary>
		public static PartTooling ReadPartShortening(_PartTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Shortening) || ((_tooling is _PartShortening) == false))
			{
				throw new ArgumentException("badType");
			}

			_PartShortening buffer = (_PartShortening)_tooling;
			PartShortening ret = new PartShortening()
			{
				Amount = buffer.Amount,
			};
			return ret;
		}


		/// <summary>
		/// Builds an AssemblyWeld from its identifiers, its two symbol lines, two shape lines and a
		/// tail.
		/// </summary>
		public static AssemblyTooling ReadAssemblyWelds(_AssemblyTooling _tooling)
		{
			if ((_tooling == null) || (_tooling.ToolingType != ToolingType.Weld) || ((_tooling is _AssemblyWeld) == false))
			{
				throw new ArgumentException("badType");
			}

			_AssemblyWeld buffer = (_AssemblyWeld)_tooling;
			// The initializer sets the weld's own scalar and identifier values before any child
			// object is made, so each child built below gets a fully set parent.
			AssemblyWeld ret = new AssemblyWeld()
			{
				Numbers = buffer.Numbers,
				Guids = buffer.Guids,
				AssemblyItemId = buffer.AssemblyItemId,
				MainPartId = buffer.MainPartId,
				MainPartItemId = buffer.MainPartItemId,
				SecondaryPartId = buffer.SecondaryPartId,
				SecondaryPartItemId = buffer.SecondaryPartItemId,
				Length = buffer.Length,
				Around = buffer.Around,
				Shop = buffer.Shop,
				UseAiscSymbol = buffer.UseAiscSymbol,
			};

			// Each child line is built with the new weld as owner and its fields are then copied
			// one by one; buffer.AboveLine is dereferenced without a check, so it must be present.
			ret.AboveLine = new AssemblyWeldLine(ret);
			ret.AboveLine.Prefix = buffer.AboveLine.Prefix;
			ret.AboveLine.Type = buffer.AboveLine.Type;
			ret.AboveLine.Size = buffer.AboveLine.Size;
			ret.AboveLine.Angle = buffer.AboveLine.Angle;
			ret.AboveLine.Contour = buffer.AboveLine.Contour;
			ret.AboveLine.Finish = buffer.AboveLine.Finish;
			ret.AboveLine.Root = buffer.AboveLine.Root;
			ret.AboveLine.EffectiveThroat = buffer.AboveLine.EffectiveThroat;
			ret.AboveLine.Opening = buffer.AboveLine.Opening;

			// The below line mirrors the above line field for field, and buffer.BelowLine must
			// likewise be non-null.
			ret.BelowLine = new AssemblyWeldLine(ret);
			ret.BelowLine.Prefix = buffer.BelowLine.Prefix;
			ret.BelowLine.Type = buffer.BelowLine.Type;
			ret.BelowLine.Size = buffer.BelowLine.Size;
			ret.BelowLine.Angle = buffer.BelowLine.Angle;
			ret.BelowLine.Contour = buffer.BelowLine.Contour;
			ret.BelowLine.Finish = buffer.BelowLine.Finish;
			ret.BelowLine.Root = buffer.BelowLine.Root;
			ret.BelowLine.EffectiveThroat = buffer.BelowLine.EffectiveThroat;
			ret.BelowLine.Opening = buffer.BelowLine.Opening;

			// Shape is set before the two shape lines are built, and both buffer shape lines are
			// read without null checks.
			ret.Shape = buffer.Shape;
			ret.ShapeAboveLine = new AssemblyWeldShapeLine(ret);
			ret.ShapeAboveLine.NbIncrements = buffer.ShapeAboveLine.NbIncrements;
			ret.ShapeAboveLine.Length = buffer.ShapeAboveLine.Length;
			ret.ShapeAboveLine.Pitch = buffer.ShapeAboveLine.Pitch;

			ret.ShapeBelowLine = new AssemblyWeldShapeLine(ret);
			ret.ShapeBelowLine.NbIncrements = buffer.ShapeBelowLine.NbIncrements;
			ret.ShapeBelowLine.Length = buffer.ShapeBelowLine.Length;
			ret.ShapeBelowLine.Pitch = buffer.ShapeBelowLine.Pitch;

			// The tail also needs buffer.Tail to be non-null, and it receives the new weld as
			// owner.
			ret.Tail = new AssemblyWeldTail(ret);
			ret.Tail.NdtInspection = buffer.Tail.NdtInspection;
			ret.Tail.Process = buffer.Tail.Process;
			ret.Tail.ReferenceText = buffer.Tail.ReferenceText;

			// The two paths are assigned directly, with no Clone and no null guard, unlike the
			// Path3D values in the part readers.
			ret.AbovePath = buffer.AbovePath;
			ret.BelowPath = buffer.BelowPath;

			return ret;
		}
		#endregion
	}
}
