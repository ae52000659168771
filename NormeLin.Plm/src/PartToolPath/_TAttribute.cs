using System;

namespace NormeLin.Plm.PartToolPath
{
    /// <summary>
    /// Describes a column of a row class (PartToolPath_Row): its name, its type, the three text ids given with it,
    /// whether it must hold a value (notNull) and the field of the CAM model it maps to (sField). It only carries
    /// these values; nothing in the part reads them back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class _TAttribute : Attribute
    {
        public _TAttribute(string column, Type type, int textId1, int textId2, int textId3)
        {
            Column = column;
            Type = type;
            TextIds = new[] { textId1, textId2, textId3 };
        }

        public string Column { get; }
        public Type Type { get; }
        public int[] TextIds { get; }
        public bool notNull;
        public string sField;
    }
}
