/*
 * Holds four comment-slot choices for a DSTV bar header export, each a DstvBarHeaderComment value
 * with an int twin for numeric access. Setting either form goes through the enum property, which
 * stores the value and, only when it changes, calls the inherited OnPropertyChanged for both the
 * enum name and the int name. The int twins carry XmlIgnore, so XML serialization keeps only the
 * enum properties.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvBarHeaderExportOptions : DstvOptions
    {
        private DstvBarHeaderComment comment1;
        private DstvBarHeaderComment comment2;
        private DstvBarHeaderComment comment3;
        private DstvBarHeaderComment comment4;

        public DstvBarHeaderComment Comment1
        {
            get
            {
                return this.comment1;
            }

            set
            {
                // Assigning the current value raises nothing; a real change raises two
                // notifications, so anything watching Comment1Value also refreshes.
                if (this.comment1 != value)
                {
                    this.comment1 = value;
                    this.OnPropertyChanged("Comment1");
                    this.OnPropertyChanged("Comment1Value");
                }
            }
        }

        public DstvBarHeaderComment Comment2
        {
            get
            {
                return this.comment2;
            }

            set
            {
                if (this.comment2 != value)
                {
                    this.comment2 = value;
                    this.OnPropertyChanged("Comment2");
                    this.OnPropertyChanged("Comment2Value");
                }
            }
        }


        public DstvBarHeaderComment Comment3
        {
            get
            {
                return this.comment3;
            }

            set
            {
                if (this.comment3 != value)
                {
                    this.comment3 = value;
                    this.OnPropertyChanged("Comment3");
                    this.OnPropertyChanged("Comment3Value");
                }
            }
        }

        public DstvBarHeaderComment Comment4
        {
            get
            {
                return this.comment4;
            }

            set
            {
                if (this.comment4 != value)
                {
                    this.comment4 = value;
                    this.OnPropertyChanged("Comment4");
                    this.OnPropertyChanged("Comment4Value");
                }
            }
        }

        /// <summary>
        /// Excluded from XML so the choice is serialized once, as the enum.
        /// </summary>
        [XmlIgnore]
        public int Comment1Value
        {
            get
            {
                return (int)this.comment1;
            }

            set
            {
                // The write goes through Comment1 so the change check and both notifications
                // apply. Enum.ToObject does not reject an int outside the named members; such a
                // value is stored as is. Setting the number the getter already returns does
                // nothing.
                if ((int)this.comment1 != value)
                    this.Comment1 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        [XmlIgnore]
        public int Comment2Value
        {
            get
            {
                return (int)this.comment2;
            }

            set
            {
                if ((int)this.comment2 != value)
                    this.Comment2 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        [XmlIgnore]
        public int Comment3Value
        {
            get
            {
                return (int)this.comment3;
            }

            set
            {
                if ((int)this.comment3 != value)
                    this.Comment3 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        [XmlIgnore]
        public int Comment4Value
        {
            get
            {
                return (int)this.comment4;
            }

            set
            {
                if ((int)this.comment4 != value)
                    this.Comment4 = (DstvBarHeaderComment)System.Enum.ToObject(typeof(DstvBarHeaderComment), value);
            }
        }

        public DstvBarHeaderExportOptions()
        {
            // The fields are assigned directly, so construction raises no property notifications.
            this.comment1 = DstvBarHeaderComment.None;
            this.comment2 = DstvBarHeaderComment.None;
            this.comment3 = DstvBarHeaderComment.None;
            this.comment4 = DstvBarHeaderComment.None;
        }
    }
}
