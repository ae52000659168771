using System;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Layer number; it can be built from either layer enum, a raw integer or its text form.
    /// </summary>
    public class Layer
    {
        private int _value;
        public int Value { get => _value; set => _value = value; }

        public Layer(ProfileLayer layer)
        {
            _value = (int)layer;
        }
        public Layer(PlateLayer layer)
        {
            _value = (int)layer;
        }
        public Layer(int value)
        {
            _value = value;
        }
        /// <summary>
        /// A "p" or "P" prefix is removed before parsing, so "p12" gives 12 and "P0012", the
        /// form ToString writes, gives 12. Text that does not parse at all also
        /// yields 0, and a null value throws.
        /// </summary>
        public Layer(string value)
        {
            if (Int32.TryParse(value.Replace("p", "").Replace("P", ""), out int result))
            {
                _value = result;
            }
            else
            {
                _value = 0;
            }
        }

        public override string ToString()
        {
            // Pads to four digits: 12 becomes "P0012".
            return $"P{Value:D4}";
        }
    }
}
