/*
 * Pairs a measurement type with a double value; both start from the constructor and can be changed
 * through the matching properties.
 */
using ValvoNia.Base.Enums;
using System;


namespace ElnoRa
{
    [Serializable]
    public class TextBoxMesureValue
    {
        MeasurementType type;
        double value;
        /// <summary>
        /// Nothing is checked, so any number, including negative or NaN, is stored as given.
        /// </summary>
        public TextBoxMesureValue(MeasurementType type, double value) { this.type = type; this.value = value; }
        public MeasurementType Type
        {
            set { type = value; }
            get { return type; }
        }
        public double Value
        {
            set { this.value = value; }
            get { return value; }
        }
    }
}
