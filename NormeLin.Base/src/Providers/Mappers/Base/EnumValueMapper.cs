/*
 * Maps enum table rows to EnumValue objects. The row method fills an instance obtained from
 * MapperHelper with the converted id, text, value index and translated text. The table method
 * applies it to each row in table order.
 */
using System.Collections.Generic;
using NormeLin.Base.EnumTable;
using Jalvavel.Logic.Objects.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class EnumValueMapper
    {
        internal static EnumValue EnumValueRowToEnumValue(Enum_Row enumRow)
        {
            EnumValue enumValue = null;
            // A null row yields null, and the table method would add that null to its list.
            if (enumRow != null)
            {
                enumValue = MapperHelper.GetLogicObjectReference<EnumValue>(enumRow);
                enumValue.Id = enumRow.ENUM_ID.ToInt32();
                enumValue.Text = enumRow.ENUM_TXT.ToTrim();
                enumValue.Index = enumRow.ENUM_VAL.ToInt32();
                enumValue.TranslatedText = enumRow.ENUM_TRAD.ToTrim();
            }
            return enumValue;
        }

        internal static List<EnumValue> EnumValueTableToEnumValueList(Enum_Table enumTable)
        {
            List<EnumValue> typesList = null;
            // Only a null table gives null. A non-null table with no rows gives an empty list,
            // unlike the document and functional-family table mappers, which return null for an
            // empty table.
            if (enumTable != null)
            {
                typesList = new List<EnumValue>();

                if (enumTable.Count > 0)
                {
                    foreach (Enum_Row enumRow in enumTable)
                    {
                        typesList.Add(EnumValueRowToEnumValue(enumRow));
                    }
                }
            }

            return typesList;
        }
    }
}
