/*
 * Stores numeric figures as plain fields: five double values (weights and an area) and six int
 * counts for parts, assemblies and sub-assemblies, both total and distinct. There is no logic
 * beyond the fields and their properties, and every value starts at zero.
 */
#region Using Directives


#endregion

namespace NormeLin.Plm.Drawing
{
    /// <summary>
    /// Class DrawingInfos
    /// </summary>
    public class DrawingInfos
    {
        #region Private members

	    /// <summary>
	    /// Builds a fresh instance on each read instead of sharing one, so a caller that fills in
	    /// the returned object never changes what the next caller gets.
	    /// </summary>
	    public static DrawingInfos Empty
	    {
		get { return new DrawingInfos(); }
	    }

        private double dWeight;
        private double dWeightPrd;
        private double dWeightCad;
        private double dWeightGross;
        private double dArea;

        private int iNbPart;
        private int iNbAssembly;
        private int iNbSubAssembly;

        private int iNbDistinctPart;
        private int iNbDistinctAssembly;
        private int iNbDistinctSubAssembly;

		#endregion

		#region getter et setter
		public double Weight {
			get { return dWeight; }
			internal set { dWeight = value; }
		}

		public double WeightPrd {
			get { return dWeightPrd; }
			internal set { dWeightPrd = value; }
		}

        public double Area
        {
			get { return dArea; }
			internal set { dArea = value; }
		}

        /// <summary>
        /// Unlike Weight, WeightPrd and Area, this setter and the one on WeightCad are public, so
        /// code outside the assembly can assign them.
        /// </summary>
        public double WeightGross
        {
            get { return dWeightGross; }
            set { dWeightGross = value; }
        }

        public double WeightCad
        {
            get { return dWeightCad; }
            set { dWeightCad = value; }
        }

		public int NbPart {
			get { return iNbPart; }
			internal set { iNbPart = value; }
		}

		public int NbAssembly {
			get { return iNbAssembly; }
			internal set { iNbAssembly = value; }
		}

		/// <summary>
		/// NbSubAssembly and NbDistinctSubAssembly have public setters, while the other counts can
		/// only be set from inside the assembly.
		/// </summary>
		public int NbSubAssembly {
			get { return iNbSubAssembly; }
			set { iNbSubAssembly = value; }
		}

		public int NbDistinctPart {
			get { return iNbDistinctPart; }
			internal set { iNbDistinctPart = value; }
		}
		
		public int NbDistinctAssembly {
			get { return iNbDistinctAssembly; }
			internal set { iNbDistinctAssembly = value; }
		}
		
		public int NbDistinctSubAssembly {
			get { return iNbDistinctSubAssembly; }
			set { iNbDistinctSubAssembly = value; }
		}

		#endregion
		
        /// <summary>
        /// Creates a new instance of <see cref="DrawingInfos"/>
        /// </summary>
        public DrawingInfos()
        {
        }
    }
}
