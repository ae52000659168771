using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// This class can be use to to define the options of the method : ValvoNia.Cad.Cam.CAM3D Liste_Segment_Simplifie(double facteurMultiplication, Cam3DSimplifyingOptions simpliFyingOptions).
    /// It allows to define how to orient, how to splitt the arc, also remove small curve and define the minimum chordal to convert arc to segment.
    /// </summary>
    public class Cam3DSimplifyingOptions
    {
        /// <summary>
        /// The plain fields are set only by the constructor and the setters; nothing here checks
        /// ranges, so a negative or zero threshold is stored as given.
        /// </summary>
        private SimplifiedArcOrientation arcOrientationMethod;
        private SimplifiedArcSplitting arcSplittingMethod;
        private bool removeSmallCurves;
        private double minimumCurveLength;
        private bool convertArcToSegment;
        private double minimumArcChordal;

        #region Accessors

        /// <summary>
        /// This accessor set or get a SimplifiedArcOrientation value (None, Consecutiv).
        /// </summary>
        public SimplifiedArcOrientation ArcOrientationMethod
        {
            get
            {
                return arcOrientationMethod;
            }
            set
            {
                arcOrientationMethod = value;
            }
        }

        /// <summary>
        /// This accessor set or get a SimplifiedArcSplitting value (SplittingOn180deg, UniqueArc).
        /// </summary>
        public SimplifiedArcSplitting ArcSplittingMethod
        {
            get
            {
                return arcSplittingMethod;
            }
            set
            {
                arcSplittingMethod = value;
            }
        }

        /// <summary>
        /// This accessor set or get a boolean the remove small curves option.
        /// </summary>
        public bool RemoveSmallCurves
        {
            get
            {
                return removeSmallCurves;
            }
            set
            {
                removeSmallCurves = value;
            }
        }

        /// <summary>
        /// This accessor set or get a double the minimum curve length before deletion.
        /// </summary>
        public double MinimumCurveLength
        {
            // This threshold is read alongside RemoveSmallCurves; the value is kept even while
            // that flag is false.
            get
            {
                return minimumCurveLength;
            }
            set
            {
                minimumCurveLength = value;
            }
        }

        /// <summary>
        /// This accessor set or get a boolean the convert small arc to segment option.
        /// </summary>
        public bool ConvertArcToSegment
        {
            get
            {
                return convertArcToSegment;
            }
            set
            {
                convertArcToSegment = value;
            }
        }

        /// <summary>
        /// This accessor set or get a double, the minimum chordal length before convertion.
        /// </summary>
        public double MinimumArcChordal
        {
            // This threshold is read alongside ConvertArcToSegment and, like MinimumCurveLength,
            // is kept while the flag is false.
            get
            {
                return minimumArcChordal;
            }
            set
            {
                minimumArcChordal = value;
            }
        }

        #endregion

        /// <summary>
        /// This constructor set the values by default :
        /// - ArcOrientationMethod = Consecutiv;
        /// - ArcSplittingMethod = UniqueArc;
        /// - RemoveSmallCurves = true;
        /// - MinimumCurveLength = 0.0001;
        /// - ConvertArcToSegment = true;
        /// - MinimumArcChordal = 0.0001;
        /// </summary>
        public Cam3DSimplifyingOptions()
        {
            // Callers that only change one option rely on these defaults for the rest, so changing
            // a value here changes the simplifying result for every such caller.
            arcOrientationMethod = SimplifiedArcOrientation.Consecutiv;
            arcSplittingMethod = SimplifiedArcSplitting.UniqueArc;
            removeSmallCurves = true;
            // Both thresholds default to 0.0001, so the two clean-up steps start from the same
            // tolerance; for example, a curve of length 0.00005 falls below it.
            minimumCurveLength = 0.0001;
            convertArcToSegment = true;
            minimumArcChordal = 0.0001;
        }

    }
}
