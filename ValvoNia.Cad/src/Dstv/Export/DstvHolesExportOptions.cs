/*
 * Holds boolean switches for hole and pointing export and three DstvNivStructure choices named for
 * the web and top flange. The boolean setters report a change only when the value differs, while
 * the three enum setters and their int mirrors report on every assignment. Two read-only
 * properties are worked out from the flags on each read. Being get-only, they are skipped by XML
 * serialization, as are the XmlIgnore int mirrors.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvHolesExportOptions : DstvOptions
    {
        private bool enabled;

        private bool pointingEnabled;

        private bool pointingAsScribing;

        private bool pointingScribingUseBlockKO;

        private bool writeAllColumns;

        private DstvNivStructure uWebValue;

        private DstvNivStructure lWebValue;

        private DstvNivStructure lTopFlangeValue;

        private bool tubePassThrough;

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    base.OnPropertyChanged("Enabled");
                }
            }
        }
        public bool PointingEnabled
        {
            get
            {
                return this.pointingEnabled;
            }
            set
            {
                if (this.pointingEnabled != value)
                {
                    this.pointingEnabled = value;
                    base.OnPropertyChanged("PointingEnabled");
                }
            }
        }
        /// <summary>
        /// Has no field and is computed on each read: it is true only when Enabled is false and
        /// PointingEnabled is true. With the constructor defaults (both true) it is false, and
        /// setting Enabled to false makes it true. The Enabled and PointingEnabled setters report
        /// only their own names.
        /// </summary>
        public bool PointingAsScribingEnabled
        {
            get
            {
                return !this.Enabled && this.PointingEnabled;
            }
        }
        public bool PointingAsScribing
        {
            get
            {
                return this.pointingAsScribing;
            }
            set
            {
                if (this.pointingAsScribing != value)
                {
                    this.pointingAsScribing = value;
                    base.OnPropertyChanged("PointingAsScribing");
                }
            }
        }
        /// <summary>
        /// Adds a third condition to PointingAsScribingEnabled by reading the pointingAsScribing
        /// field. With Enabled false and PointingEnabled true, it follows PointingAsScribing: false
        /// when that is off and true when it is on.
        /// </summary>
        public bool PointingScribingUseBlockKOEnabled
        {
            get
            {
                return !this.Enabled && this.PointingEnabled && this.pointingAsScribing;
            }
        }
        public bool PointingScribingUseBlockKO
        {
            get
            {
                return this.pointingScribingUseBlockKO;
            }
            set
            {
                if (this.pointingScribingUseBlockKO != value)
                {
                    this.pointingScribingUseBlockKO = value;
                    base.OnPropertyChanged("PointingScribingUseBlockKO");
                }
            }
        }
        public bool WriteAllColumns
        {
            get
            {
                return this.writeAllColumns;
            }
            set
            {
                if (this.writeAllColumns != value)
                {
                    this.writeAllColumns = value;
                    base.OnPropertyChanged("WriteAllColumns");
                }
            }
        }
        public DstvNivStructure UWebValue
        {
            get
            {
                return this.uWebValue;
            }
            // Unlike the boolean setters, this has no equality check, so assigning the same value
            // still reports a change.
            set
            {
                this.uWebValue = value;
                base.OnPropertyChanged("UWebValue");
            }
        }
        /// <summary>
        /// Left out of XML. UWebValue carries the stored setting.
        /// </summary>
        [XmlIgnore]
        public int UWebValueInt
        {
            get
            {
                return (int)this.uWebValue;
            }
            // Writes the field directly with a plain cast and skips the UWebValue setter, so only
            // the name UWebValueInt is reported. The cast accepts any int without checking it
            // against the defined members.
            set
            {
                this.uWebValue = (DstvNivStructure)value;
                base.OnPropertyChanged("UWebValueInt");
            }
        }
        public DstvNivStructure LWebValue
        {
            get
            {
                return this.lWebValue;
            }
            set
            {
                this.lWebValue = value;
                base.OnPropertyChanged("LWebValue");
            }
        }
        [XmlIgnore]
        public int LWebValueInt
        {
            get
            {
                return (int)this.lWebValue;
            }
            // Uses the same direct write and unchecked cast as UWebValueInt, so only LWebValueInt
            // is reported, not LWebValue.
            set
            {
                this.lWebValue = (DstvNivStructure)value;
                base.OnPropertyChanged("LWebValueInt");
            }
        }
        public DstvNivStructure LTopFlangeValue
        {
            get
            {
                return this.lTopFlangeValue;
            }
            set
            {
                this.lTopFlangeValue = value;
                base.OnPropertyChanged("LTopFlangeValue");
            }
        }
        [XmlIgnore]
        public int LTopFlangeValueInt
        {
            get
            {
                return (int)this.lTopFlangeValue;
            }
            // Uses the same direct write and unchecked cast, so only LTopFlangeValueInt is
            // reported, not LTopFlangeValue.
            set
            {
                this.lTopFlangeValue = (DstvNivStructure)value;
                base.OnPropertyChanged("LTopFlangeValueInt");
            }
        }
        public bool TubePassThrough
        {
            get
            {
                return this.tubePassThrough;
            }
            set
            {
                if (this.tubePassThrough != value)
                {
                    this.tubePassThrough = value;
                    base.OnPropertyChanged("TubePassThrough");
                }
            }
        }
        /// <summary>
        /// The fields are set directly, so construction raises no notification. Because enabled
        /// starts true, both derived ...Enabled properties start false even though pointing and
        /// scribing are on.
        /// </summary>
        public DstvHolesExportOptions()
        {
            this.enabled = true;
            this.pointingEnabled = true;
            this.pointingAsScribing = true;
            this.pointingScribingUseBlockKO = true;
            this.writeAllColumns = false;
            this.uWebValue = DstvNivStructure.h;
            this.lWebValue = DstvNivStructure.h;
            this.lTopFlangeValue = DstvNivStructure.u;
            this.tubePassThrough = false;
        }
    }
}
