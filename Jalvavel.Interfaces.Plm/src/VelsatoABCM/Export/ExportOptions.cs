/*
 * Holds the settings for an export as one serializable object built on LinkOptions, with a default
 * for almost every setting set in its field initializer. Enum settings (quadrant, move direction,
 * format, vice height, measure) each have a second int property, marked XmlIgnore, that casts to
 * and from the enum property so callers can work with plain numbers. Grouped values are kept in
 * small holder classes: Times for string triples, ClampingRollers for six numbers and
 * OxygenPressure for five. All types have public parameterless constructors and read/write
 * properties, which XmlSerializer needs to rebuild them.
 */
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv.Export;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    /// <summary>
    /// Because the type is marked Serializable, formatter-based serialization writes the private
    /// fields by name, so renaming or removing a field changes that stored form; XmlSerializer
    /// instead works from the public properties.
    /// </summary>
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region Fields
        /// <summary>
        /// numPrg and s11 have no initializer, so a new instance starts with both at 0.
        /// </summary>
        private int numPrg;
        private int s11;
        /// <summary>
        /// Only some enum fields get an explicit default; moveDirection, viceH and meas have none
        /// and start at the enum value for zero, which need not be a named member.
        /// </summary>
        private QuadrantType quadrant = QuadrantType.SENSTG;
        private double xmin = 300;
        private double ymin = 10;
        private double sensing = 1000;
        private double cutting = 600;
        private bool sens = true;
        private bool unload = true;
        private Move moveDirection;
        private Format format = Format.F1;
        /// <summary>
        /// The six arguments map by position to M11, M12, M13, M14, M90 and M92, so this default
        /// sets M11 to 180 and M92 to 850.
        /// </summary>
        private ClampingRollers clampingRoll = new ClampingRollers(180, 130, 100, 55, -850, 850);
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add entries at once; the Temps
        /// setter can still replace it with null.
        /// </summary>
        private List<Times> temps = new List<Times>();

        /// <summary>
        /// The five arguments map by position to H10 to H14, so H10 starts at 8.0 and H14 at 45.0.
        /// </summary>
        private OxygenPressure oxyPress = new OxygenPressure(8.0, 15.0, 25.0, 35.0, 45.0);
        private bool simultaneous;
        private bool automaticAngle = true;
        private double maximum = 45.0;
        private double surplus = 5.0;
        private double maxLength = 1000;
        private double bridge = 50.0;
        /// <summary>
        /// export and autoMarkOptions are not set here but in the constructor, so every instance
        /// built through it has non-null nested option objects.
        /// </summary>
        private DstvExportOptions export;
        private ValvoNia.Cad.AutoMark.Options autoMarkOptions;
        private bool multiPart;
        private double length;
        private double quantity;
        private double leadingScrap;
        /// <summary>
        /// The explicit false matches the default for bool and changes nothing.
        /// </summary>
        private bool generate = false;
        private double diameter;
        private ViceHeight viceH;
        private Measure meas;
        #endregion

        /// <summary>
        /// XmlSerializer calls this constructor before setting properties, so the nested option
        /// objects it creates are overwritten only when the XML holds its own values for them.
        /// </summary>
        public ExportOptions()
        {
            export = new DstvExportOptions();
            autoMarkOptions = new ValvoNia.Cad.AutoMark.Options();
        }
        #region Properties

        public int NumPrg
        {
            get
            {
                return numPrg;
            }

            set
            {
                numPrg = value;
            }
        }

        public int S11
        {
            get
            {
                return s11;
            }

            set
            {
                s11 = value;
            }
        }

        public QuadrantType Quadrant
        {
            get
            {
                return quadrant;
            }

            set
            {
                quadrant = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the value from being written twice; only Quadrant is serialized, by enum
        /// member name. The cast accepts any int, so a number with no matching member is stored and
        /// read back unchanged.
        /// </summary>
        [XmlIgnore]
        public int QuadrantInt
        {
            get
            {
                return (int)Quadrant;
            }

            // Writes through the Quadrant property rather than the field, so any logic added to
            // that setter also applies to int callers.
            set
            {
                Quadrant = (QuadrantType)value;
            }
        }

        public double Xmin
        {
            get
            {
                return xmin;
            }

            set
            {
                xmin = value;
            }
        }

        public double Ymin
        {
            get
            {
                return ymin;
            }

            set
            {
                ymin = value;
            }
        }

        public double Sensing
        {
            get
            {
                return sensing;
            }

            set
            {
                sensing = value;
            }
        }

        public double Cutting
        {
            get
            {
                return cutting;
            }

            set
            {
                cutting = value;
            }
        }

        public bool Sens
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

        public bool Unload
        {
            get
            {
                return unload;
            }

            set
            {
                unload = value;
            }
        }

        public Move MoveDirection
        {
            get
            {
                return moveDirection;
            }

            set
            {
                moveDirection = value;
            }
        }

        /// <summary>
        /// Same int mirror for MoveDirection; it reads and writes through the enum property and is
        /// excluded from XML.
        /// </summary>
        [XmlIgnore]
        public int MoveDirectionInt
        {
            get
            {
                return (int)MoveDirection;
            }
            set
            {
                MoveDirection = (Move)value;
            }
        }

        public Format Format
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

        /// <summary>
        /// Int mirror for Format, excluded from XML like the other mirrors; since format defaults
        /// to F1, a new instance returns the number of F1.
        /// </summary>
        [XmlIgnore]
        public int FormatInt
        {
            get
            {
                return (int)Format;
            }

            set
            {
                Format = (Format)value;
            }
        }

        /// <summary>
        /// Returns the stored instance itself, so changing M11 on the result changes these options
        /// without calling the setter.
        /// </summary>
        public ClampingRollers ClampingRoll
        {
            get
            {
                return clampingRoll;
            }

            set
            {
                clampingRoll = value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so entries added by a caller become part of these
        /// options; the setter replaces the reference without copying.
        /// </summary>
        public List<Times> Temps
        {
            get
            {
                return temps;
            }

            set
            {
                temps = value;
            }
        }

        public OxygenPressure OxyPress
        {
            get
            {
                return oxyPress;
            }

            set
            {
                oxyPress = value;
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

        public bool AutomaticAngle
        {
            get
            {
                return automaticAngle;
            }

            set
            {
                automaticAngle = value;
            }
        }

        public double Maximum
        {
            get
            {
                return maximum;
            }

            set
            {
                maximum = value;
            }
        }

        public double Surplus
        {
            get
            {
                return surplus;
            }

            set
            {
                surplus = value;
            }
        }

        public double MaxLength
        {
            get
            {
                return maxLength;
            }

            set
            {
                maxLength = value;
            }
        }

        public double Bridge
        {
            get
            {
                return bridge;
            }

            set
            {
                bridge = value;
            }
        }

        /// <summary>
        /// The setter accepts null, which replaces the instance the constructor created.
        /// </summary>
        public DstvExportOptions Export
        {
            get
            {
                return export;
            }

            set
            {
                export = value;
            }
        }

        public ValvoNia.Cad.AutoMark.Options AutoMarkOptions
        {
            get
            {
                return autoMarkOptions;
            }

            set
            {
                autoMarkOptions = value;
            }
        }

        public bool MultiPart
        {
            get
            {
                return multiPart;
            }

            set
            {
                multiPart = value;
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

        public double Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }

        public double LeadingScrap
        {
            get
            {
                return leadingScrap;
            }

            set
            {
                leadingScrap = value;
            }
        }

        public bool Generate
        {
            get
            {
                return generate;
            }

            set
            {
                generate = value;
            }
        }

        public double Diameter
        {
            get
            {
                return diameter;
            }

            set
            {
                diameter = value;
            }
        }

        public ViceHeight ViceH
        {
            get
            {
                return viceH;
            }

            set
            {
                viceH = value;
            }
        }

        /// <summary>
        /// Int mirror for ViceH; since viceH has no initializer, a new instance returns 0 here.
        /// </summary>
        [XmlIgnore]
        public int ViceHInt
        {
            get
            {
                return (int)ViceH;
            }
            set
            {
                ViceH = (ViceHeight)value;
            }
        }
        public Measure Meas
        {
            get
            {
                return meas;
            }

            set
            {
                meas = value;
            }
        }

        /// <summary>
        /// Int mirror for Meas; like the others it is excluded from XML and accepts any int.
        /// </summary>
        [XmlIgnore]
        public int MeasInt
        {
            get
            {
                return (int)Meas;
            }

            set
            {
                Meas = (Measure)value;
            }
        }

        #endregion //Properties
    }
    /// <summary>
    /// Keeps its three values as strings, so the numeric constructor turns numbers into text and
    /// callers must parse them back.
    /// </summary>
    [Serializable]
    public class Times
    {
        #region Fields
        private string thickness;
        private string border;
        private string fullMaterial;
        #endregion //Fields


        /// <summary>
        /// Leaves all three strings null; XmlSerializer uses this constructor and then fills the
        /// properties.
        /// </summary>
        public Times() { }

        /// <summary>
        /// The third parameter is named fullMetal but is stored in fullMaterial, which the
        /// FullMaterial property exposes.
        /// </summary>
        public Times(string thickness, string border, string fullMetal)
        {
            this.thickness = thickness;
            this.border = border;
            fullMaterial = fullMetal;
        }

        /// <summary>
        /// double.ToString() uses the current culture, so 2.5 becomes "2.5" or "2,5" depending on
        /// the machine's settings, and text written on one machine may not parse the same way on
        /// another.
        /// </summary>
        public Times(double thickness, double border, double fullMetal)
        {
            this.thickness = thickness.ToString();
            this.border = border.ToString();
            fullMaterial = fullMetal.ToString();
        }

        #region Properties

        public string Thickness
        {
            get
            {
                return thickness;
            }

            set
            {
                thickness = value;
            }
        }

        public string Border
        {
            get
            {
                return border;
            }

            set
            {
                border = value;
            }
        }

        public string FullMaterial
        {
            get
            {
                return fullMaterial;
            }

            set
            {
                fullMaterial = value;
            }
        }

        #endregion //Properties
    }
    /// <summary>
    /// Six plain numbers with no checks; the parameterless constructor leaves all of them at 0,
    /// unlike the values ExportOptions gives its default instance.
    /// </summary>
    [Serializable]
    public class ClampingRollers
    {
        #region Fields
        private double m11;
        private double m12;
        private double m13;
        private double m14;
        private double m90;
        private double m92;
        #endregion //Fields
        public ClampingRollers() { }
        /// <summary>
        /// Arguments are taken strictly by position, so swapping two of them in a call silently
        /// moves values between properties.
        /// </summary>
        public ClampingRollers(double m11, double m12, double m13, double m14, double m90, double m92)
        {
            this.m11 = m11;
            this.m12 = m12;
            this.m13 = m13;
            this.m14 = m14;
            this.m90 = m90;
            this.m92 = m92;

        }
        #region Properties

        public double M11
        {
            get
            {
                return m11;
            }

            set
            {
                m11 = value;
            }
        }

        public double M12
        {
            get
            {
                return m12;
            }

            set
            {
                m12 = value;
            }
        }

        public double M13
        {
            get
            {
                return m13;
            }

            set
            {
                m13 = value;
            }
        }

        public double M14
        {
            get
            {
                return m14;
            }

            set
            {
                m14 = value;
            }
        }

        public double M90
        {
            get
            {
                return m90;
            }

            set
            {
                m90 = value;
            }
        }

        public double M92
        {
            get
            {
                return m92;
            }

            set
            {
                m92 = value;
            }
        }

        #endregion //Properties
    }
    /// <summary>
    /// Five plain numbers with no range checks; an instance built with the parameterless
    /// constructor has all of them at 0.0, not the values ExportOptions uses for its default.
    /// </summary>
    [Serializable]
    public class OxygenPressure
    {
        #region Fields
        private double h10;
        private double h11;
        private double h12;
        private double h13;
        private double h14;
        #endregion //Fields
        public OxygenPressure() { }
        /// <summary>
        /// Same positional rule as ClampingRollers: the first argument goes to H10 and the last to
        /// H14.
        /// </summary>
        public OxygenPressure(double h10, double h11, double h12, double h13, double h14)
        {
            this.h10 = h10;
            this.h11 = h11;
            this.h12 = h12;
            this.h13 = h13;
            this.h14 = h14;

        }
        #region Properties

        public double H10
        {
            get
            {
                return h10;
            }

            set
            {
                h10 = value;
            }
        }

        public double H11
        {
            get
            {
                return h11;
            }

            set
            {
                h11 = value;
            }
        }

        public double H12
        {
            get
            {
                return h12;
            }

            set
            {
                h12 = value;
            }
        }

        public double H13
        {
            get
            {
                return h13;
            }

            set
            {
                h13 = value;
            }
        }

        public double H14
        {
            get
            {
                return h14;
            }

            set
            {
                h14 = value;
            }
        }

        #endregion //Properties
    }
}
