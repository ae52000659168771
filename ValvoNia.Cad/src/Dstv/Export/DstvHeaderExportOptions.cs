/*
 * Holds which enum value fills each of four DstvHeaderStructure row slots and four
 * DstvHeaderComment comment slots, and gives each slot an int mirror property. Each enum setter
 * stores a new value and reports a change under both its own name and its int mirror's name. Each
 * int setter converts the number and hands it to the enum setter, so both views stay in step
 * whichever one is written. The int mirrors are marked XmlIgnore, so XML serialization stores only
 * the enum properties.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvHeaderExportOptions : DstvOptions
    {
        /// <summary>
        /// Backing field for the first row slot. Like the other row and comment fields, it is
        /// written only by its enum property setter and the constructor.
        /// </summary>
        private DstvHeaderStructure row1;

        private DstvHeaderStructure row2;

        private DstvHeaderStructure row3;

        private DstvHeaderStructure row4;

        /// <summary>
        /// The four comment slot fields hold DstvHeaderComment values, a separate enum from the one
        /// used by the row fields.
        /// </summary>
        private DstvHeaderComment comment1;

        private DstvHeaderComment comment2;

        private DstvHeaderComment comment3;

        private DstvHeaderComment comment4;

        public DstvHeaderStructure Row1
        {
            get
            {
                return this.row1;
            }
            set
            {
                // The equality check means that assigning the current value reports nothing. Only
                // a real change raises the two notifications below.
                if (this.row1 != value)
                {
                    this.row1 = value;
                    base.OnPropertyChanged("Row1");
                    // Row1Value has no field of its own and reads row1, so its name is reported
                    // here as well. Without this, anything bound to the int view would keep
                    // showing the old value.
                    base.OnPropertyChanged("Row1Value");
                }
            }
        }
        /// <summary>
        /// Left out of XML so the setting is not stored twice. The Row1 enum property carries it.
        /// </summary>
        [XmlIgnore]
        public int Row1Value
        {
            get
            {
                return (int)this.row1;
            }
            set
            {
                // The comparison is done as an int, so an equal number returns before any
                // conversion or notification.
                if ((int)this.row1 != value)
                {
                    // Goes through the Row1 setter instead of writing row1, so the change check
                    // and both notifications live in one place. Enum.ToObject does not check that
                    // the number matches a defined member, so any int is stored as given.
                    this.Row1 = (DstvHeaderStructure)Enum.ToObject(typeof(DstvHeaderStructure), value);
                }
            }
        }
        /// <summary>
        /// Second row slot. It uses the same change check and paired notification as Row1, with
        /// Row2Value as its int view.
        /// </summary>
        public DstvHeaderStructure Row2
        {
            get
            {
                return this.row2;
            }
            set
            {
                if (this.row2 != value)
                {
                    this.row2 = value;
                    base.OnPropertyChanged("Row2");
                    base.OnPropertyChanged("Row2Value");
                }
            }
        }
        [XmlIgnore]
        public int Row2Value
        {
            get
            {
                return (int)this.row2;
            }
            set
            {
                if ((int)this.row2 != value)
                {
                    this.Row2 = (DstvHeaderStructure)Enum.ToObject(typeof(DstvHeaderStructure), value);
                }
            }
        }
        /// <summary>
        /// Third row slot, following the Row1 pattern with Row3Value as its int view.
        /// </summary>
        public DstvHeaderStructure Row3
        {
            get
            {
                return this.row3;
            }
            set
            {
                if (this.row3 != value)
                {
                    this.row3 = value;
                    base.OnPropertyChanged("Row3");
                    base.OnPropertyChanged("Row3Value");
                }
            }
        }
        [XmlIgnore]
        public int Row3Value
        {
            get
            {
                return (int)this.row3;
            }
            set
            {
                if ((int)this.row3 != value)
                {
                    this.Row3 = (DstvHeaderStructure)Enum.ToObject(typeof(DstvHeaderStructure), value);
                }
            }
        }
        /// <summary>
        /// Fourth row slot, following the Row1 pattern with Row4Value as its int view.
        /// </summary>
        public DstvHeaderStructure Row4
        {
            get
            {
                return this.row4;
            }
            set
            {
                if (this.row4 != value)
                {
                    this.row4 = value;
                    base.OnPropertyChanged("Row4");
                    base.OnPropertyChanged("Row4Value");
                }
            }
        }
        [XmlIgnore]
        public int Row4Value
        {
            get
            {
                return (int)this.row4;
            }
            set
            {
                if ((int)this.row4 != value)
                {
                    this.Row4 = (DstvHeaderStructure)Enum.ToObject(typeof(DstvHeaderStructure), value);
                }
            }
        }
        /// <summary>
        /// First comment slot. It follows the Row1 pattern with DstvHeaderComment values and
        /// reports both Comment1 and Comment1Value.
        /// </summary>
        public DstvHeaderComment Comment1
        {
            get
            {
                return this.comment1;
            }
            set
            {
                if (this.comment1 != value)
                {
                    this.comment1 = value;
                    base.OnPropertyChanged("Comment1");
                    base.OnPropertyChanged("Comment1Value");
                }
            }
        }
        /// <summary>
        /// Like the row mirrors, this is left out of XML and converts through Enum.ToObject before
        /// handing off to Comment1.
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
                if ((int)this.comment1 != value)
                {
                    this.Comment1 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }
        public DstvHeaderComment Comment2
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
                    base.OnPropertyChanged("Comment2");
                    base.OnPropertyChanged("Comment2Value");
                }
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
                {
                    this.Comment2 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }
        public DstvHeaderComment Comment3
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
                    base.OnPropertyChanged("Comment3");
                    base.OnPropertyChanged("Comment3Value");
                }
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
                {
                    this.Comment3 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }
        public DstvHeaderComment Comment4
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
                    base.OnPropertyChanged("Comment4");
                    base.OnPropertyChanged("Comment4Value");
                }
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
                {
                    this.Comment4 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }
        /// <summary>
        /// The defaults go straight into the fields, so building the object raises no change
        /// notification. XmlSerializer runs this constructor before applying stored values, so any
        /// slot missing from the XML keeps its default.
        /// </summary>
        public DstvHeaderExportOptions()
        {
            this.row1 = DstvHeaderStructure.Project;
            this.row2 = DstvHeaderStructure.Drawing;
            this.row3 = DstvHeaderStructure.Assembly;
            this.row4 = DstvHeaderStructure.Part;
            // Comment slot 1 takes Description, and each later slot n takes the enum member
            // Comment(n-1). For example, the Comment2 property defaults to
            // DstvHeaderComment.Comment1, so property names and enum member names do not line up
            // one to one.
            this.comment1 = DstvHeaderComment.Description;
            this.comment2 = DstvHeaderComment.Comment1;
            this.comment3 = DstvHeaderComment.Comment2;
            this.comment4 = DstvHeaderComment.Comment3;
        }
    }
}
