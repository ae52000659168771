/*
 * Wraps one stock bar record held in a DataRow and exposes each column as an untyped object
 * property. Most properties go through the base Row indexer. CLEPRODUITS and CLELOTS use the
 * underlying DataRow directly. The properties from PROFILE onward are guarded by ContainProperty,
 * so the same class works on tables that lack those columns. SetDataFromNestDorrevikRow fills a
 * row from a Neststk_Row, translating the lot key and contour key through two optional lookup
 * tables, and sets the bar type from the stock type.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Neststk;
using System;
using System.Data;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
	public class Imb_Stock_Bar_Row : Row
	{
		/// <summary>
		/// Read-only here, so the key is only ever set by the data source or by the base Row, never
		/// through this class.
		/// </summary>
		public object ID_KEY => this[ae.qa(24407)];

		public object NUMBON
		{
			get
			{
				return this[ae.qa(24518)];
			}
			set
			{
				this[ae.qa(24527)] = value;
			}
		}

		public object ID
		{
			get
			{
				return this[ae.qa(24520)];
			}
			set
			{
				this[ae.qa(24117)] = value;
			}
		}

		public object DATE_IMB
		{
			get
			{
				return this[ae.qa(24190)];
			}
			set
			{
				this[ae.qa(24298)] = value;
			}
		}

		/// <summary>
		/// Reads and writes the DataRow directly rather than the Row indexer, so any handling the
		/// indexer adds is skipped for this column.
		/// </summary>
		public object CLEPRODUITS
		{
			get
			{
				return base.DataRow[ae.qa(24273)];
			}
			set
			{
				base.DataRow[ae.qa(24261)] = value;
			}
		}

		public object LONGUEUR
		{
			get
			{
				return this[ae.qa(23858)];
			}
			set
			{
				this[ae.qa(24036)] = value;
			}
		}

		public object LARGEUR
		{
			get
			{
				return this[ae.qa(24020)];
			}
			set
			{
				this[ae.qa(24003)] = value;
			}
		}

		public object LONGUEUR_CHUTE
		{
			get
			{
				return this[ae.qa(23602)];
			}
			set
			{
				this[ae.qa(23596)] = value;
			}
		}

		public object LARGEUR_CHUTE
		{
			get
			{
				return this[ae.qa(23558)];
			}
			set
			{
				this[ae.qa(23654)] = value;
			}
		}

		public object TYPE_BAR
		{
			get
			{
				return this[ae.qa(23632)];
			}
			set
			{
				this[ae.qa(23631)] = value;
			}
		}

		public object QUANTITE
		{
			get
			{
				return this[ae.qa(23734)];
			}
			set
			{
				this[ae.qa(23741)] = value;
			}
		}

		/// <summary>
		/// Like CLEPRODUITS, this bypasses the Row indexer and goes to the DataRow.
		/// </summary>
		public object CLELOTS
		{
			get
			{
				return base.DataRow[ae.qa(23725)];
			}
			set
			{
				// The value is converted to a trimmed string, so a null value throws here before
				// the null check below is reached.
				value = value.ToString().Trim();
				if (value != null)
				{
					// Left-pads by repeatedly prepending ae.qa(17717) until the text reaches at
					// least 8 characters; values already 8 or longer are stored unchanged.
					while (value.ToString().Length < 8)
					{
						value = ae.qa(17717) + value.ToString();
					}
				}
				base.DataRow[ae.qa(17715)] = value;
			}
		}

		public object CLEDEPOT
		{
			get
			{
				return this[ae.qa(17723)];
			}
			set
			{
				this[ae.qa(17698)] = value;
			}
		}

		public object STOCKAGE
		{
			get
			{
				return this[ae.qa(17705)];
			}
			set
			{
				this[ae.qa(17680)] = value;
			}
		}

		public object CODE_AFFAIRE
		{
			get
			{
				return this[ae.qa(17671)];
			}
			set
			{
				this[ae.qa(17674)] = value;
			}
		}

		public object STATUS
		{
			get
			{
				return this[ae.qa(17789)];
			}
			set
			{
				this[ae.qa(17766)] = value;
			}
		}

		/// <summary>
		/// Optional column: when ContainProperty is false the getter returns null and the setter
		/// silently drops the value, and the same pattern repeats for every property down to
		/// POIDS_SQUELETTE.
		/// </summary>
		public object PROFILE
		{
			get
			{
				if (ContainProperty(ae.qa(17775)))
				{
					return this[ae.qa(17775)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(17758)))
				{
					this[ae.qa(17758)] = value;
				}
			}
		}

		public object MATERIAL
		{
			get
			{
				if (ContainProperty(ae.qa(30108)))
				{
					return this[ae.qa(30108)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(30083)))
				{
					this[ae.qa(30083)] = value;
				}
			}
		}

		public object TREATMENT
		{
			get
			{
				if (ContainProperty(ae.qa(30152)))
				{
					return this[ae.qa(30152)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(29758)))
				{
					this[ae.qa(29758)] = value;
				}
			}
		}

		public object WORKSTATION
		{
			get
			{
				if (ContainProperty(ae.qa(29732)))
				{
					return this[ae.qa(29732)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(29809)))
				{
					this[ae.qa(29809)] = value;
				}
			}
		}

		public object TYPE_NES
		{
			get
			{
				if (ContainProperty(ae.qa(29797)))
				{
					return this[ae.qa(29797)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(29804)))
				{
					this[ae.qa(29804)] = value;
				}
			}
		}

		public object NUM_BON_ORI
		{
			get
			{
				if (ContainProperty(ae.qa(15920)))
				{
					return this[ae.qa(15920)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(15908)))
				{
					this[ae.qa(15908)] = value;
				}
			}
		}

		public object REFCHUTE
		{
			get
			{
				if (ContainProperty(ae.qa(15912)))
				{
					return this[ae.qa(15912)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(15903)))
				{
					this[ae.qa(15903)] = value;
				}
			}
		}

		public object CLECONTOURS
		{
			get
			{
				if (ContainProperty(ae.qa(15878)))
				{
					return this[ae.qa(15878)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(15882)))
				{
					this[ae.qa(15882)] = value;
				}
			}
		}

		public object AFFAIRE_ORIG
		{
			get
			{
				if (ContainProperty(ae.qa(15998)))
				{
					return this[ae.qa(15998)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(15978)))
				{
					this[ae.qa(15978)] = value;
				}
			}
		}

		public object BAR_IDT_PLM
		{
			get
			{
				if (ContainProperty(ae.qa(15942)))
				{
					return this[ae.qa(15942)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(15946)))
				{
					this[ae.qa(15946)] = value;
				}
			}
		}

		public object CLEPRODUITS_CHUTE
		{
			get
			{
				if (ContainProperty(ae.qa(16062)))
				{
					return this[ae.qa(16062)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(16044)))
				{
					this[ae.qa(16044)] = value;
				}
			}
		}

		public object DAT_PROD
		{
			get
			{
				if (ContainProperty(ae.qa(16026)))
				{
					return this[ae.qa(16026)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(16001)))
				{
					this[ae.qa(16001)] = value;
				}
			}
		}

		public object POIDS_CHUTE
		{
			get
			{
				if (ContainProperty(ae.qa(16008)))
				{
					return this[ae.qa(16008)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(16124)))
				{
					this[ae.qa(16124)] = value;
				}
			}
		}

		public object POIDS_SQUELETTE
		{
			get
			{
				if (ContainProperty(ae.qa(16096)))
				{
					return this[ae.qa(16096)];
				}
				return null;
			}
			set
			{
				if (ContainProperty(ae.qa(16080)))
				{
					this[ae.qa(16080)] = value;
				}
			}
		}

		/// <summary>
		/// Plain auto-properties kept on the object only; they are not stored in the DataRow and
		/// are not saved with it.
		/// </summary>
		public string BarName { get; set; }

		public int FFC_ID { get; set; }

		public Imb_Stock_Bar_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public Imb_Stock_Bar_Row(DataTable dt)
			: base(dt)
		{
		}

		public override void SetDefaultValue()
		{
			this[ae.qa(16064)] = 0;
			this[ae.qa(15679)] = 0;
			// Goes through the guarded TYPE_NES setter, so this default is applied only when the
			// table has that column.
			TYPE_NES = ae.qa(15665);
		}

		/// <summary>
		/// Callers pass dtLot and dtContours with primary keys set, since DataRowCollection.Find
		/// throws on a table without one; either table may be null to skip that lookup.
		/// </summary>
		public void SetDataFromNestDorrevikRow(Neststk_Row nestDorrevikRow, int nesBon, DataTable dtLot, string codeAffaire, DataTable dtContours)
		{
			// Rotation 0 or 2 keeps the nest's length and width, and any other value swaps them,
			// e.g. rotation 1 with NST_LEN 3000 and NST_WDT 1500 gives LONGUEUR 1500 and LARGEUR
			// 3000.
			if (((object)nestDorrevikRow.NST_ROT).ToInt32(0) == 0 || ((object)nestDorrevikRow.NST_ROT).ToInt32(0) == 2)
			{
				LONGUEUR = nestDorrevikRow.NST_LEN;
				LARGEUR = nestDorrevikRow.NST_WDT;
			}
			else
			{
				LONGUEUR = nestDorrevikRow.NST_WDT;
				LARGEUR = nestDorrevikRow.NST_LEN;
			}
			CLEDEPOT = LiaisonStock_Factory.ConvertToASCII(((object)nestDorrevikRow.NST_STR).ToString().Trim());
			STOCKAGE = LiaisonStock_Factory.ConvertToASCII(((object)nestDorrevikRow.NST_LOC).ToString().Trim());
			// The CLELOTS setter pads the raw lot number, so reading CLELOTS afterwards returns
			// the padded form, which is trimmed again before the lookup.
			CLELOTS = ((object)nestDorrevikRow.NST_CST).ToString();
			if (CLELOTS.ToString() != string.Empty)
			{
				if (dtLot != null)
				{
					// The lot key is trimmed and passed to StringFunctions.SpaceLeft with width 10
					// before matching against dtLot's key; when no row matches, CLELOTS keeps the
					// padded raw value.
					DataRow dataRow = dtLot.Rows.Find(StringFunctions.SpaceLeft(CLELOTS.ToString().Trim(), 10));
					if (dataRow != null)
					{
						CLELOTS = dataRow[ae.qa(15649)];
					}
				}
			}
			if (((object)nestDorrevikRow.NST_FILENAME).ToString().Trim() != string.Empty)
			{
				// For any stock type other than 9 the file name is only a lookup key into
				// dtContours, and nothing is set if no row matches; for type 9 the file name
				// itself becomes the contour key.
				if (((object)nestDorrevikRow.NST_TYP).ToInt32(0) != 9)
				{
					if (dtContours != null)
					{
						DataRow dataRow2 = dtContours.Rows.Find(((object)nestDorrevikRow.NST_FILENAME).ToString().Trim());
						if (dataRow2 != null)
						{
							CLECONTOURS = dataRow2[ae.qa(15657)];
						}
					}
				}
				else
				{
					CLECONTOURS = nestDorrevikRow.NST_FILENAME;
				}
			}
			NUMBON = nesBon;
			// Stock types not listed here fall through without a case, leaving TYPE_BAR at
			// whatever the row already held.
			switch ((StockType)((object)nestDorrevikRow.NST_TYP).ToInt32(0))
			{
			case StockType.BAR_ALU:
				TYPE_BAR = ae.qa(15645);
				break;
			case StockType.TOLE_AIMANTEE:
			case StockType.TOLE_ALU:
				TYPE_BAR = ae.qa(15643);
				break;
			case StockType.BAR_SPECIAL_AIMANTEE:
			case StockType.BAR_SPECIAL_ALU:
				TYPE_BAR = ae.qa(15641);
				break;
			case StockType.TUBE_RECTANGULAIRE:
			case StockType.TUBE_ROND:
				TYPE_BAR = ae.qa(15623);
				break;
			case StockType.CORNIERE_ALU:
				TYPE_BAR = ae.qa(15621);
				break;
			}
			CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(codeAffaire);
		}
	}
}
