/*
 * Wraps one stock movement data row as typed, boxed properties. The first group reads and writes
 * columns through the base indexer, so a value can be DBNull and callers must convert it
 * themselves. The "utile" group is read-only. It first checks with ContainProperty for columns
 * that only some queries add, such as joined names, delivery data and computation fields, and
 * falls back to a placeholder when the column is absent. EMP_NAM puts together a display name from
 * two columns, and which pair it uses depends on a category value. SetDefaultValue fills three
 * columns with zero when a new row is created.
 */
using System;
using System.Data;
using System.Diagnostics;
using NormeLin;
using ZalneBex.Enums;
using Jalvavel.Logic.Objects.Stock;
using NormeLin.Base.StockArticle;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.StockMovement
{
	/// <summary>
	/// The debugger evaluates each listed property, so every one of them must be readable on any
	/// row shown in a watch window.
	/// </summary>
	[DebuggerDisplay("STM_ID={this.STM_ID}, CPY_ID={this.CPY_ID}, STM_DAT={this.STM_DAT}, STA_ID={this.STA_ID}, STM_TYP={this.STM_TYP}, STM_CLE_ORI={this.STM_CLE_ORI}, STM_ORI={this.STM_ORI}, TRK_ID={this.TRK_ID}, STM_LEN={this.STM_LEN}, STM_WDT={this.STM_WDT}, STR_ID={this.STR_ID}, LOC_ID={this.LOC_ID}")]
	public class StockMovement_Row : NormeLin.Row
	{
		// The key column name NormeLin.Plm's ShipmentProvider links the movement project rows by.
		public const string STM_ID_FIELD = "STM_ID";
		#region Properties
		/// <summary>
		/// Each persisted property has an object getter and setter over the base indexer; the key
		/// passed to the indexer is the result of the ed.azm call, and no conversion or null check
		/// happens here.
		/// </summary>
		public object STM_ID
		{
			get
			{
				return base[global::ed.azm(218035)];
			}
			set
			{
				base[global::ed.azm(218001)] = value;
			}
		}
		public object CPY_ID
		{
			get
			{
				return base[global::ed.azm(218008)];
			}
			set
			{
				base[global::ed.azm(217955)] = value;
			}
		}
		public object STM_DAT
		{
			get
			{
				return base[global::ed.azm(217970)];
			}
			set
			{
				base[global::ed.azm(217932)] = value;
			}
		}
		public object STM_TYP
		{
			get
			{
				return base[global::ed.azm(217940)];
			}
			set
			{
				base[global::ed.azm(217948)] = value;
			}
		}
		public object STM_ORI
		{
			get
			{
				return base[global::ed.azm(217892)];
			}
			set
			{
				base[global::ed.azm(217900)] = value;
			}
		}
		public object STM_LEN
		{
			get
			{
				return base[global::ed.azm(217908)];
			}
			set
			{
				base[global::ed.azm(217916)] = value;
			}
		}
		public object STM_WDT
		{
			get
			{
				return base[global::ed.azm(217860)];
			}
			set
			{
				base[global::ed.azm(217868)] = value;
			}
		}
		/// <summary>
		/// Quantity is exposed like every other persisted column: as a boxed value that may be
		/// DBNull, with no numeric type enforced here.
		/// </summary>
		public object STM_QTY
		{
			get
			{
				return base[global::ed.azm(217876)];
			}
			set
			{
				base[global::ed.azm(217316)] = value;
			}
		}
		public object STM_CLE_ORI
		{
			get
			{
				return base[global::ed.azm(217581)];
			}
			set
			{
				base[global::ed.azm(217593)] = value;
			}
		}
		public object STR_ID
		{
			get
			{
				return base[global::ed.azm(217541)];
			}
			set
			{
				base[global::ed.azm(220871)] = value;
			}
		}
		public object LOC_ID
		{
			get
			{
				return base[global::ed.azm(220878)];
			}
			set
			{
				base[global::ed.azm(220629)] = value;
			}
		}
		public object TRK_ID
		{
			get
			{
				return base[global::ed.azm(220447)];
			}
			set
			{
				base[global::ed.azm(219878)] = value;
			}
		}
		public object PLO_ID
		{
			get
			{
				return base[global::ed.azm(219881)];
			}
			set
			{
				base[global::ed.azm(219888)] = value;
			}
		}
		public object STA_ID
		{
			get
			{
				return base[global::ed.azm(219899)];
			}
			set
			{
				base[global::ed.azm(219842)] = value;
			}
		}
		public object STM_PRICE_UNIT
		{
			get
			{
				return base[global::ed.azm(219852)];
			}
			set
			{
				base[global::ed.azm(219871)] = value;
			}
		}
		public object STM_WGT
		{
			get
			{
				return base[global::ed.azm(219822)];
			}
			set
			{
				base[global::ed.azm(219830)] = value;
			}
		}
		public object STM_PRICE_FIX
		{
			get
			{
				return base[global::ed.azm(219838)];
			}
			set
			{
				base[global::ed.azm(219784)] = value;
			}
		}
		#endregion
		#region utile
		/// <summary>
		/// The ContainProperty guard lets one row class serve queries with or without this joined
		/// column; when the column is absent, DBNull.Value is returned, so callers see the same
		/// value as a null column.
		/// </summary>
		public object STR_NAM
		{
			get
			{
				if (ContainProperty(global::ed.azm(219802)))
				{
					return this[global::ed.azm(219802)];
				}
				return System.DBNull.Value;
			}
		}
		public object LOC_NAM
		{
			get
			{
				if (ContainProperty(global::ed.azm(219746)))
				{
					return this[global::ed.azm(219746)];
				}
				return System.DBNull.Value;
			}
		}
		public object TRK_NAM
		{
			get
			{
				if (ContainProperty(global::ed.azm(219754)))
				{
					return this[global::ed.azm(219754)];
				}
				return System.DBNull.Value;
			}
		}
		public object PLO_NAM
		{
			get
			{
				if (ContainProperty(global::ed.azm(219762)))
				{
					return this[global::ed.azm(219762)];
				}
				return System.DBNull.Value;
			}
		}
		public object STA_NAM
		{
			get
			{
				if (ContainProperty(global::ed.azm(219770)))
				{
					return this[global::ed.azm(219770)];
				}
				return System.DBNull.Value;
			}
		}
		public object USR_NAM
		{
			get
			{
				if (ContainProperty(global::ed.azm(219714)))
				{
					return this[global::ed.azm(219714)];
				}
				return System.DBNull.Value;
			}
		}
		/// <summary>
		/// Builds a display name from two columns picked by a category value; the category and the
		/// second test column are read without a ContainProperty guard, so those columns must exist
		/// in the row.
		/// </summary>
		public object EMP_NAM
		{
			get
			{
				string customerName = string.Empty;
				// The guard returns DBNull unless the category equals the first expected value, or
				// it equals the second expected value while the other column also matches. Either
				// way, once past this point the category is one of the two handled values.
				if ((this[global::ed.azm(219722)].ToString() != global::ed.azm(219730))
							&& ((this[global::ed.azm(219722)].ToString() != global::ed.azm(219734))
							|| (this[global::ed.azm(219738)].ToString() != global::ed.azm(219682))))
				{
					return System.DBNull.Value;
				}
				// buffer holds the first name part and customerName the second; each stays empty
				// when its column is missing.
				string buffer = string.Empty;
				string employeeCategory = this[global::ed.azm(219722)].ToString();

				if (employeeCategory == global::ed.azm(219730))
				{
					if (ContainProperty(global::ed.azm(219680)))
					{
						customerName = this[global::ed.azm(219680)].ToString();
					}
					if (ContainProperty(global::ed.azm(219693)))
					{
						buffer = this[global::ed.azm(219693)].ToString();
					}

					// The separator is appended only after a non-empty first part, so a row with
					// only the second part yields that part alone, not a leading separator.
					if (buffer != string.Empty)
					{
						buffer += global::ed.azm(219650);
					}

					// Example: with first part P and second part Q the result is P, separator, Q;
					// with only P it is P plus separator; Trim then strips any outer whitespace.
					if (customerName != string.Empty)
					{
						buffer += customerName;
					}
					return buffer.Trim();
				}
				// This branch mirrors the first one but reads a different pair of source columns
				// for the name parts.
				if (employeeCategory == global::ed.azm(219734))
				{
					if (ContainProperty(global::ed.azm(219657)))
					{
						customerName = this[global::ed.azm(219657)].ToString();
					}
					if (ContainProperty(global::ed.azm(220131)))
					{
						buffer = this[global::ed.azm(220131)].ToString();
					}

					if (buffer != string.Empty)
					{
						buffer += global::ed.azm(219650);
					}

					if (customerName != string.Empty)
					{
						buffer += customerName;
					}
					return buffer.Trim();
				}

				return System.DBNull.Value;
			}
		}

		/// <summary>
		/// Informations provenant de STOCK_DELIVERY
		///		ORD_NUMBER
		///		ODT_NUMBER
		///		NES_BON
		///		BAR_IDT
		/// </summary>
		public object ORD_NUMBER
		{
			get
			{
				if (ContainProperty(global::ed.azm(225031)))
				{
					return this[global::ed.azm(225031)];
				}
				return System.DBNull.Value;
			}
		}
		public object ODT_NUMBER
		{
			get
			{
				if (ContainProperty(global::ed.azm(225042)))
				{
					return this[global::ed.azm(225042)];
				}
				return System.DBNull.Value;
			}
		}
		public object NES_BON
		{
			get
			{
				if (ContainProperty(global::ed.azm(226616)))
				{
					return this[global::ed.azm(226616)];
				}
				return System.DBNull.Value;
			}
		}
		public object BAR_IDT
		{
			get
			{
				if (ContainProperty(global::ed.azm(226560)))
				{
					return this[global::ed.azm(226560)];
				}
				return System.DBNull.Value;
			}
		}

		/// <summary>
		/// The guard is inverted here compared with the name properties, but the result is the
		/// same: DBNull.Value when the column is absent, otherwise the stored value.
		/// </summary>
		public object ComputationGroupIdx
		{
			get
			{
				if (!ContainProperty(global::ed.azm(225908)))
				{
					return System.DBNull.Value;
				}
				return this[global::ed.azm(225908)];
			}
		}

		/// <summary>
		/// Like ComputationGroupIdx, this field only has a value on rows whose query adds the
		/// computation column; on other rows DBNull.Value comes back.
		/// </summary>
		public object ComputationMovementOrder
		{
			get
			{
				if (!ContainProperty(global::ed.azm(225605)))
				{
					return System.DBNull.Value;
				}
				return this[global::ed.azm(225605)];
			}
		}

		public object SHP_NAM
		{
			get
			{
				if (!ContainProperty(global::ed.azm(225570)))
				{
					return System.DBNull.Value;
				}
				return this[global::ed.azm(225570)];
			}
		}

		public object PKG_NUM
		{
			get
			{
				if (!ContainProperty(global::ed.azm(225578)))
				{
					return System.DBNull.Value;
				}
				return this[global::ed.azm(225578)];
			}
		}

		/// <summary>
		///		Valeurs provenant de la jointure externe en tant que référentiel.
		/// </summary>
		public object CRT_NUMBER
		{
			// Unlike the other optional columns, the fallback here is string.Empty, not
			// DBNull.Value, so a caller that tests for DBNull cannot tell an absent column from a
			// present one.
			get
			{
				if (ContainProperty(global::ed.azm(228032)))
				{
					return this[global::ed.azm(228032)];
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Same string.Empty fallback as CRT_NUMBER; the present value is returned as stored, which
		/// may itself be DBNull.
		/// </summary>
		public object CRT_TYPE_TEXT
		{
			get
			{
				if (ContainProperty(global::ed.azm(228014)))
				{
					return this[global::ed.azm(228014)];
				}
				return string.Empty;
			}
		}
		public object HEATS_TEXT
		{
			get
			{
				if (ContainProperty(global::ed.azm(227995)))
				{
					return this[global::ed.azm(227995)];
				}
				return string.Empty;
			}
		}
		#endregion

		#region Constructor
		//constructeur en fonction d'un datatable
		public StockMovement_Row(DataRow dtRow) : base(dtRow)
		{
		}

		//constructeur en fonction d'un datatable
		public StockMovement_Row(DataTable dt) : base(dt)
		{
		}
		#endregion

		#region
		/// <summary>
		/// dans types.cs, il existe un tableau qui défini les argument de chaque colonne de la table en base
		/// lors de la création d'une nouvelle ligne, c'est cette fonction qui est appelée afin de ligner la valeur que vous souhaitez obtenir par défaut
		/// </summary>
		public override void SetDefaultValue()
		{
			// The three defaults are boxed int zeros, so a later reader that casts to another
			// numeric type must convert rather than unbox directly.
			this[global::ed.azm(227942)] = 0;
			this[global::ed.azm(227952)] = 0;
			this[global::ed.azm(296237)] = 0;
		}
		#endregion

	}
}
