/*
 * Builds the AWS dimension text for one side of a weld symbol and places its box. The WeldLine
 * getter swaps sides: an above-side element reads the weld's below line and a below-side element
 * reads its above line. Any other position, or no weld, gives null. GetDimensionsText joins the
 * size and the bracketed effective throat, in feet and inches for imperial parts. GetBoundingBox
 * offsets a width-by-height box by side, precision, shape and tail.
 */
using ValvoNia.Cad.Cam3D.Toolings;

using ValvoNia.Cad.Geometry.Geometry2D;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using static ValvoNia.Base.Param;

using ValvoNia.Cad.Macro.Ini;

using System;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// <see cref="Drafter"/> des dimensions de soudure selon le standard américain <b>AWS</b>
	/// </summary>
	internal class WeldDimensionsAWSDrafter : WeldDimensionsDrafter
	{
		/// <summary>
		/// Soudure assocée à l'élément
		/// </summary>
		internal override AssemblyWeldLine WeldLine
		{
			get
			{
				if (this.Manager.Weld != null)
				{
					switch (this.Position)
					{
						case ElementPosition.AboveSide:
							return this.Manager.Weld.BelowLine;
						case ElementPosition.BelowSide:
							return this.Manager.Weld.AboveLine;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Construit une nouvelle instance of <see cref="WeldDimensionsAWSDrafter"/>
		/// </summary>
		/// <inheritdoc cref="ElementDrafter.ElementDrafter(WeldingSymbolManager, 
		/// ElementPosition, ElementType)"/>
		internal WeldDimensionsAWSDrafter(WeldingSymbolManager manager,
			ElementPosition position) : base(manager, position)
		{
			// Only AWS24 is accepted, so a drafter built with another mode fails at once instead
			// of drawing with the wrong rules.
			if (this.Mode != WeldingSymbolRepresentationMode.AWS24)
			{
				throw new ArgumentException("The specified representation mode is not AWS");
			}
		}

		/// <inheritdoc/>
		protected internal override string GetDimensionsText()
		{
			string s;
			string dimensionsText = string.Empty;
			if (this.WeldLine.Size > 0)
			{
				s = this.WeldLine.Size.ToString(jm.fwd(50655));
				// For imperial parts the plain number is replaced outright, so only one form of
				// the size is ever written.
				if (this.Manager.PartUnit == ValvoNia.Base.Enums.Unite.Imperial)
					s = ConversionFunctions.SetPiedPouce(this.WeldLine.Size, 2, UnitRnd);
				if (string.IsNullOrEmpty(s))
					s = "-";
				dimensionsText += s;
			}
			if (this.WeldLine.EffectiveThroat > 0)
			{
				// The space is added only after a written size, so a throat-only weld yields just
				// the bracketed throat.
				if (!string.IsNullOrEmpty(dimensionsText) && this.WeldLine.Size > 0)
				{
					dimensionsText += " ";
				}

				string key = "(";
				double num = (double)this.WeldLine.EffectiveThroat;
				s = key + num.ToString(jm.fwd(50655)) + jm.fwd(50665);
				if (this.Manager.PartUnit == ValvoNia.Base.Enums.Unite.Imperial)
				{
					s = "(" + ConversionFunctions.SetPiedPouce(this.WeldLine.EffectiveThroat, 2, UnitRnd) + jm.fwd(50665);
				}
				if (string.IsNullOrEmpty(s))
					s = "-";
				dimensionsText += s;
			}
			return dimensionsText;
		}

		/// <inheritdoc/>
		protected internal override BoundingBox2D GetBoundingBox()
		{
			BoundingBox2D bbox = null;
			if (Enabled && this.width > 0)
			{
				// A zero height returns null here, the same as a disabled element or a zero width.
				if (!(this.height > 0))
				{
					return null;
				}
				ElementPosition position = this.Position;
				bbox = new(new(0, 0), new(this.width, this.height));
				// Below-side boxes move 5 right and down by their height plus 1, and above-side
				// boxes move 5 right and up 1, which leaves a gap of 1 on each side of the
				// reference line.
				if (position == ElementPosition.BelowSide)
				{
					bbox.TransformBy(new Translation2D(new Vector2D(
						5, -this.Height - 1)));
				}
				else if (position == ElementPosition.AboveSide)
				{
					bbox.TransformBy(new Translation2D(
					new Vector2D(5, 1)));
				}
				if (this.Precision == WeldingSymbolPrecisionLevel.Detailed)
				{
					if (this.Position == ElementPosition.AboveSide &&
						this.Weld.Shape == AssemblyWeldShape.Staggered)
					{
						bbox.TransformBy(new Translation2D(new Vector2D(
							this.Manager.FontSize.Width, 0)));
					}
				}
				// With the arrow on the right, the box shifts right by the tail's box width, but
				// only when that box exists and has a positive width.
				if (this.Manager.Location == ArrowLocation.Right)
				{
					if (this.Manager.Symbol.Tail != null)
					{
						if (this.Manager.Symbol.Tail.Bbox != null)
						{
							if (this.Manager.Symbol.Tail.Bbox.Width > 0)
							{
								bbox.TransformBy(new Translation2D(
									new Vector2D(this.Manager.Symbol.Tail.Bbox.Width, 0)));
							}
						}
					}
				}
				return bbox;
			}
			return null;
		}
	}
}
