/*
 * Holds the values shown in one supervision row for a machine and turns raw numbers into display
 * text. Callers write raw values through the properties. Read-only properties such as
 * CapacityFormatted, ProgramProfileMaterial, the three length labels and the blade strings rebuild
 * their text from the stored fields on every read. Change notification goes through
 * OnPropertyChanged, which the comparing setters call after storing the new value, so a handler
 * that reads the object during the event already sees it. The length labels also read the global
 * unit setting Param.Unite at each call.
 */
namespace ElnoRa.Data.Alridex.LayoutGamme.ItemList
{
    #region Used Imports

    using System;
    using System.Drawing;
    using System.ComponentModel;

    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base.Enums;

    #endregion

    /// <summary>
    /// Display row for one machine in the supervision view. Only setters that compare before
    /// assigning raise PropertyChanged, and they raise it only on a real change. Plain setters and
    /// computed properties other than CapacityFormatted never notify, so bound displays see their new values only when they
    /// refresh for some other reason.
    /// </summary>
    public partial class WSSupervisorData : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Raised only from OnPropertyChanged, so handlers run synchronously on the thread that
        /// called the setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private int offset;
        private int db;
        private string employee;
        private DateTime feedbackEndDate;
        private string lastElement;
        private string lastElementTooltip;
        /// <summary>
        /// The image fields are not set by the constructor, so they stay null until a caller
        /// assigns them.
        /// </summary>
        private Image lastElementImage;
        private string lockFileLocked;
        private string lockFilePath;
        private Image lockFileImage;
        private Image checkingProductionImage;
        private string checkingProductionTooltip;
        private Image statusImage;
        private WsItemStatus status;
        private string program;
        /// <summary>
        /// Holds float.MinValue until a real capacity is assigned, and CapacityFormatted treats
        /// that value as no capacity.
        /// </summary>
        private float capacity;
        private string profile;
        private string material;
        /// <summary>
        /// For BarLength, PlateWidth and PlateThickness, 0 means no value and -1 is rendered by the
        /// labels as the translated word Rebut.
        /// </summary>
        private float barLength;
        private float plateWidth;
        private float plateThickness;
        private string alarm;
        private string alarmTooltip;
        private Image alarmImage;
        private string project;
        private string drawing;
        private string part;
        private string bundle;
        private string assembly;
        /// <summary>
        /// BladeLife and BladeMaxLife are counts of seconds, as read by the formatted getters, and
        /// BladeAlarmLimit is a percentage of BladeMaxLife.
        /// </summary>
        private int bladeLife;
        private int bladeMaxLife;
        private int bladeAlarmLimit;
        private float bladeBladeForwardSpeed;
        private float bladeBladeRotationSpeed;
        private float feedrateSpeed;
        #endregion

        /// <summary>
        /// Gives the string properties an empty starting value instead of null, while Project,
        /// Drawing, Part, Bundle, Assembly and the images stay null. No handler can be attached
        /// yet, so the notifying setters called here reach nobody.
        /// </summary>
        public WSSupervisorData()
        {
            Employee = string.Empty;

            // Offset and Db start at -1 instead of the default 0.
            Offset = -1;
            Db = -1;

            LastElementTooltip = string.Empty;
            LastElement = string.Empty;

            AlarmTooltip = string.Empty;
            CheckingProductionTooltip = string.Empty;

            LockFilePath = string.Empty;

            Status = WsItemStatus.Unknow;
            Program = string.Empty;
            // The field starts at 0, so this assignment counts as a change and runs the notifying
            // branch.
            Capacity = float.MinValue;

            Profile = string.Empty;
            Material = string.Empty;

            Alarm = string.Empty;
            Program = string.Empty;

            LockFileLocked = string.Empty;
            Profile = string.Empty;

        }

        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public int Db
        {
            get { return db; }
            set { db = value; }
        }

