using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Linq;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Base.Tools
{
    /// <summary>
    /// Long name to return the weight in the right unit.
    /// </summary>
    public static partial class PartWeight
    {
        /// <summary>
        /// Return the field name for a corresponding weight type.
        /// </summary>
        /// <param name="weightType"></param>
        /// <returns></returns>
        public static string GetFieldName(this WeightType weightType)
        {
            // Any weight type not listed below falls back to the kilogram field, so the result is
            // never null or empty.
            switch (weightType)
            {
                case WeightType.kg:
                    return GetFieldNames.FN_KG;
                case WeightType.g:
                    return GetFieldNames.FN_G;
                case WeightType.BarWeight:
                    return GetFieldNames.FN_BAR;
                case WeightType.TubeWeight:
                    return GetFieldNames.FN_TUBE;
                default:
                    return GetFieldNames.FN_KG;
            }
        }


        /// <summary>
        /// Return the database field expression that contains the weight in the right unit.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string DbField(string tableName = "PART", bool useShpWeightType = false)
        {
            if (string.IsNullOrEmpty(tableName)) throw new ArgumentException("tableName must have a value");
            WeightType weightType = useShpWeightType ? ValvoNia.Base.Param.ShpWeightType : ValvoNia.Base.Param.CpyWeightType;

            // Bar weight can be missing on a part, so the expression falls back to the kilogram
            // field in that case.
            if (weightType == WeightType.BarWeight)
                return $"COALESCE({tableName}.{weightType.GetFieldName()},{tableName}.{WeightType.kg.GetFieldName()})";
            else
                return $"COALESCE({tableName}.{weightType.GetFieldName()})";
        }


        /// <summary>
        /// Return the weight fields used for a groupby
        /// </summary>
        public static string GroupByFields()
        {
            // Always reads the part table and the company weight type, never the shipping one,
            // unlike DbField.
            var tableName = DB.TABLE_PART;
            List<string> fData = new List<string>();

            fData.Add(PartWeight.GetFieldName(ValvoNia.Base.Param.CpyWeightType));
            // Must list the same columns DbField puts in its COALESCE, or a grouped query would
            // select a field missing from its group by.
            if (ValvoNia.Base.Param.CpyWeightType == WeightType.BarWeight)
                fData.Add(PartWeight.GetFieldName(WeightType.kg));

            return string.Join(" , ", fData.Select(f => $"{tableName}.{f}"));
        }
    }
}
