using ValvoNia.Cad.Cam3D.Toolings;

using ValvoNia.Base.Enums;

using System;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// <see cref="Drafter"/> du symbole de soudure selon le standard international
	/// <b>ISO2553/2013-05D</b>
	/// </summary>
	internal class WeldingSymbolISODrafter : WeldingSymbolDrafter
	{
		/// <summary>
		/// Construit une nouvelle instance of <see cref="WeldingSymbolISODrafter"/>
		/// </summary>
		/// <inheritdoc cref="ElementDrafter.ElementDrafter(WeldingSymbolManager, 
		/// ElementPosition, ElementType)"/>
		internal WeldingSymbolISODrafter(WeldingSymbolManager manager)
			: base(manager)
		{
			// Only ISO2553 mode is accepted; any other mode throws before any element is added.
			if (this.Mode != WeldingSymbolRepresentationMode.ISO2553)
			{
				throw new ArgumentException("The specified representation mode is not ISO");
			}
			// Element order sets drawing order: with the arrow on the right the tail comes right
			// after the arrow line, otherwise after the reference line. A location other than Left
			// or Right adds nothing, leaving every lookup null.
			switch(this.Manager.Location)
			{
				case ArrowLocation.Left:
					this.Elements.Add(new ArrowLineISODrafter(this.Manager));
					this.Elements.Add(new WeldLineISODrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new WeldLineISODrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new ShapeISODrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new ShapeISODrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new ReferenceLineISODrafter(this.Manager));
					this.Elements.Add(new TailISODrafter(this.Manager));
					this.Elements.Add(new SupplementarySymbolsISODrafter(this.Manager));
					break;
				case ArrowLocation.Right:
					this.Elements.Add(new ArrowLineISODrafter(this.Manager));
					this.Elements.Add(new TailISODrafter(this.Manager));
					this.Elements.Add(new WeldLineISODrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new WeldLineISODrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new ShapeISODrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new ShapeISODrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new ReferenceLineISODrafter(this.Manager));
					this.Elements.Add(new SupplementarySymbolsISODrafter(this.Manager));
					break;
			}
		}
	}
}
