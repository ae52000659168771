/*
 * Builds a hole-type combo list in a fixed order, where boolean flags switch on optional entries,
 * each at a set position in that order. The base shapes use values 0 to 99, while the reserved
 * constants of DrillingType mark the inline, scribing, macro and delete entries.
 */
using System;
using ValvoNia.Base;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de Trou.
    /// </summary>
    public class DrillingTypeCollection : TradComboList<DrillingType>
    {
        /// <summary>
        /// Récupérer la liste complète des types de trou.
        /// </summary>
        /// <returns>Retourne une liste complete des types de trou.</returns>
        public static DrillingTypeCollection GetAll(bool withInLine, bool withScribing, bool withNull = false, bool withDelete = false, bool withMacro = false, bool withSpecialInline = false)
        {
            DrillingTypeCollection newDrillingTypeCollection = new DrillingTypeCollection();

            // With withNull, an entry of value -1 with an empty label comes first, ahead of every
            // base shape.
            if (withNull)
                newDrillingTypeCollection.AddNewItem(-1, string.Empty);

            // The labels None, Circular Hole and Hole are passed as literal strings, while every
            // other label comes from Traduction.GetTradEnumKeyWord.
            newDrillingTypeCollection.AddNewItem(0, "None");
            newDrillingTypeCollection.AddNewItem(1, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Brinelling));
            newDrillingTypeCollection.AddNewItem(2, "Circular Hole");
            newDrillingTypeCollection.AddNewItem(3, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Curve));
            newDrillingTypeCollection.AddNewItem(4, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Slot));
            newDrillingTypeCollection.AddNewItem(8, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Triangular));
            newDrillingTypeCollection.AddNewItem(9, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Rectangle));
            newDrillingTypeCollection.AddNewItem(11, "Hole");
            newDrillingTypeCollection.AddNewItem(12, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Round));
            newDrillingTypeCollection.AddNewItem(13, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Enum));
            newDrillingTypeCollection.AddNewItem(16, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Square));
            newDrillingTypeCollection.AddNewItem(99, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Obround));
            // int.MaxValue here is the same value as DrillingType.Inline.
            if (withInLine)
                newDrillingTypeCollection.AddNewItem(int.MaxValue, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Inline));
            
            // All three special inline entries get the same Inline label, so only their values,
            // int.MaxValue minus one to minus three, tell them apart.
            if (withSpecialInline)
            {
                newDrillingTypeCollection.AddNewItem(DrillingType.RoundInline, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Inline));
                newDrillingTypeCollection.AddNewItem(DrillingType.SlotInline, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Inline));
                newDrillingTypeCollection.AddNewItem(DrillingType.RectInline, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Inline));
            }
            
            if (withScribing)
                newDrillingTypeCollection.AddNewItem(DrillingType.ScribingValue, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Scribing));
            // The macro entries take the values 20000, 20001 and 20002 from DrillingType.
            if (withMacro)
            {
                newDrillingTypeCollection.AddNewItem(DrillingType.MacroINT01Value, Traduction.GetTradEnumKeyWord(DrillingTypeValue.INT01));
                newDrillingTypeCollection.AddNewItem(DrillingType.MacroINT02Value, Traduction.GetTradEnumKeyWord(DrillingTypeValue.INT02));
                newDrillingTypeCollection.AddNewItem(DrillingType.MacroINT03Value, Traduction.GetTradEnumKeyWord(DrillingTypeValue.INT03));
            }
            // Tiring (14) is added whatever the flags are, after the optional entries and before
            // only Delete. For example, GetAll(false, false) gives 13 entries: the twelve base
            // shapes from None to Obround, then Tiring.
            newDrillingTypeCollection.AddNewItem(14, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Tiring));
            // When withDelete is set, Delete (10000) is always the last entry.
            if (withDelete)
                newDrillingTypeCollection.AddNewItem(DrillingType.DeleteValue, Traduction.GetTradEnumKeyWord(DrillingTypeValue.Delete));

            return newDrillingTypeCollection;
        }
    }
}
