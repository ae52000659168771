using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection type de Decoupe.
    /// </summary>
    public class CutGTypeCollection : TradComboList<CutGType>
    {
        /// <summary>
        /// Récupérer la liste complète des type de Decoupe.
        /// </summary>
        /// <returns>Retourne une liste complete des type de Decoupe.</returns>
        public static CutGTypeCollection GetAll()
        {
            CutGTypeCollection newCutGTypeCollection = new CutGTypeCollection();

            // Each value is the enum member's number, so stored values stay tied to FbkWsExecCode
            // and not to the position in the list.
            newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.Zero, Traduction.GetTradEnumKeyWord(FbkWsExecCode.Zero));
            newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.Cut, Traduction.GetTradEnumKeyWord(FbkWsExecCode.Cut));
            newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.SimulatedCut, Traduction.GetTradEnumKeyWord(FbkWsExecCode.SimulatedCut));
            newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.CutToLength, Traduction.GetTradEnumKeyWord(FbkWsExecCode.CutToLength));

            return newCutGTypeCollection;
        }

        /// <summary>
        /// Récupérer la liste du type de Decoupe à partir d'une liste
        /// </summary>
        /// <param name="gTypeList">Liste de Decoupe</param>
        /// <returns>Retourne une liste du type de Decoupe</returns>
        public static CutGTypeCollection GetFromList(List<FbkWsExecCode> gTypeList)
        {
            // Only the codes present in the given list are offered, always in this fixed order
            // whatever the input order; duplicates in the input add nothing more.
            CutGTypeCollection newCutGTypeCollection = new CutGTypeCollection();

            // Zero is shown as a plain dash, not through the translated enum key word used by
            // GetAll.
            if (gTypeList.Contains(FbkWsExecCode.Zero))
            {
                newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.Zero, "-");
            }

            if (gTypeList.Contains(FbkWsExecCode.Cut))
            {
                newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.Cut, Traduction.GetTradEnumKeyWord(FbkWsExecCode.Cut));
            }

            if (gTypeList.Contains(FbkWsExecCode.SimulatedCut))
            {
                newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.SimulatedCut, Traduction.GetTradEnumKeyWord(FbkWsExecCode.SimulatedCut));
            }

            if (gTypeList.Contains(FbkWsExecCode.CutToLength))
            {
                newCutGTypeCollection.AddNewItem((int)FbkWsExecCode.CutToLength, Traduction.GetTradEnumKeyWord(FbkWsExecCode.CutToLength));
            }

            // An empty input list gives an empty collection.
            return newCutGTypeCollection;
        }
    }
}
