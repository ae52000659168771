using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// This class stores the different options and settings for the analysis of the <see cref="EyeshotModel"/>.
    /// </summary>
    public class ProfileAnalyzerOptions
    {
        private Unite unite;
        private double precision;
        private bool importPlates;
        private double maximumPlateThickness;
        private bool importProfiles;
        private double minimumProfileLength;
        private double maximumAnalysisTime;
        private bool checkAnyOrientation;
        private bool verifyProfile;

        /// <summary>
        /// Gets or sets the <see cref="Unite"/>.
        /// </summary>
        public Unite Unite { get { return unite; } set { unite = value; } }

        /// <summary>
        /// Gets or sets the <see cref="Precision"/>.
        /// </summary>
        public double Precision { get { return precision; } set { precision = value; } }

        /// <summary>
        /// Gets or sets whether the <see cref="PlateAnalyzer"/> has to be processed.
        /// </summary>
        public bool ImportPlates { get { return importPlates; } set { importPlates = value; } }

        /// <summary>
        /// Gets or sets the maximum size of the plate's thickness to be processed.
        /// </summary>
        public double MaximumPlateThickness { get { return maximumPlateThickness; } set { maximumPlateThickness = value; } }

        /// <summary>
        /// Gets or sets whether the <see cref="ProfileAnalyzer"/> has to be processed.
        /// </summary>
        public bool ImportProfiles { get { return importProfiles; } set { importProfiles = value; } }

        /// <summary>
        /// Gets or sets the minimum size of the profile's length to be processed.
        /// </summary>
        public double MinimumProfileLength { get { return minimumProfileLength; } set { minimumProfileLength = value; } }

        /// <summary>
        /// Gets or sets the maximal analysis time before being called error or warning.
        /// The <see cref="TimeOutDialog"/> is shown after 75% of this value.
        /// </summary>
        public double MaximumAnalysisTime { get { return maximumAnalysisTime; } set { maximumAnalysisTime = value; } }

        /// <summary>
        /// Gets or sets whether the program should check any orientation for the current <see cref="ProfileAnalyzer"/>.
        /// </summary>
        public bool CheckAnyOrientation { get { return checkAnyOrientation; } set { checkAnyOrientation = value; } }

        public bool VerifyProfile { get { return verifyProfile; } set { verifyProfile = value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileAnalyzerOptions"/>.
        /// </summary>
        public ProfileAnalyzerOptions()
        {
            unite = Unite.Metrique;
            // Default tolerance of 0.0001 in the chosen unit.
            precision = 0.0001;
            importPlates = true;
            // Defaults use millimetres: plates up to 50 thick and profiles at least 100 long are
            // processed.
            maximumPlateThickness = 50;
            importProfiles = true;
            minimumProfileLength = 100;
            // The unit is not stated here; the dialog described above opens at 75% of it, for
            // example after 11.25 with the default of 15.
            maximumAnalysisTime = 15;
            // All checks default to on, so a freshly built options object imports and verifies
            // everything.
            checkAnyOrientation = true;
            verifyProfile = true;
        }
    }
}
