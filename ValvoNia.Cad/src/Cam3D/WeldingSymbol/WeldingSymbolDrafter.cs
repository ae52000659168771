
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// En-tête d'un symbole de soudure
	/// </summary>
	internal abstract class WeldingSymbolDrafter : ElementDrafter
	{
		/// <summary>
		/// Hauteur du symbole de soudure
		/// </summary>
		internal double SymbolHeight
		{
			get
			{
				// Two text lines plus 2 units of margin; for a font height of 3 this gives 8.
				return this.Manager.FontSize.Height * 2 + 2;
			}
		}

		/// <summary>
		/// Ligne de soudure
		/// </summary>
		internal ReferenceLineDrafter ReferenceLine
		{
			// Each lookup returns the first matching element in Elements, or null when the list is
			// null, empty or has no match, so only one element of each kind is expected.
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is ReferenceLineDrafter)
							{
								return (ReferenceLineDrafter)element;
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Ligne de flèche
		/// </summary>
		internal ArrowLineDrafter ArrowLine
		{
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is ArrowLineDrafter)
							{
								return (ArrowLineDrafter)element;
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Ligne au-dessus de la flèche ou à la bonne
		/// </summary>
		internal WeldLineDrafter AboveLine
		{
			// Weld lines and shapes are told apart by Position, so the above and below lookups
			// each depend on exactly one element per side being added.
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is WeldLineDrafter)
							{
								if (((WeldLineDrafter)element).Position == ElementPosition.AboveSide)
								{
									return (WeldLineDrafter)element;
								}
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Ligne en-dessous de la flèche ou à la bonne
		/// </summary>
		internal WeldLineDrafter BelowLine
		{
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						WeldLineDrafter result;
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is WeldLineDrafter)
							{
								if (((WeldLineDrafter)element).Position == ElementPosition.BelowSide)
								{
									result = (WeldLineDrafter)element;
									return result;
								}
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Symbole au-dessus de la flèches ou à la bonne
		/// </summary>
		internal ShapeDrafter AboveShape
		{
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is ShapeDrafter)
							{
								if (((ShapeDrafter)element).Position == ElementPosition.AboveSide)
								{
									return (ShapeDrafter)element;
								}
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Symbole au-dessous de la flèche ou à la bonne
		/// </summary>
		internal ShapeDrafter BelowShape
		{
			get
			{
				if (Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						ShapeDrafter result;
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is ShapeDrafter)
							{
								if (((ShapeDrafter)element).Position == ElementPosition.BelowSide)
								{
									result = (ShapeDrafter)element;
									return result;
								}
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Liste des <see cref="WeldSupplSymbols"/>
		/// </summary>
		internal SupplementarySymbolsDrafter SupplSymbols
		{
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is SupplementarySymbolsDrafter)
							{
								return (SupplementarySymbolsDrafter)element;
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Queue référence du symbole
		/// </summary>
		internal TailDrafter Tail
		{
			get
			{
				if (this.Elements != null)
				{
					if (this.Elements.Count > 0)
					{
						foreach (ElementDrafter element in this.Elements)
						{
							if (element is TailDrafter)
							{
								return (TailDrafter)element;
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Elements starts empty here; the derived constructors fill it in drawing order for the
		/// chosen standard.
		/// </summary>
		internal WeldingSymbolDrafter(WeldingSymbolManager manager)
			: base(manager, ElementType.Complex)
		{
		}
	}
}
