/*
 * Extension methods that turn functional family rows into IFunctionalFamily objects, so they can
 * be called as row.ToPoco() or table.ToPocoList(). ToPocoList calls ToPoco for each row of the
 * table. ToPoco fills an instance obtained from MapperHelper with trimmed text fields, converted
 * numbers and an enum family type.
 */
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;
using NormeLin.Base.Funct_Fam;
using ValvoNia.Base.Extensions;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class FunctionalFamilyMapper
    {
        /// <summary>
        /// Returns null for a null row; otherwise every column is copied through a conversion
        /// extension.
        /// </summary>
        internal static IFunctionalFamily ToPoco(this global::NormeLin.Base.Funct_Fam.Funct_Fam_Row functFamRow)
        {
            IFunctionalFamily functionalFamily = null;
            if (functFamRow != null)
            {
                functionalFamily = MapperHelper.GetLogicObjectReference<FunctionalFamily>(functFamRow);
                functionalFamily.Id = functFamRow.FAM_ID.ToInt32();
                // The five specification fields and the description use ToTrimNullable, while Name
                // uses ToTrim.
                functionalFamily.Specification5 = functFamRow.FAM_PRD_HINT_SPEC5.ToTrimNullable();
                functionalFamily.Specification1 = functFamRow.FAM_PRD_HINT_SPEC1.ToTrimNullable();
                functionalFamily.Description = functFamRow.FAM_DES.ToTrimNullable();
                functionalFamily.Name = functFamRow.FAM_NAME.ToTrim();
                functionalFamily.Specification3 = functFamRow.FAM_PRD_HINT_SPEC3.ToTrimNullable();
                functionalFamily.Specification4 = functFamRow.FAM_PRD_HINT_SPEC4.ToTrimNullable();
                // FAM_SYS is converted to the FunctionalFamilyType enum through the generic
                // ToEnumType extension.
                functionalFamily.FamilyType = functFamRow.FAM_SYS.ToEnumType<Model.Enums.Base.FunctionalFamilyType>();
                // ParentId uses the nullable conversion, whereas Id and DimensionCount use
                // non-nullable ones.
                functionalFamily.ParentId = functFamRow.FAM_PID.ToInt32Nullable();
                functionalFamily.Specification2 = functFamRow.FAM_PRD_HINT_SPEC2.ToTrimNullable();
                functionalFamily.DimensionCount = functFamRow.FAM_DIM_COUNT.ToInt32();
                functionalFamily.SurchargePercentage = functFamRow.FAM_MAJO.ToDouble();
            }
            return functionalFamily;
        }

        internal static List<IFunctionalFamily> ToPocoList(this Funct_Fam_Table functFamTable)
        {
            List<IFunctionalFamily> functFamList = null;
            if (functFamTable != null)
            {
                // The list is created only for a table with rows, so both a null table and an
                // empty table yield null.
                if (functFamTable.Count > 0)
                {
                    functFamList = new List<IFunctionalFamily>();
                    foreach (Funct_Fam_Row functFamRow in functFamTable)
                    {
                        functFamList.Add(functFamRow.ToPoco());
                    }
                }
            }

            return functFamList;
        }
    }
}
