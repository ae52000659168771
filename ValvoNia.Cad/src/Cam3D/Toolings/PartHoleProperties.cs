/*
 * Holds the size, geometry, process, quality, tool number and machining options of one kind of
 * hole, built either from a PartHole or by copying another instance. From these values it produces
 * a legend symbol, a text label and a color chosen by index. Equality, hashing and the < and >
 * operators compare the values field by field, so instances can group like holes and be sorted.
 * CompareTo maps the operators to -1, 0 or 1. In every comparison the left operand's unit decides
 * how diameters are matched: raw values for metric, ConversionFunctions.SetPiedPouce values for
 * imperial.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.Toolings
{
  /// <summary>
  /// Value type describing one kind of hole. Only the first entry of Options takes part in == and
  /// in the &lt; ordering, while GetHashCode mixes in every option.
  /// </summary>
  [DebuggerDisplay("Dia={this.diameter} | Geo={this.geometry} | Proc={this.process} [L={this.length}, W={this.width}, A={this.angle}, D={this.depth}, R={this.radius}, Q={this.quality}, SA={this.sloppedAngleStart}, SB={this.sloppedAngle}, T={this.toolNumber}{this.options.Count > 0 ? \", O=\" + this.options[0].Type : \"\"}]")]
  public sealed class PartHoleProperties : IComparable, ICloneable, IEquatable<PartHoleProperties>
  {
    #region Attribut

    private Unite unit;
    private double diameter;
    private double length;
    private double width;
    private double angle;
    private double depth;
    private double radius;
    private int toolNumber;
    private double slopedAngle;
    private double slopedAngleStart;
    private PartHoleGeometry geometry;
    private PartHoleProcess process;
    private PartHoleQuality quality;
    private List<PartHoleOptionProperties> options;

    #endregion

    #region Accesseurs

    public Unite Unit { get { return unit; } set { unit = value; }}
    public double Diameter { get { return diameter; } set { diameter = value; }}
    public double Length   { get { return length;   } set { length = value;   }}
    public double Width    { get { return width;    } set { width = value;    }}
    public double Angle    { get { return angle;    } set { angle = value;    }}
    public double Depth    { get { return depth;    } set { depth = value;    }}
    public double Radius   { get { return radius;   } set { radius = value;   }}
    public int ToolNumber  { get { return toolNumber; } set { toolNumber = value; }}
    public double SlopedAngle { get { return slopedAngle; } set { slopedAngle = value; }}
    public double SlopedAngleStart { get { return slopedAngleStart; } set { slopedAngleStart = value; }}

    public PartHoleGeometry Geometry { get { return geometry; } set { geometry = value; }}
    public PartHoleProcess Process { get { return process; } set { process = value; }}
    public PartHoleQuality Quality { get { return quality; } set { quality = value; }}
    public List<PartHoleOptionProperties> Options { get { return options; } set { options = value; }}

    #endregion

    #region Constructeur

    public PartHoleProperties()
    {
      unit = Unite.Metrique;
      diameter = 0;
      length = 0;
      width = 0;
      angle = 0;
      depth = 0;
      radius = 0;
      // The default tool number is -1, not 0, so a notch label built from a default instance reads
      // "T-1".
      toolNumber = -1;
      slopedAngle = 0;
      slopedAngleStart = 0;
      geometry = PartHoleGeometry.Unknown;
      process = PartHoleProcess.Undefined;
      quality = PartHoleQuality.Normal;
      options = new List<PartHoleOptionProperties>();
    }

    /// <summary>
    /// Converts a part hole and adjusts the sizes by geometry. Depth, angles, process, quality and
    /// tool number are then copied unchanged, apart from the process rule below.
    /// </summary>
    public PartHoleProperties(PartHole hole) : this()
    {
      switch (hole.Geometry)
      {
        // Adds the diameter back to both sides and stores half of it as the radius. For example,
        // Length 40, Width 20 and Diameter 10 become length 50, width 30, radius 5 and diameter 0.
        case PartHoleGeometry.Rectangle:
          this.diameter = 0;
          this.length   = hole.Length + hole.Diameter;
          this.width    = hole.Width + hole.Diameter;
          this.radius   = hole.Diameter / 2;
          break;
        // Only the length gets the diameter added. For example, Length 30 and Diameter 10 give
        // length 40, while the width and the diameter are kept.
        case PartHoleGeometry.Slotted:
          this.diameter = hole.Diameter;
          this.length   = hole.Length + hole.Diameter;
          this.width    = hole.Width;
          this.radius   = 0;
          break;
        default:
          this.diameter = hole.Diameter;
          this.length   = hole.Length;
          this.width    = hole.Width;
          this.radius   = 0;
          break;
      }
      this.depth = hole.Depth;
      this.angle = hole.Angle;
      this.geometry = hole.Geometry;
      this.process = hole.Process;
      this.quality = hole.Quality;
      this.toolNumber = hole.ToolNumber;
      this.slopedAngle = hole.SlopedAngle;
      this.SlopedAngleStart = hole.SlopedAngleStart;

			// A cut circle is stored with an Undefined process, so == treats it as equal to an
			// unprocessed circle of the same size, and its label shows no process.
			if(this.process == PartHoleProcess.Cutting && geometry == PartHoleGeometry.Circle)
			{
				this.process = PartHoleProcess.Undefined;
			}

			// Takes the unit from the owning part when there is one; otherwise the Metrique
			// default set by this() stays.
			if (hole.GetPart() != null)
			{
				this.unit = hole.GetPart().Unit;
			}

      // Wraps each option in a PartHoleOptionProperties and keeps the list order, which matters
      // because comparisons and labels read only the first entry.
      if (hole.Options != null && hole.Options.Count > 0)
      {
        foreach (PartHoleOption opt in hole.Options)
        {
          PartHoleOptionProperties optProp = new PartHoleOptionProperties(opt);
          this.Options.Add(optProp);
        }
      }
    }

    /// <summary>
    /// Does not chain to this(). Each option is cloned into a new list, so editing the copy's
    /// options leaves the source untouched. If the source's Options is null, the copy's options
    /// stay null.
    /// </summary>
    public PartHoleProperties(PartHoleProperties clone)
    {
      this.unit = clone.Unit;
      this.diameter = clone.Diameter;
      this.length = clone.Length;
      this.width = clone.Width;
      this.angle = clone.Angle;
      this.depth = clone.Depth;
      this.radius = clone.Radius;
      this.toolNumber = clone.ToolNumber;
      this.geometry = clone.Geometry;
      this.process = clone.Process;
      this.quality = clone.Quality;
      this.slopedAngle = clone.SlopedAngle;
      this.slopedAngleStart = clone.SlopedAngleStart;

      if (clone.Options != null)
      {
        this.options = new List<PartHoleOptionProperties>();
        foreach (PartHoleOptionProperties opt in clone.Options)
        {
          this.Options.Add((PartHoleOptionProperties)opt.Clone());
        }
      }

    }
    #endregion

    #region Methodes

    /// <summary>
    /// Maps the geometry to a legend symbol. Unknown and any other unlisted geometry give
    /// LegendSymbol.None.
    /// </summary>
    public LegendSymbol GetSymbol()
    {
      LegendSymbol symbol = LegendSymbol.None;

      switch (this.geometry)
      {
        case PartHoleGeometry.Rectangle:
          symbol = LegendSymbol.Rectangle;
          break;
        case PartHoleGeometry.Circle:
          symbol = LegendSymbol.Circle;
          // A circle with depth that is not milled is drawn filled. A milled circle or a through
          // circle (depth 0 or less) keeps the plain circle.
          if (this.depth > 0 && PartHoleProcess.Milling != this.process)
          {
            symbol = LegendSymbol.FilledCircle;
          }
          break;
        case PartHoleGeometry.Slotted:
          symbol = LegendSymbol.Oval;
          break;
        case PartHoleGeometry.Point:
          // A point uses the slanted cross only for the Notch process; every other process gets
          // the upright cross.
          if (PartHoleProcess.Notch == this.process)
          {
            symbol = LegendSymbol.SlantedCross;
          }
          else
          {
            symbol = LegendSymbol.Cross;
          }
          break;
      }
      return symbol;
    }

    /// <summary>
    /// Builds the display text for the geometry: lengths pass through cv and angles through cv1,
    /// which adds its unit suffix. Unknown geometry returns an empty string.
    /// </summary>
    public string GetLabel()
    {
      UnitConverter cv1;
			UnitConverter cv = new UnitConverter();
			PartHoleGeometry geo = this.geometry;
			string label = string.Empty;

			cv.SP_Type = MeasurementType.Distance;
			// With Unite.Null the length converter keeps its own default unit, while the angle
			// converter below always receives this.unit.
			if(this.unit != Unite.Null){
				cv.SP_Unite = this.unit;
			}

			cv1 = new UnitConverter();
			cv1.SP_Type = MeasurementType.Angle;
			cv1.SP_Unite = this.unit;

			switch(geo)
			{
				case PartHoleGeometry.Rectangle:
					label = cv.SetVal(this.length) + " x " + cv.SetVal(this.width);
					if (this.angle != 0)
					{
						label += " " + cv1.SetVal(this.angle) + cv1.sLibUnit() + " ";
					}
					if (this.process != PartHoleProcess.Undefined)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord(GetProcess());
					}
					if (this.depth > 0)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord("depth");
					}
					break;
				case PartHoleGeometry.Circle:
					label = cv.SetVal(this.diameter);
					// The first option's name takes precedence over the process name. A circle
					// with an option therefore never shows its process through this branch.
					if (this.options.Count > 0)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord(GetOption());
					}
					else if (this.process != PartHoleProcess.Undefined && this.process != PartHoleProcess.Cutting)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord(GetProcess());
					}

					if (this.slopedAngle != 0)
					{
						label += " " + cv1.SetVal(this.slopedAngleStart) + cv1.sLibUnit() + " " + cv1.SetVal(this.slopedAngle) + cv1.sLibUnit() + " ";
					}

					// Appends the GetProcess text once more for a circle with depth whose process
					// is neither Drilling nor Milling.
					if (this.depth > 0 && this.process != PartHoleProcess.Drilling && this.process != PartHoleProcess.Milling)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord(GetProcess());
					}

					// Any quality other than Normal appends the "[FP]" marker.
					if (PartHoleQuality.Normal != this.quality)
					{
						label += " [FP]";
					}
					break;
				case PartHoleGeometry.Slotted:
					label = cv.SetVal(this.diameter) + " x " + cv.SetVal(this.length);
					if (this.angle != 0)
					{
						label += " " + cv1.SetVal(this.angle) + cv1.sLibUnit() + " ";
					}
					if (this.depth > 0)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord("depth");
					}
					if (PartHoleQuality.Normal != this.quality)
					{
						label += " [FP]";
					}
					break;
				case PartHoleGeometry.Point:
					label = cv.SetVal(this.diameter);
					if (this.process != PartHoleProcess.Undefined)
					{
						label += " " + ValvoNia.Base.Traduction.TradWord(GetProcess());
						// A notch label ends with the tool number. For example, tool 3 on a 10 mm
						// point gives the diameter text, the process word and " T3".
						if (this.process == PartHoleProcess.Notch)
						{
							label += " T" + toolNumber.ToString();
						}
					}
					break;
			}

			return label;
    }

    /// <summary>
    /// Cette fonction retourne la translation approprié du process de perçage courant.
    /// </summary>
    public string GetProcess()
    {
      string label = string.Empty;

      // Undefined, Cutting and any other unlisted process return an empty string.
      switch (this.process)
      {
        case PartHoleProcess.Special:
          label = jm.fwd(55471);
          break;
        case PartHoleProcess.Pointing:
          label = jm.fwd(55593);
          break;
        case PartHoleProcess.Drilling:
          label = jm.fwd(55637);
          break;
        case PartHoleProcess.Milling:
          label = jm.fwd(55661);
          break;
        case PartHoleProcess.Notch:
          label = jm.fwd(55453);
          break;
        case PartHoleProcess.Punching:
          label = jm.fwd(55443);
          break;
      }
      return label;
    }

    public string GetOption()
    {
      string label = string.Empty;

      // Reads only the first option's type. An empty list or an unlisted type returns an empty
      // string.
      if (this.Options.Count > 0)
      {
        switch (this.Options[0].Type)
        {
          case PartHoleOptionType.Tapping:
            label = jm.fwd(55463);
            break;
          case PartHoleOptionType.Deburring:
            label = jm.fwd(55498);
            break;
          case PartHoleOptionType.Countersink:
            label = jm.fwd(55492);
            break;
          case PartHoleOptionType.Counterbore:
            label = jm.fwd(55518);
            break;
        }
			}

			return label;
    }

    private static readonly Color[] ColorArray = new Color[]
    {
			Color.FromArgb(0xFF, 0xFF, 0x00, 0x00),
			Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00), 
			Color.FromArgb(0xFF, 0x00, 0x00, 0xFF), 
			Color.FromArgb(0xFF, 0xFF, 0x00, 0xFF), 
			Color.FromArgb(0xFF, 0x00, 0xFF, 0xFF), 
			Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF), 

			Color.FromArgb(0xFF, 0xBF, 0x00, 0x00), 
			Color.FromArgb(0xFF, 0x00, 0xBF, 0x00), 
			Color.FromArgb(0xFF, 0xBF, 0xBF, 0x00), 
			Color.FromArgb(0xFF, 0x00, 0x00, 0xBF), 
			Color.FromArgb(0xFF, 0xBF, 0x00, 0xBF), 
			Color.FromArgb(0xFF, 0x00, 0xBF, 0xBF), 
			Color.FromArgb(0xFF, 0xC0, 0xC0, 0xC0), 
			Color.FromArgb(0xFF, 0x80, 0x80, 0x80) 
    };

    /// <summary>
    /// The index wraps every 14 entries, so index 15 and index 1 return the same color.
    /// </summary>
    public Color GetHoleColor(int index)
    {
      return ColorArray[index % 14];
    }

    /// <summary>
    /// Two nulls are equal, and exactly one null is unequal. Otherwise, diameter is checked first,
    /// then every other listed field and the option count, then the first option's details.
    /// </summary>
    public static bool operator ==(PartHoleProperties left, PartHoleProperties right)
    {
      if (((object)left == null) || ((object)right == null))
      {
        return (((object)left == null) && ((object)right == null));
      }

			// For a metric left operand, the diameters must match exactly. For an imperial one, it
			// is enough that their SetPiedPouce values match, so two raw values that map to the
			// same SetPiedPouce result count as equal. The right operand's unit is not consulted.
			if (left.Unit != Unite.Metrique || left.Diameter != right.Diameter)
			{
				if (left.Unit != Unite.Imperial || ConversionFunctions.SetPiedPouce(left.Diameter) != ConversionFunctions.SetPiedPouce(right.Diameter))
				{
					return false;
				}
			}

      if (left.Length == right.Length &&
          left.Width == right.Width &&
          left.Angle == right.Angle &&
          left.Depth == right.Depth &&
          left.Radius == right.Radius &&
          left.ToolNumber == right.ToolNumber &&
          left.Geometry == right.Geometry && 
          left.Process == right.Process &&
          left.Options.Count == right.Options.Count &&
          left.Quality == right.Quality &&
          left.SlopedAngle == right.SlopedAngle &&
          left.SlopedAngleStart == right.SlopedAngleStart)
      {
        // The counts are already equal here, so reading right.Options[0] is in range. Later
        // options are not compared.
        if (left.Options.Count > 0)
        {
          return (left.Options[0].Type == right.Options[0].Type &&
                  left.Options[0].Side == right.Options[0].Side &&
                  left.Options[0].Diameter == right.Options[0].Diameter &&
                  left.Options[0].Depth == right.Options[0].Depth &&
                  left.Options[0].ConeDepth == right.Options[0].ConeDepth &&
                  left.Options[0].Step == right.Options[0].Step);
        }

        return true;
      }
      return false;
    }

    public static bool operator !=(PartHoleProperties left, PartHoleProperties right)
    {
      return !(left == right);
    }

    /// <summary>
    /// Orders by a chain of keys, returning at the first key that differs. The diameter comes
    /// first, so with metric units 8 sorts before 10 whatever the other fields are. Ties then fall
    /// through options, geometry, process, sizes, quality, angles, the first option and finally the
    /// tool number.
    /// </summary>
    public static bool operator <(PartHoleProperties left, PartHoleProperties right)
    {
				switch (left.Unit)
				{
					case Unite.Metrique:
						if (left.Diameter != right.Diameter)
						{
							return (left.Diameter < right.Diameter);
						}
						break;
					case Unite.Imperial:
						// For imperial, the diameters only decide the order when their
						// SetPiedPouce values differ, but the raw values decide which side is
						// smaller.
						if (ConversionFunctions.SetPiedPouce(left.Diameter) != ConversionFunctions.SetPiedPouce(right.Diameter))
						{
							return (left.Diameter < right.Diameter);
						}
						break;
					default:
						break;
				}

      // Among holes with a diameter that are not milled, those with fewer options sort first,
      // before geometry is considered.
      if (left.Diameter > 0 && left.Options.Count != right.Options.Count && left.Process != PartHoleProcess.Milling)
      {
        return (left.Options.Count < right.Options.Count);
      }

      if (left.Geometry != right.Geometry)
      {
				// A milled circle on the right sorts after any other geometry. Otherwise, the
				// numeric enum order of the geometry decides.
				return ((PartHoleGeometry.Circle == right.Geometry) && (PartHoleProcess.Milling == right.Process)) ||
                ((int)left.Geometry < (int)right.Geometry);
      }

      if (left.Process != right.Process && left.Options.Count == right.Options.Count)
      {
				// A process difference decides the order only when the option counts match and
				// neither side is Cutting. Otherwise, the comparison moves on to the sizes.
				if (PartHoleProcess.Cutting != left.Process && PartHoleProcess.Cutting != right.Process)
				{
					return (left.Process < right.Process);
				}
      }

			if (left.Diameter == 0 && left.Options.Count != right.Options.Count)
			{
				return (left.Options.Count < right.Options.Count);
			}

      if (left.Length != right.Length)
      {
        return (left.Length < right.Length);
      }

      if (left.Width != right.Width)
      {
        return (left.Width < right.Width);
      }

      if (left.Angle != right.Angle)
      {
        return (left.Angle < right.Angle);
      }

      if (left.Radius != right.Radius)
      {
        return (left.Radius < right.Radius);
      }

      // Depth decides the order only if at least one side has depth and no options.
      if (left.Depth != right.Depth && (left.Depth > 0 && left.Options.Count == 0 || right.Depth > 0 && right.Options.Count == 0))
      {
        return (left.Depth < right.Depth);
      }

      if (left.Quality != right.Quality)
      {
        return (left.Quality < right.Quality);
      }

      if (left.SlopedAngle != right.SlopedAngle)
      {
        return (left.SlopedAngle < right.SlopedAngle);
      }

      if (left.SlopedAngleStart != right.SlopedAngleStart)
      {
         return (left.SlopedAngleStart < right.SlopedAngleStart);
      }

      if (left.Options.Count > 0)
      {
        if (left.Options[0].Type != right.Options[0].Type)
        {
          return (left.Options[0].Type < right.Options[0].Type);
        }

        if (left.Options[0].Diameter != right.Options[0].Diameter)
        {
          return (left.Options[0].Diameter < right.Options[0].Diameter);
        }

        if (left.Options[0].Depth != right.Options[0].Depth)
        {
          return (left.Options[0].Depth < right.Options[0].Depth);
        }

        if (left.Options[0].Step != right.Options[0].Step)
        {
          return (left.Options[0].Step < right.Options[0].Step);
        }
      }

      // When every key ties, the lower tool number sorts first. Equal tool numbers give false, so
      // neither < nor > holds.
      return (left.ToolNumber != right.ToolNumber && left.ToolNumber < right.ToolNumber);
    }

    public static bool operator >(PartHoleProperties left, PartHoleProperties right)
    {
      return (right < left);
    }

    #endregion

    #region IEquatable Members

    public bool Equals(PartHoleProperties other)
    {
      return this == other;
    }

    #endregion

    #region Object specific members


    public override bool Equals(object other)
    {
      return (other is PartHoleProperties) && (this == (PartHoleProperties)other);
    }

    /// <summary>
    /// Combines width, depth, length, diameter, tool number and the hash of every option, using the
    /// usual multiply-by-23 pattern.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked   // Overflow is fine, just wrap
      {
        int hash = 17;

        hash = 23 * hash + width.GetHashCode();
        hash = 23 * hash + depth.GetHashCode();
        hash = 23 * hash + length.GetHashCode();
        hash = 23 * hash + diameter.GetHashCode();

        hash = 23 * hash + toolNumber;

        if (this.Options != null && this.Options.Count > 0)
        {
          foreach (PartHoleOptionProperties opt in this.Options)
          {
            hash = hash * 23 + opt.GetHashCode();
          }
        }

        return hash;
      }
    }

    #endregion

    #region ICloneable Members

    public object Clone()
    {
      return new PartHoleProperties(this);
    }

    #endregion

    #region Methodes

    /// <summary>
    /// Returns 1 or -1 from the &gt; and &lt; operators, and 0 when neither holds. A null or
    /// non-PartHoleProperties argument gives -1.
    /// </summary>
    public int CompareTo(object obj)
    {
      PartHoleProperties p = obj as PartHoleProperties;

      if (p != null)
      {
        if (this > p)
        {
          return 1;
        }

        if (this < p)
        {
          return -1;
        }

        return 0;
      }
      return -1;
    }

    #endregion
  }
}
