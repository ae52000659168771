/*
 * Builds, on first use, a map from each MaterialCodeType category to the FncMaterialCode values
 * whose attribute names that category. It then answers lookups by category from that cached map.
 * Both lookup methods read through DicMatTypes, so the map is built by whichever call comes first.
 * It is then reused for the rest of the process.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Fnc.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;

namespace Jalvavel.Processes.Plm.Fnc
{
    public static class FncFileHelper
    {
        #region PROPERTY

        #region PRIVATE

        /// <summary>
        /// Stays null until DicMatTypes is first read, and is not rebuilt afterwards.
        /// </summary>
        private static Dictionary<MaterialCodeType, List<Jalvavel.Fnc.Enums.FncMaterialCode>> _dicMatTypes;

        #endregion PRIVATE

        #region PUBLIC

        public static Dictionary<MaterialCodeType, List<FncMaterialCode>> DicMatTypes
        {
            get
            {
                if (_dicMatTypes == null)
                {
                    _dicMatTypes = new Dictionary<MaterialCodeType, List<FncMaterialCode>>();
                    // Enum.GetValues returns the values in order of their underlying numbers, so
                    // each category's list keeps that order.
                    var listMatType = Enum.GetValues(typeof(FncMaterialCode)) as FncMaterialCode[];

                    for (int i = 0; i < listMatType.Length; i++)
                    {
                        FncMaterialCode matCode = listMatType[i];
                        var matTypeAttribute = matCode.GetMaterialCodeTypeAttribute();
                        // A code with no category attribute appears in no list, and a category
                        // with no codes gets no key.
                        if (matTypeAttribute != null)
                        {
                            if (_dicMatTypes.ContainsKey(matTypeAttribute.Value))
                                _dicMatTypes[matTypeAttribute.Value].Add(matCode);
                            else
                                _dicMatTypes[matTypeAttribute.Value] = new List<FncMaterialCode>() { matCode };
                        }
                    }
                }

                return _dicMatTypes;
            }
        }

        #endregion PUBLIC

        #endregion PROPERTY

        #region METHOD

        #region PRIVATE

        #endregion PRIVATE

        #region PUBLIC

        public static FncMaterialCode[] GetDefaultMaterialCode()
        {
            // The default codes are the mild-steel ones (MaterialCodeType.Steel). Throws
            // KeyNotFoundException when no code is tagged Steel, since the map only has
            // keys for categories in use.
            return DicMatTypes[MaterialCodeType.Steel].ToArray();
        }

        public static FncMaterialCode[] GetMaterialCodesByMaterialType(MaterialCodeType materialType)
        {
            // Throws KeyNotFoundException for a category that no code carries. ToArray returns a
            // new array, so changing the result does not alter the cached list.
            return DicMatTypes[materialType].ToArray();
        }

        #endregion PUBLIC

        #endregion METHOD
    }
}
