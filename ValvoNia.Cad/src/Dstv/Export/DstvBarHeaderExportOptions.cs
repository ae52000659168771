using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Chooses what fills each of the four header comment lines. Each choice is exposed both as the
    /// enum and as its integer value.
    /// </summary>
    public class DstvBarHeaderExportOptions : DstvOptions
    {
        private DstvBarHeaderComment cni;
        private DstvBarHeaderComment cnj;
        private DstvBarHeaderComment cnk;
        private DstvBarHeaderComment cnl;

        public DstvBarHeaderComment Comment1
        {
            get
            {
                return this.cni;
            }

            set
            {
                // Notification is raised only on an actual change, and it covers the integer
                // mirror too, so bindings to either form refresh together.
                if (this.cni != value)
                {
                    this.cni = value;
                    this.OnPropertyChanged("Comment1");
                    this.OnPropertyChanged("Comment1Value");
                }
            }
        }

        public DstvBarHeaderComment Comment2
        {
            get
            {
                return this.cnj;
            }

            set
            {
                if (this.cnj != value)
                {
                    this.cnj = value;
                    this.OnPropertyChanged("Comment2");
                    this.OnPropertyChanged("Comment2Value");
                }
            }
        }


        public DstvBarHeaderComment Comment3
        {
            get
            {
                return this.cnk;
            }

            set
            {
                if (this.cnk != value)
                {
                    this.cnk = value;
                    this.OnPropertyChanged("Comment3");
                    this.OnPropertyChanged("Comment3Value");
                }
            }
        }

        public DstvBarHeaderComment Comment4
        {
            get
            {
                return this.cnl;
            }

            set
            {
                if (this.cnl != value)
                {
                    this.cnl = value;
                    this.OnPropertyChanged("Comment4");
                    this.OnPropertyChanged("Comment4Value");
                }
            }
        }

        /// <summary>
        /// This is kept out of XML so only the enum form is serialised, and the two forms cannot
        /// disagree in saved settings.
        /// </summary>
        [XmlIgnore]
        public int Comment1Value
        {
            get
            {
                return (int)this.cni;
            }

            set
            {
                // An integer with no defined member is still stored as that raw value, because
                // Enum.ToObject does not validate its input.
                if ((int)this.cni != value)
                    this.Comment1 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        [XmlIgnore]
        public int Comment2Value
        {
            get
            {
                return (int)this.cnj;
            }

            set
            {
                if ((int)this.cnj != value)
                    this.Comment2 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        [XmlIgnore]
        public int Comment3Value
        {
            get
            {
                return (int)this.cnk;
            }

            set
            {
                if ((int)this.cnk != value)
                    this.Comment3 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        [XmlIgnore]
        public int Comment4Value
        {
            get
            {
                return (int)this.cnl;
            }

            set
            {
                if ((int)this.cnl != value)
                    this.Comment4 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        /// <summary>
        /// All four comment slots start as None.
        /// </summary>
        public DstvBarHeaderExportOptions()
        {
            this.cni = DstvBarHeaderComment.None;
            this.cnj = DstvBarHeaderComment.None;
            this.cnk = DstvBarHeaderComment.None;
            this.cnl = DstvBarHeaderComment.None;
        }
    }
}
