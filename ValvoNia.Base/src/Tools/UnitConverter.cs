/*
 * Converts measurement values between their stored form and the text a user sees, and supplies the
 * matching unit label and kind title. One object holds the unit system, measurement kind, decimal
 * count and separator. GetVal parses text into the stored value, SetVal formats a stored value as
 * text, and SetValDouble returns the converted number without formatting. For the metric system
 * all three skip conversion; for any other system they switch on the kind and call into
 * ConversionFunctions. The static GetLibUnit and GetUnitTitle give the label and translated title
 * for a unit and kind pair, and the instance methods pass them the object's own settings.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting.Interfaces;
using System.Diagnostics;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// Holds the unit system, measurement kind, decimal count and separator used to parse, format
    /// and label values.
    /// </summary>
    [Serializable()]
    [DebuggerDisplay("SP_Type={this.SP_Type}, SP_Unite={this.SP_Unite}")]
    public class UnitConverter : IUnitConverter
    {
        /// <summary>
        /// Decides whether GetVal, SetVal and SetValDouble convert at all: only Unite.Metrique
        /// bypasses the kind switch, so any other value, not just Imperial, goes through the
        /// conversions.
        /// </summary>
        private Unite unit;
        /// <summary>
        /// Selects the branch in every switch; in the three value methods, a kind with no case
        /// falls to the default, which parses, formats or returns the number without conversion.
        /// </summary>
        private MeasurementType type;
        /// <summary>
        /// Kept as the literal separator string rather than the enum because it is passed straight
        /// to DoubleToString; the SP_separation_decimale property converts between the two forms.
        /// </summary>
        private String decimalSeparator;
        /// <summary>
        /// Read only by SetVal's formatting; GetVal and SetValDouble never use it. Nothing here
        /// bounds it, so whatever count is set reaches DoubleToString unchanged.
        /// </summary>
        private int nbDecimal;

        public int SP_Nb_Decimale
        {
            get { return nbDecimal; }
            set { nbDecimal = value; }
        }

        /// <summary>
        /// Only "." and "," are ever stored, so the getter's exception is reached only if the field
        /// is left unset.
        /// </summary>
        public DecimalSeparator SP_separation_decimale
        {
            get
            {
                // String equality here is an ordinal comparison against the two characters the
                // setter can write.
                if (decimalSeparator == ".")
                {
                    return DecimalSeparator.Dot ;
                }
                else if (decimalSeparator == ",")
                {
                    return DecimalSeparator.Comma  ;
                }

                throw new InvalidOperationException();
            }

            set
            {
                // Every value other than Dot maps to a comma, including values outside the enum.
                var unit1 = DecimalSeparator.Dot == value ? 0 : 1;
                // Dot takes case 0 and stores "."; Comma or any other value takes the default and
                // stores ",".
                switch (unit1)
                {
                    case 0:
                        decimalSeparator = ".";
                        break;
                    default:
                        decimalSeparator = ",";
                        break;
                }
            }
        }

        public Unite SP_Unite
        {
            get { return unit; }
            set { unit = value; }
        }

        public MeasurementType SP_Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The four setters do not depend on each other, so the assignment order does not change
        /// the result.
        /// </summary>
        public UnitConverter(int _Nb_Decimale ,DecimalSeparator _separation_decimale, Unite _Unite, MeasurementType _Type)
        {
            this.SP_Nb_Decimale = _Nb_Decimale;
            // The separator is set through the property so the field always holds a valid
            // character.
            this.SP_separation_decimale = _separation_decimale;
            this.SP_Unite = _Unite;
            this.SP_Type = _Type;
        }

        /// <summary>
        /// Defaults are two decimals, dot separator, metric distance.
        /// </summary>
        public UnitConverter()
        {

            this.SP_Nb_Decimale = 2;
            this.SP_separation_decimale = DecimalSeparator.Dot;
            this.SP_Type = MeasurementType.Distance;
            this.SP_Unite = Unite.Metrique;
        }

        /// <summary>
        /// uniter est celle que l'on met à disposition
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public double GetVal(string text)
        {
            // Metric input is taken as is; only imperial input is converted back to the stored
            // unit.
            if (unit == Unite.Metrique)
            {
                // The kind is ignored on this path, so metric distance text is read as a plain
                // number, not as feet and inches.
                return (ConversionFunctions.StringToDouble(text));
            }

            // For a non-metric unit, most kinds parse the text as a plain number and pass it to
            // the matching Get conversion; Autre and the default skip conversion.
            switch (type)
            {
                case MeasurementType.Autre:
                    return ConversionFunctions.StringToDouble(text);

                case MeasurementType.Distance:
                    // Distance text is parsed as a feet-and-inches string rather than a plain
                    // number.
                    return ConversionFunctions.GetPiedPouce(text);

                case MeasurementType.Poids:
                    return ConversionFunctions.GetWeight(ConversionFunctions.StringToDouble(text));

                case MeasurementType.Surface:
                    return ConversionFunctions.GetArea(ConversionFunctions.StringToDouble(text));

                case MeasurementType.PoidLineaire:
                    return ConversionFunctions.GetPoidLineaire(ConversionFunctions.StringToDouble(text));

                case MeasurementType.SurfaceLineaire:
                    return ConversionFunctions.GetSurfaceLineaire(ConversionFunctions.StringToDouble(text));

                case MeasurementType.Section:
                    return ConversionFunctions.GetSection(ConversionFunctions.StringToDouble(text));

                case MeasurementType.Volume:
                    return ConversionFunctions.GetVolume(ConversionFunctions.StringToDouble(text));

                case MeasurementType.Vitesse:
                    // Speed is also parsed as feet and inches, while SetVal writes it as a plain
                    // number, so the two are not symmetric.
                    return ConversionFunctions.GetPiedPouce(text);

                case MeasurementType.VitesseCoupe:
                    return ConversionFunctions.GetVitesseCoupe(ConversionFunctions.StringToDouble(text));

                case MeasurementType.Transport:
                    // Transport uses the distance conversion pair: GetDistance here and
                    // SetDistance in SetVal and SetValDouble.
                    return ConversionFunctions.GetDistance(ConversionFunctions.StringToDouble(text));
                
                // Production capacity and Poids2 share the same weight conversion.
                case MeasurementType.ProductionCapacity:
                    return ConversionFunctions.GetWeight2(ConversionFunctions.StringToDouble(text));
                case MeasurementType.Poids2:
                    return ConversionFunctions.GetWeight2(ConversionFunctions.StringToDouble(text));
                case MeasurementType.PoidsSurfacique:
                    // Rather than calling a Get function, this divides by the factor
                    // SetPoidsSurfacique gives for 1.0; if that factor were 4, the text "10" would
                    // give 2.5.
                    return ConversionFunctions.StringToDouble(text) / ConversionFunctions.SetPoidsSurfacique(1.0);
                // Kinds with no case here, such as time, angle and percentage,
                // are parsed without conversion.
                default:
                    return ConversionFunctions.StringToDouble(text);
            }
        }

        /// <summary>
        /// user est celle que l'on reçoit
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string SetVal(double value)
        {
            // Metric values are only formatted with the configured decimals and separator.
            if (unit == Unite.Metrique)
            {
                // Metric formatting ignores the kind, so a metric distance is shown with nbDecimal
                // decimals and the stored separator like any other value.
                return (ConversionFunctions.DoubleToString(value, nbDecimal, decimalSeparator));
            }

            // Most cases apply the Set function that pairs with GetVal's Get function, then format
            // with the configured decimals and separator.
            switch (type)
            {
                case MeasurementType.Autre:
                    return ConversionFunctions.DoubleToString(value, nbDecimal, decimalSeparator);

                case MeasurementType.Distance:
                    // Distance ignores the configured decimals and separator; it uses a precision
                    // of 5 and the global rounding setting.
                    return (ConversionFunctions.SetPiedPouce(value, 5, Param.UnitRnd));

                case MeasurementType.Poids:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetWeight(value), nbDecimal, decimalSeparator);

                case MeasurementType.Surface:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetArea(value), nbDecimal, decimalSeparator);

                case MeasurementType.PoidLineaire:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetPoidLineaire(value), nbDecimal, decimalSeparator);

                case MeasurementType.SurfaceLineaire:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetSurfaceLineaire(value), nbDecimal, decimalSeparator);

                case MeasurementType.Section:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetSection(value), nbDecimal, decimalSeparator);

                case MeasurementType.PoidsSurfacique:
                    // This is the same SetPoidsSurfacique that GetVal evaluates at 1.0 to obtain
                    // its divisor.
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetPoidsSurfacique(value), nbDecimal, decimalSeparator);

                case MeasurementType.Volume:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetVolume(value), nbDecimal, decimalSeparator);

                case MeasurementType.Vitesse:
                    // Speed is divided by 25.4, millimetres to inches: 254 becomes 10.
                    return ConversionFunctions.DoubleToString((value) / 25.4, nbDecimal, decimalSeparator);

                case MeasurementType.VitesseCoupe:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetVitesseCoupe(value), nbDecimal, decimalSeparator);

                case MeasurementType.Transport:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetDistance(value), nbDecimal, decimalSeparator);
                case MeasurementType.ProductionCapacity:
                    // ProductionCapacity and Poids2 both format through SetWeight2, just as both
                    // parse through GetWeight2 in GetVal.
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetWeight2(value), nbDecimal, decimalSeparator);
                case MeasurementType.Poids2:
                    return ConversionFunctions.DoubleToString(ConversionFunctions.SetWeight2(value), nbDecimal, decimalSeparator);
                default:
                    // Autre gets the same formatting through its own case; this default covers
                    // kinds with no case here, such as the time kinds, Angle, Unitaire and
                    // Pourcentage.
                    return ConversionFunctions.DoubleToString(value, nbDecimal, decimalSeparator);
            }
        }

        /// <summary>
        /// user est celle que l'on reçoit
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double SetValDouble(double value)
        {
            // Numeric counterpart of SetVal; no rounding or formatting is applied.
            if (this.unit == Unite.Metrique)
            {
                // For metric settings the stored number comes back unchanged, whatever the kind.
                return value;
            }

            // Each case uses the same conversion as SetVal, so formatting this result with the
            // same settings gives SetVal's text for every kind except Distance.
            switch (type)
            {
                case MeasurementType.Autre:
                    return value;

                case MeasurementType.Distance:

                    // Unlike SetVal, distance here is a plain inch value: 50.8 becomes 2.
                    return (double)((value) / 25.4);

                case MeasurementType.Poids:
                    return ConversionFunctions.SetWeight(value);

                case MeasurementType.Surface:
                    return ConversionFunctions.SetArea(value);

                case MeasurementType.PoidLineaire:
                    return ConversionFunctions.SetPoidLineaire(value);

                case MeasurementType.SurfaceLineaire:
                    return ConversionFunctions.SetSurfaceLineaire(value);

                case MeasurementType.Section:
                    return ConversionFunctions.SetSection(value);

                case MeasurementType.PoidsSurfacique:
                    return ConversionFunctions.SetPoidsSurfacique(value);

                case MeasurementType.Volume:
                    return ConversionFunctions.SetVolume(value);

                case MeasurementType.Vitesse:
                    // This is the same millimetre-to-inch division as Distance above: 127 becomes
                    // 5.
                    return (double)((value) / 25.4);

                case MeasurementType.VitesseCoupe:
                    return ConversionFunctions.SetVitesseCoupe(value);

                case MeasurementType.Transport:
                    return ConversionFunctions.SetDistance(value);
                case MeasurementType.ProductionCapacity:
                    return ConversionFunctions.SetWeight2(value);

                case MeasurementType.Poids2:
                    return ConversionFunctions.SetWeight2(value);
                default:
                    // Kinds with no case, including the time kinds, Angle and Pourcentage, return
                    // the input untouched.
                    return value;
            }
        }

        /// <summary>
        /// Recupere l'unité de mesure en cours 
        /// </summary>
        /// <returns></returns>
        public string sLibUnit()
        {
            // The label follows the object's current unit and kind, so changing SP_Unite or
            // SP_Type after construction changes what this returns.
            return GetLibUnit(unit, type);
        }

        public string GetUnitTitle()
        {
            // Only the kind is passed, because the title does not depend on the unit system.
            return GetUnitTitle(type);
        }

        /// <summary>
        /// Returns the translated title of a kind; Autre and kinds with no case translate an empty
        /// key.
        /// </summary>
        public static string GetUnitTitle(MeasurementType type)
        {
            string title = string.Empty;

            switch (type)
            {
                case MeasurementType.Autre:
                    title = string.Empty;
                    break;

                case MeasurementType.Distance:
                    title = "Tools_TypeDistance";
                    break;

                case MeasurementType.Poids:
                    title = "Tools_TypePoids";
                    break;
                case MeasurementType.Surface:
                    title = "Tools_TypeSurface";
                    break;
                case MeasurementType.PoidLineaire:
                    title = "Tools_TypePoidLineaire";
                    break;
                case MeasurementType.SurfaceLineaire:
                    title = "Tools_TypeSurfaceLineaire";
                    break;
                case MeasurementType.Section:
                    title = "Tools_TypeSection";
                    break;
                case MeasurementType.PoidsSurfacique:
                    // The key reads Tools_TypePoidSurfacique, without the s of the enum name, so a
                    // translation entry must use this exact spelling.
                    title = "Tools_TypePoidSurfacique";
                    break;
                case MeasurementType.Volume:
                    title = "Tools_TypeVolume";
                    break;
                case MeasurementType.Temps:
                    title = "Tools_TypeTemps";
                    break;
                case MeasurementType.Vitesse:
                    title = "Tools_TypeVitesse";
                    break;
                case MeasurementType.VitesseCoupe:
                    title = "Tools_TypeVitesseCoupe";
                    break;
                case MeasurementType.Transport:
                    title = "Tools_TypeTransport";
                    break;
                case MeasurementType.Angle:
                    title = "Tools_TypeAngle";
                    break;
                case MeasurementType.ProductionCapacity:
                    title = "Tools_TypeProductionCapacity";
                    break;
                // Poids2 reuses the weight title, and every time variant reuses the time title.
                case MeasurementType.Poids2:
                    title = "Tools_TypePoids";
                    break;
                case MeasurementType.Temps2:
                    title = "Tools_TypeTemps";
                    break;
                case MeasurementType.Temps3:
                    title = "Tools_TypeTemps";
                    break;
                case MeasurementType.Unitaire:
                    title = "Tools_TypeUnitaire";
                    break;
                case MeasurementType.Pourcentage:
                    title = "Tools_TypePourcentage";
                    break;
                case MeasurementType.Temps4:
                    title = "Tools_TypeTemps";
                    break;
            }

            // The switch builds only a key; the text returned is whatever TradWord produces for
            // that key.
            return Traduction.TradWord(title);
        }

        /// <summary>
        /// Metric and imperial labels follow the same case list; a unit that is neither yields an
        /// empty label.
        /// </summary>
        public static String GetLibUnit(Unite unit, MeasurementType type)
        {
            // Labels are literal strings and, unlike the titles, do not go through Traduction.
            if (unit == Unite.Metrique)
            {
                switch (type)
                {
                    case MeasurementType.Autre:
                        return string.Empty;
                    case MeasurementType.Distance:
                        // Metric distance is labelled in millimetres, the base that SetValDouble
                        // divides by 25.4 to give inches.
                        return "mm";
                    case MeasurementType.Poids:
                        return "kg";
                    case MeasurementType.Surface:
                        return "mm²";
                    case MeasurementType.PoidLineaire:
                        return "kg/m";
                    case MeasurementType.SurfaceLineaire:
                        return "mm²/m";
                    case MeasurementType.Section:
                        return "mm²";
                    case MeasurementType.PoidsSurfacique:
                        return "kg/mm²";
                    case MeasurementType.Volume:
                        return "mm^3";
                    case MeasurementType.Temps:
                        return "min";
                    case MeasurementType.Vitesse:
                        return "m/min";
                    case MeasurementType.VitesseCoupe:
                        return "m/min";
                    case MeasurementType.Transport:
                        return "km";
                    case MeasurementType.Angle:
                        return "°";
                    case MeasurementType.ProductionCapacity:
                        // The metric label of Poids2 is "kg" while the imperial one is "lb/h", so
                        // the two labels do not describe the same quantity.
                        return "kg/an";
                    case MeasurementType.Poids2:
                        return "kg";
                    case MeasurementType.Temps2:
                        // Temps2 is labelled with a time pattern rather than a unit symbol, and
                        // the imperial list uses the same pattern.
                        return "HH:mm:ss";
                    case MeasurementType.Temps3:
                        return "min";
                    case MeasurementType.Pourcentage:
                        return "%";
                    case MeasurementType.Temps4:
                        return "h";
                    default:
                        return string.Empty;
                }
            }
            else if (unit == Unite.Imperial)   // en pouces
            {
                // A kind added to one of these two switches needs its own case in the other, or
                // that system's label falls to the empty default.
                switch (type)
                {
                    case MeasurementType.Autre:
                        return string.Empty;
                    case MeasurementType.Distance:
                        // A double quote is the inch sign.
                        return "\"";
                    case MeasurementType.Poids:
                        return "Lbs";
                    case MeasurementType.Surface:
                        return "Inc²";
                    case MeasurementType.PoidLineaire:
                        return "Lbs/Ft";
                    case MeasurementType.SurfaceLineaire:
                        return "inc²/ft";
                    case MeasurementType.Section:
                        return "inc²";
                    case MeasurementType.PoidsSurfacique:
                        return "lbs/inc²";
                    case MeasurementType.Volume:
                        return "Inc^3";
                    case MeasurementType.Temps:
                        return "min";
                    case MeasurementType.Vitesse:
                        return "Inc/min";
                    case MeasurementType.VitesseCoupe:
                        return "Ft/min";
                    case MeasurementType.Transport:
                        return "Mile";
                    case MeasurementType.Angle:
                        return "°";
                    case MeasurementType.ProductionCapacity:
                        return "Lbs/year";
                    case MeasurementType.Poids2:
                        return "lb/h";
                    case MeasurementType.Temps2:
                        return "HH:mm:ss";
                    case MeasurementType.Temps3:
                        return "min";
                    case MeasurementType.Pourcentage:
                        return "%";
                    case MeasurementType.Temps4:
                        return "h";
                    default:
                        return string.Empty;
                }
            }

            // Reached for any unit other than Metrique and Imperial; GetVal and SetVal still send
            // such a unit through their kind switches.
            return string.Empty;
        }//Fin GetLibUnit
    }
}
