/*
 * Holds material codes grouped by MaterialCodeType in a dictionary that _InitializeMaterialCodes
 * fills on first access. Lookups use the dictionary indexer, so a type with no entry throws
 * KeyNotFoundException. Each getter returns a fresh array, so changing the array leaves the cached
 * list unchanged.
 */
using System.Collections.Generic;

using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Fnc
{
    public static partial class FncFileHelper
    {
        private static Dictionary<MaterialCodeType, List<FncMaterialCode>> _dicMatTypes;
        public static Dictionary<MaterialCodeType, List<FncMaterialCode>> DicMatTypes
        {
            get
            {
                // Reading DicMatTypes is the only trigger for initialization.
                if (_dicMatTypes == null)
                    _InitializeMaterialCodes();
                return _dicMatTypes;
            }
        }

        public static FncMaterialCode[] GetDefaultMaterialCode()
        {
            return DicMatTypes[MaterialCodeType.Steel].ToArray();
        }

        /// <summary>
        /// Retourne les code de matières pour un type donné
        /// </summary>
        /// <param name="materialType"></param>
        /// <returns></returns>
        public static FncMaterialCode[] GetMaterialCodesByMaterialType(MaterialCodeType materialType)
        {
            return DicMatTypes[materialType].ToArray();
        }
    }
}
