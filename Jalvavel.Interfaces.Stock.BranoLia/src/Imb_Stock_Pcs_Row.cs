/*
 * Wraps one stock piece record held in a DataRow and exposes its columns as untyped object
 * properties through the base Row indexer. POIDS is the only optional column.
 */
using NormeLin;
using System.Data;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
	public class Imb_Stock_Pcs_Row : Row
	{
		public object ID_KEY
		{
			get
			{
				return this[ae.qa(24265)];
			}
			set
			{
				this[ae.qa(24043)] = value;
			}
		}

		public object NUMORDRE
		{
			get
			{
				return this[ae.qa(24028)];
			}
			set
			{
				this[ae.qa(24011)] = value;
			}
		}

		public object MARQUE
		{
			get
			{
				return this[ae.qa(23587)];
			}
			set
			{
				this[ae.qa(23581)] = value;
			}
		}

		public object LONGUEUR
		{
			get
			{
				return this[ae.qa(23560)];
			}
			set
			{
				this[ae.qa(23679)] = value;
			}
		}

		public object LARGEUR
		{
			get
			{
				return this[ae.qa(23656)];
			}
			set
			{
				this[ae.qa(23623)] = value;
			}
		}

		public object QUANTITE
		{
			get
			{
				return this[ae.qa(23710)];
			}
			set
			{
				this[ae.qa(23685)] = value;
			}
		}

		public object CODE_AFFAIRE
		{
			get
			{
				return this[ae.qa(23692)];
			}
			set
			{
				this[ae.qa(23503)] = value;
			}
		}

		/// <summary>
		/// When ContainProperty is false the getter returns null and the setter discards the value,
		/// so the row also works on tables without this column.
		/// </summary>
		public object POIDS
		{
			get
			{
				if (ContainProperty(ae.qa(23058)))
				{
					return this[ae.qa(23058)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(23119)))
				{
					this[ae.qa(23119)] = value;
				}
			}
		}

		public Imb_Stock_Pcs_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public Imb_Stock_Pcs_Row(DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// Left empty, so new piece rows get no column defaults from this class.
		/// </summary>
		public override void SetDefaultValue()
		{
		}
	}
}