        public string Employee
        {
            get { return employee; }
            set { employee = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it starts at DateTime.MinValue.
        /// </summary>
        public DateTime FeedbackEndDate
        {
            get { return feedbackEndDate; }
            set { feedbackEndDate = value; }
        }

        public string LastElement
        {
            get { return lastElement; }
            set { lastElement = value; }
        }

        public string LastElementTooltip
        {
            get { return lastElementTooltip; }
            set { lastElementTooltip = value; }
        }

        public Image LastElementImage
        {
            get { return lastElementImage; }
            set { lastElementImage = value; }
        }

        public string LockFileLocked
        {
            get { return lockFileLocked; }
            set
            {
                // Strings compare by value, so assigning the same text again stores nothing and
                // raises no event.
                if (lockFileLocked != value)
                {
                    lockFileLocked = value;
                    OnPropertyChanged("LockFileLocked");
                }
            }
        }

        public string LockFilePath
        {
            get { return lockFilePath; }
            set { lockFilePath = value; }
        }

        public Image LockFileImage
        {
            get { return lockFileImage; }
            set { lockFileImage = value; }
        }

        public Image CheckingProductionImage
        {
            get { return checkingProductionImage; }
            set { checkingProductionImage = value; }
        }

        public string CheckingProductionTooltip
        {
            get { return checkingProductionTooltip; }
            set { checkingProductionTooltip = value; }
        }

        public Image StatusImage
        {
            get { return statusImage; }
            set { statusImage = value; }
        }

        public WsItemStatus Status
        {
            get { return status; }
            set
            {
                if (status != value)
                {
                    status = value;
                    OnPropertyChanged("StatusImage");
                }
            }
        }

        public string Program
        {
            get { return program; }
            set
            {
                if (program != value)
                {
                    program = value;
                    OnPropertyChanged("Program");
                }
            }
        }

        public float Capacity
        {
            get { return capacity; }
            set
            {
                // The float comparison is exact, so any difference, however small, counts as a
                // change. Both Capacity and CapacityFormatted are announced because the formatted
                // text is derived from this field.
                if (capacity != value)
                {
                    capacity = value;
                    OnPropertyChanged("Capacity");
                    OnPropertyChanged("CapacityFormatted");
                }
            }
        }

        public string CapacityFormatted
        {
            get
            {
                // Example: 0.75 gives "75%", with the number written in the current culture, while
                // float.MinValue gives an empty string.
                if (Capacity != float.MinValue)
                    return (100 * Capacity).ToString() + "%";
                else
                    return string.Empty;
            }
        }

        public string Profile
        {
            get { return profile; }
            set
            {
                if (profile != value)
                {
                    profile = value;
                    OnPropertyChanged("Profile");
                }
            }
        }

        public string Material
        {
            get { return material; }
            set
            {
                if (material != value)
                {
                    material = value;
                    OnPropertyChanged("Material");
                    return;
                }
                // Even when the value is unchanged, Material is announced again if the stored
                // material is empty and the combined Program, Profile and Material text is not, so
                // bound views get a refresh without a real change.
                if (string.IsNullOrEmpty(material) && !string.IsNullOrEmpty(ProgramProfileMaterial))
                    OnPropertyChanged("Material");
            }
        }

        public string ProgramProfileMaterial
        {
            get
            {
                // Joins the non-empty parts with new lines, with Program first. Example: Program
                // "P1", Profile "HEA200" and an empty Material give "P1", a new line, then
                // "HEA200". A null Program starts the text as null, which string concatenation
                // treats as empty.
                string text = Program;
                if (!string.IsNullOrEmpty(Profile))
                    text += System.Environment.NewLine + Profile;
                if (!string.IsNullOrEmpty(Material))
                    text += System.Environment.NewLine + Material;
                return text;
            }
        }

        public float BarLength
        {
            get { return barLength; }
            set
            {
                if (barLength != value)
                {
                    barLength = value;
                    OnPropertyChanged("BarLength");
                }
            }
        }

        public float PlateWidth
        {
            get
            {
                return plateWidth;
            }

            set
            {
                if (plateWidth != value)
                {
                    plateWidth = value;
                    OnPropertyChanged("PlateWidth");
                }
            }
        }

        public float PlateThickness
        {
            get
            {
                return plateThickness;
            }

            set
            {
                if (plateThickness != value)
                {
                    plateThickness = value;
                    OnPropertyChanged("PlateThickness");
                }
            }
        }

        public string BarLengthLabel
        {
            get
            {
                // The checks for 0 and -1 come before any unit handling, so those sentinel values
                // are never converted. In metric mode, 6000 gives "6000" followed by a space and
                // the translated word for mm. Otherwise the value goes to
                // ConversionFunctions.SetPiedPouce.
                if (BarLength == 0) return string.Empty;
                if (BarLength == -1) return Traduction.TradWord("Rebut");
                if (Param.Unite == Unite.Metric) return BarLength + " " + Traduction.TradWord("mm");
                return ConversionFunctions.SetPiedPouce(BarLength);
            }
        }

        public string PlateWidthLabel
        {
            get
            {
                // Same order and rules as BarLengthLabel, applied to PlateWidth.
                if (PlateWidth == 0) return string.Empty;
                if (PlateWidth == -1) return Traduction.TradWord("Rebut");
                if (Param.Unite == Unite.Metric) return PlateWidth + " " + Traduction.TradWord("mm");
                return ConversionFunctions.SetPiedPouce(PlateWidth);
            }
        }

        public string PlateThicknessLabel
        {
            get
            {
                // Same order and rules as BarLengthLabel, applied to PlateThickness.
                if (PlateThickness == 0) return string.Empty;
                if (PlateThickness == -1) return Traduction.TradWord("Rebut");
                if (Param.Unite == Unite.Metric) return PlateThickness + " " + Traduction.TradWord("mm");
                return ConversionFunctions.SetPiedPouce(PlateThickness);
            }
        }

        public string Alarm
        {
            get { return alarm; }
            set
            {
                if (alarm != value)
                {
                    alarm = value;
                    OnPropertyChanged("Alarm");
                }
            }
        }

        public string AlarmTooltip
        {
            get { return alarmTooltip; }
            set { alarmTooltip = value; }
        }

        public Image AlarmImage
        {
            get { return alarmImage; }
            set { alarmImage = value; }
        }

        public string Project
        {
            get { return project; }
            // Only code in this assembly can set this value, and setting it raises no
            // notification. The same holds for the other internal setters below.
            internal set { project = value; }
        }

        public string Drawing
        {
            get { return drawing; }
            internal set { drawing = value; }
        }

        public string Part
        {
            get { return part; }
            internal set { part = value; }
        }

        public string Bundle
        {
            get { return bundle; }
            internal set { bundle = value; }
        }

        public string Assembly
        {
            get { return assembly; }
            internal set { assembly = value; }
        }

        public int BladeLife
        {
            get { return bladeLife; }
            internal set { bladeLife = value; }
        }

        public int BladeMaxLife
        {
            get
            {
                return bladeMaxLife;
            }

            // Unlike BladeLife and BladeAlarmLimit, this setter is public and announces real
            // changes.
            set
            {
                if (bladeMaxLife != value)
                {
                    bladeMaxLife = value;
                    OnPropertyChanged("BladeMaxLife");
                }
            }
        }

        public int BladeAlarmLimit
        {
            get { return bladeAlarmLimit; }
            internal set { bladeAlarmLimit = value; }
        }

        public float BladeBladeForwardSpeed
        {
            get { return bladeBladeForwardSpeed; }
            internal set { bladeBladeForwardSpeed = value; }
        }

        public float BladeBladeRotationSpeed
        {
            get { return bladeBladeRotationSpeed; }
            internal set { bladeBladeRotationSpeed = value; }
        }

        public float FeedrateSpeed
        {
            get { return feedrateSpeed; }
            internal set { feedrateSpeed = value; }
        }

        public string BladeLifeFormatted
        {
            get
            {
                // Hours come from TotalHours, so they run past 24 instead of rolling into days.
                // Example: 3725 seconds gives "1:02:05", and 90000 seconds gives "25:00:00".
                TimeSpan BRESpan = new TimeSpan(0, 0, BladeLife);
                return string.Format("{0}:{1:00}:{2:00}", (int)BRESpan.TotalHours, BRESpan.Minutes, BRESpan.Seconds);
            }
        }

        public string BladeMaxLifeFormatted
        {
            get
            {
                TimeSpan BRESpan = new TimeSpan(0, 0, BladeMaxLife);
                return string.Format("{0}:{1:00}:{2:00}", (int)BRESpan.TotalHours, BRESpan.Minutes, BRESpan.Seconds);
            }
        }

        public string BladeAlarmLimitFormatted
        {
            get
            {
                // Example: 80 gives "80%".
                return BladeAlarmLimit.ToString() + "%";
            }
        }

        public string FeedrateSpeedPercent
        {
            get
            {
                // Only a positive feed rate produces text, shown as a percentage of the blade
                // rotation speed. Example: a feed rate of 5 with a rotation speed of 20 gives "%
                // Feedrate : 25 %".
                if (FeedrateSpeed > 0)
                {
                    return "%  Feedrate : " + (100 * FeedrateSpeed / BladeBladeRotationSpeed).ToString() + " %";
                }
                else
                {
                    return "";
                }
            }
        }

        public bool BladeLifeWarning
        {
            get
            {
                // The arithmetic is integer, so the threshold is truncated after dividing by 100.
                // Example: BladeMaxLife 3600 with BladeAlarmLimit 80 gives a threshold of 2880, so
                // the warning turns on once BladeLife reaches 2881.
                return BladeMaxLife * BladeAlarmLimit / 100 < BladeLife;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached. Because it is virtual, a derived class can
            // intercept or extend every notification raised by the setters.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
