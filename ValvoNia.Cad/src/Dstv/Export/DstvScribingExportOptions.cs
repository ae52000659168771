/*
 * Holds scribing export settings: four boolean flags and two numeric cut-help values, each raising
 * PropertyChanged only when its value actually changes. UseScribings is worked out from Enabled
 * and UsePointings and is not stored.
 */
namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvScribingExportOptions : DstvOptions
    {
        /// <summary>
        /// Defaults: Enabled and UseBlockKO start true, UsePointings and CutHelp start false, and
        /// the gap and length start at 25 and 50.
        /// </summary>
        bool enabled = true;
        public bool Enabled
        {
            get { return enabled; }
            set 
            { 
                if(enabled != value)
                {
                    enabled = value;
                    OnPropertyChanged();
                }
            }
        }
        bool useBlockKO = true;
        public bool UseBlockKO
        {
            get { return useBlockKO; }
            set 
            { 
                if(useBlockKO != value)
                {
                    useBlockKO = value;
                    OnPropertyChanged();
                }
            }
        }
        public bool UseScribings
        {
            // This is true only when the options are enabled and pointings are off; for example,
            // Enabled true with UsePointings true gives false. No event names this property, so
            // listeners must read it again after Enabled or UsePointings change.
            get { return enabled && !usePointings; }
        }
        bool usePointings;
        public bool UsePointings
        {
            get { return usePointings; }
            set 
            { 
                if(usePointings != value)
                {
                    usePointings = value;
                    OnPropertyChanged();
                }
            }
        }
        bool cutHelp;
        public bool CutHelp
        {
            get { return cutHelp; }
            set 
            { 
                if(cutHelp != value)
                {
                    cutHelp = value;
                    OnPropertyChanged();
                }
            }
        }
        double cutHelpGap = 25;
        public double CutHelpGap
        {
            get { return cutHelpGap; }
            set 
            { 
                // The comparison of doubles is exact, so any different value, however small the
                // difference, raises the event.
                if(cutHelpGap != value)
                {
                    cutHelpGap = value;
                    OnPropertyChanged();
                }
            }
        }
        double cutHelpLength = 50;
        public double CutHelpLength
        {
            get { return cutHelpLength; }
            set 
            { 
                if(cutHelpLength != value)
                {
                    cutHelpLength = value;
                    OnPropertyChanged();
                }
            }
        }

    }
}
