using ValvoNia.Base.Enums;
using ValvoNia.Base.WA.Extensions;
using ValvoNia.Base.Extensions;
using System;

namespace ValvoNia.Base.WA
{
    public static class WaHelper
    {
        /// <summary>
        /// Returns the first BarcodeType, in declaration order, whose description is a prefix of
        /// the code. If one description is itself a prefix of another, the earlier member wins, so
        /// members should stay ordered longest prefix first. A null or empty code gives Unknown.
        /// </summary>
        public static BarcodeType GetBarcodeType(string barCode)
        {
            if (string.IsNullOrEmpty(barCode))
                return BarcodeType.Unknown;

            // Parcourez tous les éléments de l'énumération BarcodeType
            foreach (BarcodeType barcodeType in Enum.GetValues(typeof(BarcodeType)))
            {
                // Vérifiez si le code-barres correspondant à ce type
                if (barCode.StartsWith(barcodeType.GetDescription()))
                {
                    return barcodeType;
                }
            }
            // Si aucune correspondance n'est trouvée, retournez Unknown
            return BarcodeType.Unknown;
        }

        /// <summary>
        /// Only codes classified as Action are looked up. The text after the prefix is compared
        /// with each action description, ignoring case.
        /// </summary>
        public static ProdFbkBarcodeAction GetBarcodeAction(string barCode)
        {
            // Vérifiez si le code-barres est de type Action
            BarcodeType enumType = GetBarcodeType(barCode);
            if (enumType == BarcodeType.Action)
            {
                foreach (ProdFbkBarcodeAction enumValue in Enum.GetValues(typeof(ProdFbkBarcodeAction)))
                {
                    // Recherchez l'enum correspondant au préfixe
                    if (barCode.InnerValue().ToUpperInvariant() == enumValue.GetDescription().ToUpperInvariant())
                    {
                        return enumValue;
                    }
                }

                // Aucune action correspondante : retournez Unknown
                return ProdFbkBarcodeAction.Unknown;
            }

            // Le code-barres n'est pas une action : retournez Unknown
            return ProdFbkBarcodeAction.Unknown;
        }
    }
}

namespace ValvoNia.Base.WA.Extensions
{
    public static class StringExtensions
    {
        public static string Mid(this string value, int start)
        {
            return Tools.StringFunctions.SP_Substring(value, start);
        }
        /// <summary>
        /// Strips a leading prefix whose length is that of the Operator description.
        /// </summary>
        public static string InnerValue(this string value)
        {
            return value.Mid(BarcodeType.Operator.GetDescription().Length);
        }

        public static string InnerCastValue(this string value)
        {
            string v = value.Replace("@49@", "");
            int id = v.IndexOf("@50@");
            return v.Left(id);
        }

    }
}
