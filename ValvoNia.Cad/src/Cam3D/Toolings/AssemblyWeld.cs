/*
 * Models a weld tooling that joins a main and a secondary part, or sits on one part, by holding
 * their ids, an above and a below weld line with their intermittent shape settings, and the paths
 * each side follows. GetSolids calls GetGeometries, which for each side with a line builds a
 * diamond cross-section from the line size in GetWeldLineSection. It then splits that side's path
 * into welded pieces through GetWeldLineGeometries and GetWeldLineSegments and sweeps the section
 * along each piece. Line, shape-line and tail objects carry a Weld back-reference that the copy
 * constructor re-points to the copy. Lookup helpers resolve the ids through ItemCam3D's project
 * structure and give null while an id is still -1.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	using ValvoNia.Cad.Geometry;
	using ValvoNia.Cad.Geometry.Geometry3D;
	using ValvoNia.Cad.Geometry.Modeling;
	using ValvoNia.Cad.Cam3D.ProjectStructure;

	using ValvoNia.Base.Enums;

	using Jalvavel.Graphics;
	using Jalvavel.Graphics.GraphicsData;
	using Jalvavel.Graphics.Solids;
	using ValvoNia.Cad.Cam3D;

	using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;

	/// <summary>
	/// Weld tooling whose ids use -1 for "not set"; every check in the class treats an id as set
	/// only when it is greater than -1.
	/// </summary>
	[DebuggerDisplay(
		"ID={this.id} | {this.itemType} [Count={this.Count}, " +
		"Type={this.toolingType}, " +
		"MainPartId={this.mainPartId}, " +
		"MainPartItemid={this.mainPartItemId}, " +
		"SecondaryPartId={this.secondaryPartId}, " +
		"SecondaryPartItemId={this.secondaryPartItemId}, " +
		"AssemblyItemId={this.assemblyItemId}]")]
	public sealed class AssemblyWeld :
		AssemblyTooling, System.IEquatable<AssemblyWeld>
	{
		#region Properties

		/// <summary>
		/// Text entries copied and counted by equality; their content is never read here.
		/// </summary>
		private List<string> numbers;

		public List<string> Numbers
		{
			get => this.numbers;
			set => this.numbers = value;
		}

		private List<string> guids;

		public List<string> Guids
		{
			get => this.guids;
			set => this.guids = value;
		}

		#region Scope
		/// <summary>
		/// Id of the assembly item, resolved by GetAssemblyItem in the assembly returned by
		/// GetAssembly.
		/// </summary>
		private int assemblyItemId;

		public int AssemblyItemId
		{
			get => this.assemblyItemId;
			set => this.assemblyItemId = value;
		}

		/// <summary>
		/// Part id looked up in ItemCam3D.ProjectStructure.Parts; together with the item id it
		/// decides IsWeldBetweenParts and IsWeldOnPart.
		/// </summary>
		private int mainPartId;

		public int MainPartId
		{
			get => this.mainPartId;
			set => this.mainPartId = value;
		}

		private int mainPartItemId;

		public int MainPartItemId
		{
			get => this.mainPartItemId;
			set => this.mainPartItemId = value;
		}

		/// <summary>
		/// Stays -1 for a weld on a single part, which alone makes IsWeldOnPart true.
		/// </summary>
		private int secondaryPartId;

		public int SecondaryPartId
		{
			get => this.secondaryPartId;
			set => this.secondaryPartId = value;
		}

		private int secondaryPartItemId;

		public int SecondaryPartItemId
		{
			get => this.secondaryPartItemId;
			set => this.secondaryPartItemId = value;
		}
		#endregion

		#region Geometry

		/// <summary>
		/// Total weld length used by GetWeldLineSegments as the span to fill with chain or
		/// staggered pieces; it is read through the shape line's Weld back-reference, not measured
		/// from the paths.
		/// </summary>
		private double length;

		public double Length
		{
			get => this.length;
			set => this.length = value;
		}

		private bool around;

		public bool Around
		{
			get => this.around;
			set => this.around = value;
		}

		private bool shop;

		public bool Shop
		{
			get => this.shop;
			set => this.shop = value;
		}

		/// <summary>
		/// Only copied by the copy constructor; equality does not compare it.
		/// </summary>
		private bool useAiscSymbol;

		public bool UseAiscSymbol
		{
			get => this.useAiscSymbol;
			set => this.useAiscSymbol = value;
		}

		/// <summary>
		/// The above line's Size sets the cross-section and its Type decides whether the side
		/// counts as active; a Type of None gives no solid.
		/// </summary>
		private AssemblyWeldLine aboveLine;
		public AssemblyWeldLine AboveLine
		{
			get => this.aboveLine;
			set => this.aboveLine = value;
		}

		private AssemblyWeldLine belowLine;
		public AssemblyWeldLine BelowLine
		{
			get => this.belowLine;
			set => this.belowLine = value;
		}

		/// <summary>
		/// Continuous sweeps the whole path; Chain and Staggered cut it into pieces using the
		/// matching shape line.
		/// </summary>
		private AssemblyWeldShape shape;
		public AssemblyWeldShape Shape
		{
			get => this.shape;
			set => this.shape = value;
		}

		/// <summary>
		/// Supplies piece Length, Pitch and NbIncrements for the above side; in Staggered mode its
		/// Length also offsets the below side's first piece.
		/// </summary>
		private AssemblyWeldShapeLine shapeAboveLine;
		public AssemblyWeldShapeLine ShapeAboveLine
		{
			get => this.shapeAboveLine;
			set => this.shapeAboveLine = value;
		}

		private AssemblyWeldShapeLine shapeBelowLine;
		public AssemblyWeldShapeLine ShapeBelowLine
		{
			get => this.shapeBelowLine;
			set => this.shapeBelowLine = value;
		}

		private AssemblyWeldTail tail;

		public AssemblyWeldTail Tail
		{
			get => this.tail;
			set => this.tail = value;
		}

		/// <summary>
		/// Path the above section is swept along; GetGeometries skips the side when it is null or
		/// has no curves.
		/// </summary>
		private Path3D abovePath;

		public Path3D AbovePath
		{
			get => this.abovePath;
			set => this.abovePath = value;
		}

		private Path3D belowPath;

		public Path3D BelowPath
		{
			get => this.belowPath;
			set => this.belowPath = value;
		}

		/// <summary>
		/// Copied by the copy constructor but not used by equality or geometry.
		/// </summary>
		private AssemblyWeldSymbol symbol;
		public AssemblyWeldSymbol Symbol
		{
			get => this.symbol;
			set => this.symbol = value;
		}

		/// <summary>
		/// Other-version member that 116's Tallalor export (Export._AddWeld) tests for null before it looks for a weld's
		/// neighbouring part; nothing in this version sets it. Its type is chosen (a reference text).
		/// </summary>
		public string PartIdRef { get; set; }
		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// Defaults to one above line and a tail, no below line, a continuous shape and Shop true,
		/// so a new weld has one side that yields no solid until its line gets a positive Size and
		/// a Type other than None.
		/// </summary>
		public AssemblyWeld() : base(Cad.Cam3D.ToolingType.Weld)
		{
			this.numbers = new List<string>();
			this.guids = new List<string>();
			this.assemblyItemId = -1;
			this.mainPartId = -1;
			this.mainPartItemId = -1;
			this.secondaryPartId = -1;
			this.secondaryPartItemId = -1;

			this.length = 0;
			this.around = false;
			this.shop = true;
			this.useAiscSymbol = false;
			this.aboveLine = new AssemblyWeldLine(this);
			this.belowLine = null;
			this.shape = AssemblyWeldShape.Continuous;
			this.shapeAboveLine = null;
			this.shapeBelowLine = null;
			this.tail = new AssemblyWeldTail(this);
			this.abovePath = null;
			this.belowPath = null;
			this.symbol = null;
		}

		/// <summary>
		/// Deep-copies the sub-objects and points each copy's Weld back at the new instance, so
		/// GetWeldLineSegments reads the copy's Length rather than the source's; lines absent in
		/// the source stay null here.
		/// </summary>
		public AssemblyWeld(AssemblyWeld clone) : base(clone)
		{
			// string.Clone returns the same instance, so only the lists are new and the strings
			// are shared.
			this.numbers = new List<string>();
			foreach (string number in clone.Numbers)
				this.numbers.Add((string)number.Clone());

			this.guids = new List<string>();
			foreach (string guid in clone.Guids)
				this.guids.Add((string)guid.Clone());

			this.assemblyItemId = clone.AssemblyItemId;

			this.mainPartId = clone.MainPartId;
			this.mainPartItemId = clone.MainPartItemId;
			this.secondaryPartId = clone.SecondaryPartId;
			this.secondaryPartItemId = clone.SecondaryPartItemId;

			this.length = clone.Length;
			this.around = clone.Around;
			this.shop = clone.Shop;
			this.useAiscSymbol = clone.UseAiscSymbol;

			if (clone.AboveLine != null)
			{
				this.aboveLine = (AssemblyWeldLine)clone.AboveLine.Clone();
				this.aboveLine.Weld = this;
			}

			if (clone.BelowLine != null)
			{
				this.belowLine = (AssemblyWeldLine)clone.BelowLine.Clone();
				this.belowLine.Weld = this;
			}

			this.shape = clone.Shape;

			if (clone.ShapeAboveLine != null)
			{
				this.shapeAboveLine = (AssemblyWeldShapeLine)clone.ShapeAboveLine.Clone();
				this.shapeAboveLine.Weld = this;
			}

			if (clone.ShapeBelowLine != null)
			{
				this.shapeBelowLine = (AssemblyWeldShapeLine)clone.ShapeBelowLine.Clone();
				this.shapeBelowLine.Weld = this;
			}

			if (clone.Tail != null)
			{
				this.tail = (AssemblyWeldTail)clone.Tail.Clone();
				this.tail.Weld = this;
			}

			// Paths and the symbol are cloned only when present and left null otherwise.
			this.abovePath = null;
			if (clone.AbovePath != null)
				this.abovePath = (Path3D)clone.AbovePath.Clone();

			this.belowPath = null;
			if (clone.BelowPath != null)
				this.belowPath = (Path3D)clone.BelowPath.Clone();

			this.symbol = null;
			if (clone.Symbol != null)
				this.symbol = (AssemblyWeldSymbol)clone.Symbol.Clone();
		}

		public override object Clone() => new AssemblyWeld(this);
		#endregion

		#region Public methods
		#region IEquatable and operators
		/// <summary>
		/// Two nulls are equal and one null is unequal; otherwise the ids, flags, Length and Shape
		/// must match and the line, shape-line, tail and path members are compared with their own
		/// == operators.
		/// </summary>
		public static bool operator ==(AssemblyWeld left, AssemblyWeld right)
		{
			if ((object)left == null && (object)right == null)
				return true;

			if ((object)left == null || (object)right == null)
				return false;

			// Numbers and Guids are compared by Count only, so two welds with different entries of
			// the same count compare equal; Symbol and UseAiscSymbol take no part.
			if (left.AssemblyItemId == right.AssemblyItemId &&
					left.Around == right.Around &&
					left.Shop == right.Shop &&
					left.MainPartItemId == right.MainPartItemId &&
					left.MainPartId == right.MainPartId &&
					left.SecondaryPartItemId == right.SecondaryPartItemId &&
					left.AboveLine == right.AboveLine &&
					left.SecondaryPartId == right.SecondaryPartId &&
					left.Length == right.Length &&
					left.BelowLine == right.BelowLine &&
					left.Shape == right.Shape &&
					left.ShapeAboveLine == right.ShapeAboveLine &&
					left.ShapeBelowLine == right.ShapeBelowLine &&
					left.Tail == right.Tail &&
					left.AbovePath == right.AbovePath &&
					left.BelowPath == right.BelowPath &&
					left.Numbers?.Count == right.Numbers?.Count &&
					left.Guids.Count == right.Guids?.Count)
				return true;

			return false;
		}
		public static bool operator !=(AssemblyWeld left, AssemblyWeld right) => !(left == right);
		public bool Equals(AssemblyWeld other) => this == other;
		public override bool Equals(object other) => other is AssemblyWeld && this == (AssemblyWeld)other;
		/// <summary>
		/// Delegates to the base hash code rather than to the fields compared by ==.
		/// </summary>
		public override int GetHashCode() => base.GetHashCode();
		#endregion

		/// <summary>
		/// The above and below sides follow the same steps: build the section, split the path,
		/// shorten open pieces and sweep the section into one PartSolid3D per piece tagged with
		/// this tooling's id; a side lacking a section or a path adds nothing.
		/// </summary>
		protected override List<PartSolid3D> GetGeometries(double precision = 1e-6)
		{
			List<PartSolid3D> weldSections = new List<PartSolid3D>();

			#region Above line
			if (this.aboveLine != null)
			{
				// Null when the line has no positive Size or its Type is None, which makes the
				// side contribute no solid.
				Path3D weldSection = this.GetWeldLineSection(this.aboveLine);
				if (weldSection != null && weldSection.Curves != null && weldSection.Curves.Count > 0 &&
						this.abovePath != null && this.abovePath.Curves?.Count > 0)
				{
					List<Path3D> weldLines =
						this.GetWeldLineGeometries(path: this.abovePath,
						                           shape: this.shape,
						                           lineShape: this.shapeAboveLine,
						                           isAbove: true);
					if (weldLines != null && weldLines.Count > 0)
					{
						foreach (Path3D weldLine in weldLines)
						{
							#region Scale the section on start and end for open paths
							// On an open piece the first segment's start is moved forward by half
							// its Direction and the last segment's end back by half, pulling both
							// ends inward; closed pieces are left whole.
							if (!weldLine.IsClosed())
							{
								Segment3D firstSegment = weldLine.Curves[0] as Segment3D;
								if (firstSegment != null)
									firstSegment.StartPoint.TransformBy(new Translation3D(0.5 * firstSegment.Direction).Matrix);

								Segment3D lastSegment = weldLine.Curves[weldLine.Curves.Count - 1] as Segment3D;
								if (lastSegment != null)
									lastSegment.EndPoint.TransformBy(new Translation3D(-0.5 * lastSegment.Direction).Matrix);
							}
							#endregion

							#region Solid
							// The piece becomes the extrusion path and the diamond section becomes
							// the face, which is then rounded to the given precision.
							PartSolid3D weldLineSection = new PartSolid3D(ValvoNia.Cad.Geometry.GeometryType.Weld);
							weldLineSection.Solid.Extrusion = weldLine;
							weldLineSection.Solid.Plane = PlanarSurface.XY;
							weldLineSection.Id = this.id;

							weldLineSection.Solid.Face = new Face3D(weldSection);
							weldLineSection.Solid.Face.Round(precision: precision);

							weldSections.Add(weldLineSection);
							#endregion
						}
					}
				}
			}
			#endregion

			#region Below line
			if (this.belowLine != null)
			{
				// Same steps as the above side, using belowPath and shapeBelowLine and passing
				// isAbove false so Staggered pieces are offset.
				Path3D weldSection = this.GetWeldLineSection(this.belowLine);
				if (weldSection != null && weldSection.Curves != null && weldSection.Curves.Count > 0 &&
						this.belowPath != null && this.belowPath.Curves?.Count > 0)
				{
					List<Path3D> weldLines =
						this.GetWeldLineGeometries(path: this.belowPath,
						                           shape: this.shape,
						                           lineShape: this.shapeBelowLine,
						                           isAbove: false);
					if (weldLines != null && weldLines.Count > 0)
					{
						foreach (Path3D weldLine in weldLines)
						{
							#region Scale the section on start and end for open paths
							if (!weldLine.IsClosed())
							{
								Segment3D firstSegment = weldLine.Curves[0] as Segment3D;
								if (firstSegment != null)
									firstSegment.StartPoint.TransformBy(new Translation3D(0.5 * firstSegment.Direction).Matrix);

								Segment3D lastSegment = weldLine.Curves[weldLine.Curves.Count - 1] as Segment3D;
								if (lastSegment != null)
									lastSegment.EndPoint.TransformBy(new Translation3D(-0.5 * lastSegment.Direction).Matrix);
							}
							#endregion

							#region Solid
							PartSolid3D weldLineSection = new PartSolid3D(ValvoNia.Cad.Geometry.GeometryType.Weld);
							weldLineSection.Solid.Extrusion = weldLine;
							weldLineSection.Solid.Plane = PlanarSurface.XY;
							weldLineSection.Id = this.id;

							weldLineSection.Solid.Face = new Face3D(weldSection);
							weldLineSection.Solid.Face.Round(precision: precision);
							
							weldSections.Add(weldLineSection);
							#endregion
						}
					}
				}
			}
			#endregion

			return weldSections;
		}

		#region Weld line
		/// <summary>
		/// Builds a closed diamond in the XZ plane through (0,0,s), (s,0,0), (0,0,-s) and (-s,0,0)
		/// with s the line Size; for Size 5 its diagonals are 10 long. It returns null for a null
		/// line, a Size of 0 or less, or a Type of None.
		/// </summary>
		public Path3D GetWeldLineSection(AssemblyWeldLine line)
		{
			Path3D section = new Path3D();

			if (line != null && line.Size > 0)
			{
				if (line.Type != AssemblyWeldType.None)
				{
					section.Curves.Add(
						new Segment3D(0, 0, line.Size,
						              line.Size, 0, 0));
					section.Curves.Add(
						new Segment3D(line.Size, 0, 0,
						              0, 0, -1 * line.Size));
					section.Curves.Add(
						new Segment3D(0, 0, -1 * line.Size,
						              -1 * line.Size, 0, 0));
					section.Curves.Add(
						new Segment3D(-1 * line.Size, 0, 0,
						              0, 0, line.Size));
				}
			}

			if (section.Curves != null && section.Curves.Count > 0)
				return section;

			return null;
		}

		/// <summary>
		/// Obtains the weld line geometries of a path given the shape 
		/// </summary>
		/// <param name="path">Scope path</param>
		/// <param name="shape">Shape of the weld</param>
		/// <param name="lineShape">Shape of the line</param>
		/// <param name="isAbove">Flag to indicate if it is an above or below weld line</param>
		/// <returns>Weld line path segments</returns>
		public List<Path3D> GetWeldLineGeometries(Path3D path, AssemblyWeldShape shape, AssemblyWeldShapeLine lineShape, bool isAbove = true)
		{
			// Continuous, any other shape besides Chain and Staggered, and a null or empty
			// interval list all return a single clone of the whole path.
			if (shape != AssemblyWeldShape.Continuous)
			{
				if (shape == AssemblyWeldShape.Chain || shape == AssemblyWeldShape.Staggered)
				{
					List<Tuple<double, double>> weldSegments =
						this.GetWeldLineSegments(shape: shape, lineShape: lineShape, isAbove: isAbove);

					if (weldSegments != null && weldSegments.Count > 0)
					{
						#region Extract segments
						List<Path3D> segmentedWeldLines = new List<Path3D>();
						List<ICurve3D> extractedSegments;

						double after;
						double before;

						// Works on a clone so the weld's own path is not polygonized; arcs become
						// chords so each curve can be cast to Segment3D below.
						Path3D toSegment = (Path3D)path.Clone();

						if (toSegment.ContainArcs())
							toSegment.Polygonize(ValvoNia.Base.Param.UnpolygonizeArcChordal);

						// Each interval is a start and end distance along the path; 'before' holds
						// the length of curves already passed and 'after' the length already
						// extracted for this interval, with 0.01 used as tolerance.
						foreach (Tuple<double, double> weldSegment in weldSegments)
						{
							after = 0;
							before = 0;
							extractedSegments = new List<ICurve3D>();
							foreach (var curve in toSegment.Curves)
							{
								Segment3D segment = (Segment3D)curve;

								// The curve is used when the point Item1 + after lies in [before -
								// 0.01, before + length - 0.01). For curves of length 30 and 40
								// and the interval (20, 50), the first curve gives 20..30 with
								// after = 10, the second gives 0..20 along it, and the loop then
								// breaks.
								if (weldSegment.Item1 + after >= before - 0.01 &&
										weldSegment.Item1 + after < before + segment.Length - 0.01)
								{
									// The first piece of an interval is always taken; later pieces
									// only while more than 0.01 of the interval remains.
									if (after < 0.01 ||
											(after > 0.01 && weldSegment.Item2 - weldSegment.Item1 - after > 0.01))
									{
										Segment3D subsegment = new Segment3D();
										subsegment.StartPoint = segment.StartPoint + segment.Direction * (weldSegment.Item1 + after - before);

										if (weldSegment.Item2 >= before + segment.Length - 0.01)
										{
											// the weld goes on past the end of the current line element
											subsegment.EndPoint = segment.EndPoint;
											before += segment.Length;
											after += subsegment.Length;
										}
										else
										{
											// if the end falls inside the current line element
											subsegment.EndPoint = subsegment.StartPoint + segment.Direction * (weldSegment.Item2 - weldSegment.Item1 - after);
											before += segment.Length;
										}

										extractedSegments.Add(subsegment);
									}
									else
										before += segment.Length;

									// Stops scanning curves once the interval end lies before the
									// accumulated length.
									if (weldSegment.Item2 < before - 0.01)
										break;
								}
								else
									before += segment.Length;
							}

							// An interval that hits no curve adds no path; the flag passed is
							// false only when the source path is closed and exactly one interval
							// was produced.
							if (extractedSegments != null && extractedSegments.Count > 0)
								segmentedWeldLines.Add(new Path3D(extractedSegments, !path.IsClosed() || weldSegments.Count != 1));
						}

						return segmentedWeldLines;
						#endregion
					}
				}
			}

			return new List<Path3D>() { (Path3D)path.Clone() };
		}

		/// <summary>
		/// Calculates the weld line segments for the desired path
		/// </summary>
		/// <param name="shape">Weld line shape</param>
		/// <param name="lineShape">Weld line shape line</param>
		/// <param name="isAbove">Above flag to indicate what line is being processed</param>
		/// <returns>List of segments (start and end) that define the line</returns>
		public List<Tuple<double, double>> GetWeldLineSegments(AssemblyWeldShape shape, AssemblyWeldShapeLine lineShape, bool isAbove = true)
		{
			// Null for a missing shape line or one with no Weld, which makes GetWeldLineGeometries
			// fall back to the whole path.
			if (lineShape != null)
			{
				if (lineShape.Weld != null)
				{
					double weldLenght = lineShape.Weld.Length;

					if (shape == AssemblyWeldShape.Continuous)
						return new List<Tuple<double, double>>() { new Tuple<double, double>(0, weldLenght) };

					// A piece length or pitch under 0.01 means one piece covering the full length.
					if (lineShape.Length < 0.01 || lineShape.Pitch < 0.01)
						return new List<Tuple<double, double>>() { new Tuple<double, double>(0, weldLenght) };

					#region Get points
					double start = 0,
					       end,
					       initialOffset = 0;

					// Staggered below pieces start after one above piece; for an above piece
					// Length of 20, the example above becomes (20,40), (70,90) and so on.
					if (shape == AssemblyWeldShape.Staggered)
					{
						if (!isAbove)
						{
							initialOffset += lineShape.Weld.shapeAboveLine.Length;
							start = initialOffset;
						}
					}

					List<Tuple<double, double>> weldLineSegments =
						new List<Tuple<double, double>>();

					int iteration = 0;
					// NbIncrements of 0 places pieces until Length is reached; a positive value
					// caps the number of pieces.
					while (start < weldLenght &&
					       ((lineShape.NbIncrements > 0 && iteration < lineShape.NbIncrements) ||
					        lineShape.NbIncrements == 0))
					{
						iteration++;

						initialOffset = start;

						// A piece that would reach within 0.01 of the end is cut at Length and
						// ends the loop.
						if (initialOffset + lineShape.Length > weldLenght - 0.01)
						{
							// cut the last element and finish
							weldLineSegments.Add(new Tuple<double, double>(initialOffset, weldLenght));
							start = weldLenght;
						}
						else
						{
							end = initialOffset + lineShape.Length;
							weldLineSegments.Add(new Tuple<double, double>(initialOffset, end));
							// The next piece starts one Pitch after this piece's end, so Pitch is
							// the gap between pieces.
							start = end + lineShape.Pitch;
						}
					}
					#endregion

					return weldLineSegments;
				}
			}

			return null;
		}
		#endregion

		public override bool HasSolidPrecision() => false;

		/// <summary>
		/// Sweeps each geometry at precision 0.01 into a cyan tooling solid with precision type
		/// None, marked virtual when the status is DoNotMachine.
		/// </summary>
		protected override List<SolidData> GetSolids()
		{
			List<SolidData> datas = new List<SolidData>();
			List<PartSolid3D> solidGeometries;

			#region Solid
			solidGeometries = GetGeometries(0.01);
			if (solidGeometries != null && solidGeometries.Count > 0)
			{
				SolidData solidData;
				SweptSolid weldSolid;

				foreach (PartSolid3D geometry in solidGeometries)
				{
					solidData = new SolidData();
					weldSolid = new SweptSolid(geometry.Solid);

					solidData.ElementData.Id = this.id;
					solidData.ElementData.Subtype = ElementSubtype.WeldTooling;
					solidData.Solid = weldSolid;
					solidData.ElementData.Face = ElementFace.Unknown;
					solidData.ElementData.IsVirtual = (this.status == ToolingStatus.DoNotMachine);
					solidData.ElementData.Color = System.Drawing.Color.Cyan;
					solidData.ElementData.Precision = PrecisionType.None;
					solidData.ElementData.Type = ElementType.Tooling;

					datas.Add(solidData);
				}
			}
			#endregion

			return datas;
		}

		#region Is between parts
		/// <summary>
		/// Checks if the weld is between parts
		/// </summary>
		/// <returns>True if se weld is between parts</returns>
		public bool IsWeldBetweenParts()
		{
			if (this.mainPartId > -1)
			{
				if (this.secondaryPartId > -1)
				{
					if (this.mainPartItemId > -1 && this.secondaryPartItemId > -1)
					{
						if (this.mainPartId != this.secondaryPartId)
							return true;
						else
						{
							if (this.mainPartItemId != this.secondaryPartItemId)
								return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// True when no secondary part is set or both ids match; a weld can satisfy neither this
		/// nor IsWeldBetweenParts, for example with different part ids while an item id is -1.
		/// </summary>
		public bool IsWeldOnPart() => this.secondaryPartId == -1 ||
									  (this.mainPartId == this.secondaryPartId && this.mainPartItemId == this.secondaryPartItemId);
		#endregion

		#region Line size/length
		/// <summary>
		/// True when exactly one side has a line whose Type is not None; a missing line counts the
		/// same as one of Type None.
		/// </summary>
		public bool IsSingleWeldLine()
		{
			return this.aboveLine != null && this.aboveLine.Type != AssemblyWeldType.None &&
				   (this.belowLine == null || (this.belowLine != null && this.belowLine.Type == AssemblyWeldType.None)) ||
				   (this.belowLine != null && this.belowLine.Type != AssemblyWeldType.None &&
				    (this.aboveLine == null || (this.aboveLine != null && this.aboveLine.Type == AssemblyWeldType.None)));
		}

		/// <summary>
		/// Also true when neither side has an active line, since it is only the negation of
		/// IsSingleWeldLine.
		/// </summary>
		public bool IsDoubleWeldLine() => !this.IsSingleWeldLine();
		#endregion

		#region Tail info
		/// <summary>
		/// True when the tail exists and has an NDT inspection, a process or a non-empty reference
		/// text.
		/// </summary>
		public bool HasTailInformation()
		{
			if (this.tail != null)
			{
				if (this.tail.NdtInspection != AssemblyWeldNdtInspection.None ||
						this.tail.Process != AssemblyWeldProcess.None ||
						!string.IsNullOrEmpty(this.tail.ReferenceText))
					return true;
			}

			return false;
		}
		#endregion

		#region Reference validation
		/// <summary>
		/// Validates the weld definition
		/// </summary>
		/// <returns>True if it is valid</returns>
		public bool IsValid()
		{
			if (!this.IsWeldBetweenParts())
			{
				if (this.mainPartId == -1)
					return false;

				if (this.mainPartItemId == -1)
					return false;

				if (this.IsSingleWeldLine())
				{
					if ((this.aboveLine == null && this.belowLine == null) ||
					   (this.aboveLine != null && this.aboveLine.Type == AssemblyWeldType.None &&
						this.belowLine != null && this.belowLine.Type == AssemblyWeldType.None))
						return false;
				}

				// Rejects the weld when neither side has a line with positive Size and a Type
				// other than None.
				if ((this.aboveLine == null || (this.aboveLine != null && (this.aboveLine.Size <= 0 || this.aboveLine.Type == AssemblyWeldType.None))) &&
					(this.belowLine == null || (this.belowLine != null && (this.belowLine.Size <= 0 || this.belowLine.Type == AssemblyWeldType.None))))
					return false;

				return true;
			}
			else
			{
				if (this.mainPartItemId > -1 && this.secondaryPartItemId > -1)
				{
					if (this.IsSingleWeldLine())
					{
						if ((this.aboveLine == null && this.belowLine == null) ||
						   (this.aboveLine != null && this.aboveLine.Type == AssemblyWeldType.None &&
							this.belowLine != null && this.belowLine.Type == AssemblyWeldType.None))
							return false;
					}

					if ((this.aboveLine == null || (this.aboveLine != null && (this.aboveLine.Size <= 0 || this.aboveLine.Type == AssemblyWeldType.None))) &&
						(this.belowLine == null || (this.belowLine != null && (this.belowLine.Size <= 0 || this.belowLine.Type == AssemblyWeldType.None))))
						return false;

					return true;
				}
			}

			return false;
		}
		#endregion

		#region Unit, Object getter
		/// <summary>
		/// The unit comes from the main part. Without a project item or a main part, the result is
		/// Unite.Null.
		/// </summary>
		public Unite GetUnit()
		{
			// GetMainPart is called twice, so the part is looked up twice by id.
			if (this.GetMainPart() != null)
			{
				return this.GetMainPart().Unit;
			}

			return Unite.Null;
		}

		public Part GetMainPart()
		{
			// Needs both an owning item and a set id; the result is whatever GetItemById returns
			// for that id.
			if (this.ItemCam3D != null && this.mainPartId > -1)
				return this.ItemCam3D.ProjectStructure.Parts.GetItemById(this.mainPartId);

			return null;
		}

		/// <summary>
		/// Resolves the part first, then looks the item up by id among its PartItems, giving null
		/// when the item id is unset or the list is empty.
		/// </summary>
		public PartItem GetMainPartItem()
		{
			if (this.ItemCam3D != null && this.mainPartId > -1)
			{
				Part parent = this.GetMainPart();

				if (parent != null)
				{
					if (this.mainPartItemId > -1)
					{
						if (parent.PartItems != null && parent.PartItems.Count > 0)
							return parent.PartItems.GetItemById(this.mainPartItemId);
					}
				}
			}

			return null;
		}

		public Part GetSecondaryPart()
		{
			if (this.ItemCam3D != null && this.secondaryPartId > -1)
				return this.ItemCam3D.ProjectStructure.Parts.GetItemById(this.secondaryPartId);

			return null;
		}

		/// <summary>
		/// Mirrors GetMainPartItem with the secondary part and item ids.
		/// </summary>
		public PartItem GetSecondaryPartItem()
		{
			if (this.ItemCam3D != null && this.secondaryPartId > -1)
			{
				Part parent = GetSecondaryPart();

				if (parent != null)
				{
					if (this.secondaryPartItemId > -1)
					{
						if (parent.PartItems != null && parent.PartItems.Count > 0)
							return parent.PartItems.GetItemById(this.secondaryPartItemId);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Resolves the assembly through GetAssembly and then the item by assemblyItemId, giving
		/// null when either is missing or the item list is empty.
		/// </summary>
		public AssemblyItem GetAssemblyItem()
		{
			if (this.ItemCam3D != null)
			{
				if (this.GetAssembly() != null)
				{
					Assembly assembly = this.GetAssembly();

					if (this.assemblyItemId > -1)
					{
						if (assembly.AssemblyItems != null && assembly.AssemblyItems.Count > 0)
							return assembly.AssemblyItems.GetItemById(this.assemblyItemId);
					}
				}
			}

			return null;
		}
		#endregion
		#endregion
	}
}
