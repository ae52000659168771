using ValvoNia.Cad.Cam3D.Toolings;

using ValvoNia.Base.Enums;

using System;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// <see cref="Drafter"/> du symbole de soudure selon le standard américain <b>AWS</b>
	/// </summary>
	internal class WeldingSymbolAWSDrafter : WeldingSymbolDrafter
	{
		/// <summary>
		/// Construit une nouvelle instance of <see cref="WeldingSymbolAWSDrafter"/>
		/// </summary>
		/// <inheritdoc cref="ElementDrafter.ElementDrafter(WeldingSymbolManager, 
		/// ElementPosition, ElementType)"/>
		internal WeldingSymbolAWSDrafter(WeldingSymbolManager manager)
			: base(manager)
		{
			// Only AWS mode is accepted; any other mode throws before any element is added.
			if(this.Mode != WeldingSymbolRepresentationMode.AWS24)
			{
				throw new ArgumentException("The specified representation mode is not AWS");
			}
			// Below-side elements are added before above-side ones, and with the arrow on the
			// right the tail follows the arrow line directly; a location other than Left or Right
			// adds no elements at all.
			switch (this.Manager.Location)
			{
				case ArrowLocation.Left:
					this.Elements.Add(new ArrowLineAWSDrafter(this.Manager));
					this.Elements.Add(new WeldLineAWSDrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new WeldLineAWSDrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new ShapeAWSDrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new ShapeAWSDrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new ReferenceLineAWSDrafter(this.Manager));
					this.Elements.Add(new TailAWSDrafter(this.Manager));
					this.Elements.Add(new SupplementarySymbolsAWSDrafter(this.Manager));
					break;
				case ArrowLocation.Right:
					this.Elements.Add(new ArrowLineAWSDrafter(this.Manager));
					this.Elements.Add(new TailAWSDrafter(this.Manager));
					this.Elements.Add(new WeldLineAWSDrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new WeldLineAWSDrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new ShapeAWSDrafter(this.Manager, ElementPosition.BelowSide));
					this.Elements.Add(new ShapeAWSDrafter(this.Manager, ElementPosition.AboveSide));
					this.Elements.Add(new ReferenceLineAWSDrafter(this.Manager));
					this.Elements.Add(new SupplementarySymbolsAWSDrafter(this.Manager));
					break;
			}
		}
	}
}
