/*
 * Declares a hole-type combo item with reserved integer codes for entries outside the base shapes,
 * and reads its stored Value back as a DrillingTypeValue.
 */
using ValvoNia.Base;
using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de Trou.
    /// </summary>
    public class DrillingType : TradComboListItem
    {
        public const int DeleteValue = 10000;
        public const int ScribingValue = 10001;
        public const int MacroINT01Value = 20000;
        public const int MacroINT02Value = 20001;
        public const int MacroINT03Value = 20002;

        /// <summary>
        /// The inline codes count down from int.MaxValue, so RoundInline is int.MaxValue minus one
        /// and RectInline is int.MaxValue minus three.
        /// </summary>
        public const int Inline = int.MaxValue;
        public const int RoundInline = 2147483646;
        public const int SlotInline = 2147483645;
        public const int RectInline = 2147483644;

        public DrillingTypeValue DrillingTypeValue { get { return (DrillingTypeValue)Value; } }
    }
}
