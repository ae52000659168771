/*
 * Holds one measured value together with its previous value, unit type and group, and turns them
 * into a relative change and a tooltip. GetPercent computes the change as a fraction and
 * GetPercentString formats it as a whole-number percentage. GetTip places that string above the
 * previous and current values, formatted by unit, as plain text or HTML.
 */
namespace NormeLin.Plm.Analysis.Gadget {
    using System;
    using System.Diagnostics;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;

    [DebuggerDisplay("Group={this.Group}, Label={this.Label}, Value={this.Value}, PreviousValue={this.PreviousValue}")]
    public class Indicator
    {
        /// <summary>
        /// Libellé de l'indicateur
        /// </summary>
        public string Label { get; private set; }
        /// <summary>
        /// Groupe de l'indicateur
        /// </summary>
        public string Group { get; private set; }

        /// <summary>
        /// Valeur actuelle
        /// </summary>
        public double Value { get; private set; }
        /// <summary>
        /// Valeur précédente
        /// </summary>
        public double PreviousValue { get; private set; }
        /// <summary>
        /// Unité de mesure de l'indicateur
        /// </summary>
        public MeasurementType MeasureType { get; private set; }

        /// <summary>
        /// Leaves the strings null, both values at 0 and MeasureType at its default; because the
        /// setters are private, only the other constructor fills the properties.
        /// </summary>
        public Indicator() { }
        public Indicator(string label, double value, double previousValue, MeasurementType measureType, string group)
        {
            Label = label;
            Value = value;
            Group = group;
            PreviousValue = previousValue;
            MeasureType = measureType;
        }



        /// <summary>
        /// Returns the change from PreviousValue as a fraction: 80 to 100 gives 0.25, and 100 to 80
        /// gives -0.2. When PreviousValue is 0, any nonzero Value gives 1 (100%) and 0 gives 0,
        /// which avoids dividing by zero.
        /// </summary>
        public double GetPercent()
        {
            if (PreviousValue != 0)
                return (Value - PreviousValue) / PreviousValue;

            return Value != 0 ? 1 : 0;
        }

        /// <summary>
        /// Retourne l'indicateur sous forme de pourcentage, en chaine
        /// </summary>
        public string GetPercentString()
        {
            string percent = "N/A";

            // P0 rounds to a whole percentage, so 0.254 prints as about 25 percent in the current
            // culture's format.
            double? p = GetPercent();
            if (p != null)
                percent = p.Value.ToString("P0");

            return percent;

        }

        public string GetTip(bool withMarkup = false)
        {
            string previous = PreviousValue.ToString();
            string current = Value.ToString();
            // Time values are taken as seconds: 90061 becomes 1 day, 1 hour, 1 minute and 1
            // second, formatted with days included.
            if (MeasureType == MeasurementType.Temps)
            {
                previous = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(PreviousValue), includeDays: true);
                current = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(Value), includeDays: true);
            }
            else
            {
                // Only the current value gets the currency suffix; the previous value stays a
                // plain number.
                if (MeasureType == MeasurementType.Money)
                    current += ValvoNia.Base.Param.Monnaie;
            }
            string percent = GetPercentString();
            // This translated word prefixes both value lines, in either output format.
            string msg = Traduction.TradWord("emplacement");

            if (withMarkup)
            {

                // The HTML form bolds the percentage, passes both values through ToHtmlString and
                // separates lines with <br/>.
                percent = "<b>" + percent + "</b><br/>";
                percent = percent + msg + "Temps précédent: " + StringFunctions.ToHtmlString(previous) + "<br/>";
                percent = percent + msg + "Temps actuel: " + StringFunctions.ToHtmlString(current) + "<br/>";

            }
            else
            {
                percent += Environment.NewLine;
                percent = percent + msg + "Temps précédent: " + previous + Environment.NewLine;
                percent = percent + msg + "Temps actuel: " + current + Environment.NewLine;
            }

            return percent;
        }
    }
}
