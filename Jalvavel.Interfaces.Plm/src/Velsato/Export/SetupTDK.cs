/*
 * Holds one mutable set of export settings: eight string lists split by W, Y, RY and Z and by
 * first or second pass, single values of types Rotation, Scrap, Unloading, Sensing and Formats,
 * pass counters, a length, a program counter and a plane order. The nested Origin and Operations
 * classes group the origin choice and the five operation flags. Every property hands out or
 * replaces the stored object itself, so a caller that edits a returned list or nested object
 * changes this setup. Setters accept null and do no checks.
 */
using ValvoNia.Cad.Cam3D;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	[Serializable]
	public class SetupTDK
	{
		[Serializable]
		public class Origin
		{
			/// <summary>
			/// Origin has no explicit constructor, so Coping starts false and Org starts at its
			/// type's default.
			/// </summary>
			private Origins org;

			private bool coping;

			public Origins Org
			{
				get
				{
					return org;
				}
				set
				{
					org = value;
				}
			}

			public bool Coping
			{
				get
				{
					return coping;
				}
				set
				{
					coping = value;
				}
			}
		}

		[Serializable]
		public class Operations
		{
			private bool cut;

			private bool pointing;

			private bool marking;

			private bool drilling;

			private bool simultaneous;

			public bool Cut
			{
				get
				{
					return cut;
				}
				set
				{
					cut = value;
				}
			}

			public bool Pointing
			{
				get
				{
					return pointing;
				}
				set
				{
					pointing = value;
				}
			}

			public bool Marking
			{
				get
				{
					return marking;
				}
				set
				{
					marking = value;
				}
			}

			public bool Drilling
			{
				get
				{
					return drilling;
				}
				set
				{
					drilling = value;
				}
			}

			public bool Simultaneous
			{
				get
				{
					return simultaneous;
				}
				set
				{
					simultaneous = value;
				}
			}

			/// <summary>
			/// Leaves all five flags false, unlike the defaults given to barOperations below.
			/// </summary>
			public Operations()
			{
			}

			/// <summary>
			/// Sets the backing fields directly, so this has the same effect as assigning each
			/// property in turn.
			/// </summary>
			public Operations(bool cut, bool pointing, bool marking, bool drilling, bool simultaneous)
			{
				this.cut = cut;
				this.pointing = pointing;
				this.marking = marking;
				this.drilling = drilling;
				this.simultaneous = simultaneous;
			}
		}

		/// <summary>
		/// Each tool list starts empty rather than null, so a caller can add to it at once; a
		/// setter can still replace it with null.
		/// </summary>
		private List<string> wTools1stPass = new List<string>();

		private List<string> wTools2ndPass = new List<string>();

		private List<string> yTools1stPass = new List<string>();

		private List<string> rYTools1stPass = new List<string>();

		private List<string> yTools2ndPass = new List<string>();

		private List<string> rYTools2ndPass = new List<string>();

		private List<string> zTools1stPass = new List<string>();

		private List<string> zTools2ndPass = new List<string>();

		/// <summary>
		/// rot, unlo, sens and format have no initializer and start at their types' defaults; only
		/// scrapSide is set explicitly, to Scrap.End.
		/// </summary>
		private Rotation rot;

		private Scrap scrapSide = Scrap.End;

		private Unloading unlo;

		/// <summary>
		/// By default cut, marking and drilling are on, and pointing and simultaneous are off.
		/// </summary>
		private Operations barOperations = new Operations(cut: true, pointing: false, marking: true, drilling: true, simultaneous: false);

		private Sensing sens;

		private Origin barOrigin = new Origin();

		/// <summary>
		/// nbPassage and nbPasseCut start at 1, while numPasse and programCounter start at 0;
		/// nothing here ties numPasse to nbPassage or bounds either one.
		/// </summary>
		private int nbPassage = 1;

		private int nbPasseCut = 1;

		private int numPasse;

		/// <summary>
		/// Starts at 0.0, and no unit or range is enforced.
		/// </summary>
		private double length;

		private Formats format;

		private int programCounter;

		/// <summary>
		/// Each instance gets its own list in the order Left, Bottom, Top, Right; nothing checks it
		/// for duplicate or missing planes.
		/// </summary>
		private List<PartPlane> planesOrder = new List<PartPlane>
		{
			PartPlane.Left,
			PartPlane.Bottom,
			PartPlane.Top,
			PartPlane.Right
		};

		/// <summary>
		/// Returns the stored list itself, not a copy, so adding to it changes this setup.
		/// </summary>
		public List<string> WTools1stPass
		{
			get
			{
				return wTools1stPass;
			}
			set
			{
				wTools1stPass = value;
			}
		}

		public List<string> YTools1stPass
		{
			get
			{
				return yTools1stPass;
			}
			set
			{
				yTools1stPass = value;
			}
		}

		public List<string> RYTools1stPass
		{
			get
			{
				return rYTools1stPass;
			}
			set
			{
				rYTools1stPass = value;
			}
		}

		public List<string> ZTools1stPass
		{
			get
			{
				return zTools1stPass;
			}
			set
			{
				zTools1stPass = value;
			}
		}

		public List<string> WTools2ndPass
		{
			get
			{
				return wTools2ndPass;
			}
			set
			{
				wTools2ndPass = value;
			}
		}

		public List<string> YTools2ndPass
		{
			get
			{
				return yTools2ndPass;
			}
			set
			{
				yTools2ndPass = value;
			}
		}

		public List<string> RYTools2ndPass
		{
			get
			{
				return rYTools2ndPass;
			}
			set
			{
				rYTools2ndPass = value;
			}
		}

		public List<string> ZTools2ndPass
		{
			get
			{
				return zTools2ndPass;
			}
			set
			{
				zTools2ndPass = value;
			}
		}

		public Rotation Rot
		{
			get
			{
				return rot;
			}
			set
			{
				rot = value;
			}
		}

		public Scrap ScrapSide
		{
			get
			{
				return scrapSide;
			}
			set
			{
				scrapSide = value;
			}
		}

		public Unloading Unlo
		{
			get
			{
				return unlo;
			}
			set
			{
				unlo = value;
			}
		}

		public Operations BarOperations
		{
			get
			{
				return barOperations;
			}
			set
			{
				barOperations = value;
			}
		}

		public Sensing Sens
		{
			get
			{
				return sens;
			}
			set
			{
				sens = value;
			}
		}

		public Origin BarOrigin
		{
			get
			{
				return barOrigin;
			}
			set
			{
				barOrigin = value;
			}
		}

		public int NumPasse
		{
			get
			{
				return numPasse;
			}
			set
			{
				numPasse = value;
			}
		}

		public int NbPasseCut
		{
			get
			{
				return nbPasseCut;
			}
			set
			{
				nbPasseCut = value;
			}
		}

		public int NbPassage
		{
			get
			{
				return nbPassage;
			}
			set
			{
				nbPassage = value;
			}
		}

		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		public Formats Format
		{
			get
			{
				return format;
			}
			set
			{
				format = value;
			}
		}

		public int ProgramCounter
		{
			get
			{
				return programCounter;
			}
			set
			{
				programCounter = value;
			}
		}

		/// <summary>
		/// Replacing the list drops the default order entirely; an empty or null list is accepted
		/// as is.
		/// </summary>
		public List<PartPlane> PlanesOrder
		{
			get
			{
				return planesOrder;
			}
			set
			{
				planesOrder = value;
			}
		}
	}
}
