/*
 * Event data holding a unit that can never be -1, because the constructor rejects it and the
 * setter refuses it.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using System;

namespace ElnoRa.Data.Alridex.DrillingEditor
{
    public class UnitEventArgs : EventArgs
    {
        /// <summary>
        /// Starts at -1, but the constructor always overwrites it with a checked value.
        /// </summary>
        ValvoNia.Base.Enums.Unite unit = (ValvoNia.Base.Enums.Unite)(-1);
        public ValvoNia.Base.Enums.Unite Unit
        {
            get
            {
                return unit;
            }
            set
            {
                // Assigning the same unit returns without any check.
                if (unit != value)
                {
                    if ((int)value == -1)
                    {
                        throw new ArgumentException();
                    }
                    unit = value;
                }
            }
        }

        public UnitEventArgs(ValvoNia.Base.Enums.Unite unit)
        {
            if ((int)unit == -1)
            {
                throw new ArgumentException();
            }
            this.unit = unit;
        }
    }
}
