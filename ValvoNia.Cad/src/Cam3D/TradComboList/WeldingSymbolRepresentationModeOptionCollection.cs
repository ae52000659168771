/*
 * Builds a translated combo list holding one entry per welding symbol representation mode.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.WeldingSymbol;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class WeldingSymbolRepresentationModeOptionCollection : TradComboList<WeldingSymbolRepresentationModeOptionItem>
    {
        public static WeldingSymbolRepresentationModeOptionCollection GetAll()
        {
            WeldingSymbolRepresentationModeOptionItem weldingSymbolRepresentationModeOptionItem = default(WeldingSymbolRepresentationModeOptionItem);
            WeldingSymbolRepresentationModeOptionCollection weldingSymbolRepresentationModeOptionCollection = new WeldingSymbolRepresentationModeOptionCollection();
            // Entries follow Enum.GetValues order; each gets the member cast to int as its value,
            // the translated keyword as its text, and the member itself in Mode on the item
            // AddNewItem returns.
            foreach (WeldingSymbolRepresentationMode mode in Enum.GetValues(typeof(WeldingSymbolRepresentationMode)))
            {
                weldingSymbolRepresentationModeOptionItem = weldingSymbolRepresentationModeOptionCollection.AddNewItem((int)mode, Traduction.GetTradEnumKeyWord(typeof(WeldingSymbolRepresentationMode), mode));
                weldingSymbolRepresentationModeOptionItem.Mode = mode;
            }
            return weldingSymbolRepresentationModeOptionCollection;
        }
    }
}
