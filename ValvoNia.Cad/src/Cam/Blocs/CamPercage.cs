/*
 * Stores a level, a diameter, a quantity and an operation number, with value equality over all
 * four and an ordering for sorting. The ordering compares level, then diameter, then operation,
 * and ignores quantity, so two entries differing only in qte are neither less nor greater, yet not
 * equal.
 */
using System;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.Blocs
{
	public class CamPercage
	{
		public Niveau niv
		{
			get
			{
				return this._niv;
			}
			set
			{
				this._niv = value;
			}
		}

		public double dia
		{
			get
			{
				return this._dia;
			}
			set
			{
				this._dia = value;
			}
		}

		public int qte
		{
			get
			{
				return this._qte;
			}
			set
			{
				this._qte = value;
			}
		}

		public int ope
		{
			get
			{
				return this._ope;
			}
			set
			{
				this._ope = value;
			}
		}

		/// <summary>
		/// Sets the level to AME and every number to zero.
		/// </summary>
		public CamPercage()
		{
			this.niv = Niveau.AME;
			this.dia = 0.0;
			this.qte = 0;
			this.ope = 0;
		}

		public override bool Equals(object obj)
		{
			if (null == obj)
			{
				return false;
			}
			CamPercage camPercage = obj as CamPercage;
			// Unlike the ordering, equality also compares qte; diameters are compared exactly.
			return (object)camPercage != null && !(this.niv != camPercage.niv) && !(this.dia != camPercage.dia) && !(this.qte != camPercage.qte) && this.ope == camPercage.ope;
		}

		/// <summary>
		/// A constant hash stays consistent with Equals and sends every lookup to Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return 1;
		}

		/// <summary>
		/// Calls Equals on the left operand when it is not null; two null operands are equal.
		/// </summary>
		public static bool operator ==(CamPercage cmp1, CamPercage cmp2)
		{
			if ((object)cmp1 == null)
			{
				return (object)cmp2 == null;
			}
			return cmp1.Equals(cmp2);
		}

		public static bool operator !=(CamPercage cmp1, CamPercage cmp2)
		{
			return !(cmp1 == cmp2);
		}

		/// <summary>
		/// Both operands must be non-null; example: (same level, dia 10, ope 5) is less than (same
		/// level, dia 12, ope 0), because diameter decides before operation is reached.
		/// </summary>
		public static bool operator <(CamPercage cmp1, CamPercage cmp2)
		{
			if (cmp1.niv != cmp2.niv)
			{
				return cmp1.niv < cmp2.niv;
			}
			if (cmp1.dia != cmp2.dia)
			{
				return cmp1.dia < cmp2.dia;
			}
			return cmp1.ope < cmp2.ope;
		}

		/// <summary>
		/// Defined as &lt; with the operands swapped, so neither of two tied entries is greater.
		/// </summary>
		public static bool operator >(CamPercage cmp1, CamPercage cmp2)
		{
			return cmp2 < cmp1;
		}

		private Niveau _niv;

		private double _dia;

		private int _qte;

		private int _ope;
	}
}
