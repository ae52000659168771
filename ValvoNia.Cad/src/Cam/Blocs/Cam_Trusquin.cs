using System;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam.Blocs
{
	/// <summary>
	/// A marking-gauge entry on one face: position y and count, ordered by face then y.
	/// </summary>
	public class Cam_Trusquin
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

		public double y
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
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

		/// <summary>
		/// Defaults to the AME face at y 0 with zero quantity.
		/// </summary>
		public Cam_Trusquin()
		{
			this.niv = Niveau.AME;
			this.y = 0.0;
			this.qte = 0;
		}

		public override int GetHashCode()
		{
			return 1;
		}

		public override bool Equals(object obj)
		{
			if (null == obj)
			{
				return false;
			}
			Cam_Trusquin cam_Trusquin = obj as Cam_Trusquin;
			return (object)cam_Trusquin != null && !(this.niv != cam_Trusquin.niv) && !(this.y != cam_Trusquin.y) && this.qte == cam_Trusquin.qte;
		}

		/// <summary>
		/// Calls Equals on the left operand when it is not null; two null operands are equal.
		/// </summary>
		public static bool operator ==(Cam_Trusquin cmp1, Cam_Trusquin cmp2)
		{
			if ((object)cmp1 == null)
			{
				return (object)cmp2 == null;
			}
			return cmp1.Equals(cmp2);
		}

		public static bool operator !=(Cam_Trusquin cmp1, Cam_Trusquin cmp2)
		{
			return !(cmp1 == cmp2);
		}

		/// <summary>
		/// Orders by face, then y; quantity is ignored, so entries at the same face and y tie.
		/// </summary>
		public static bool operator <(Cam_Trusquin cmp1, Cam_Trusquin cmp2)
		{
			if (cmp1.niv != cmp2.niv)
			{
				return cmp1.niv < cmp2.niv;
			}
			return cmp1.y < cmp2.y;
		}

		/// <summary>
		/// The mirror of &lt;, so equal entries count as neither greater nor less.
		/// </summary>
		public static bool operator >(Cam_Trusquin cmp1, Cam_Trusquin cmp2)
		{
			return cmp2 < cmp1;
		}

		private Niveau _niv;

		private double _y;

		private int _qte;
	}
}
