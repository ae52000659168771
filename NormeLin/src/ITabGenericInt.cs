using System;

namespace NormeLin
{
    /// <summary>
    /// interface générique permettant de gérer des entiers en interne.
    /// </summary>
    public interface ITabGenericIntIntDatetime
    {
        /// <summary>
        /// Null means the column holds no value; 0 is a real value.
        /// </summary>
        int? Int1 { get; }
        /// <summary>
        /// Second integer column, nullable like the first.
        /// </summary>
        int? Int2 { get; }
        /// <summary>
        /// Null when no date is stored.
        /// </summary>
        DateTime? Datetime1 { get; }
    }

    /// <summary>
    /// interface générique permettant de gérer des entiers en interne.
    /// </summary>
    public interface ITabGenericIntIntIntDatetime
    {
        /// <summary>
        /// Null means no value, distinct from 0.
        /// </summary>
        int? Int1 { get; }
        
        /// <summary>
        /// Nullable second integer column.
        /// </summary>
        int? Int2 { get; }

        /// <summary>
        /// Nullable third integer column.
        /// </summary>
        int? Int3 { get; }

        /// <summary>
        /// Null when no date is stored.
        /// </summary>
        DateTime? Datetime1 { get; }
    }

    /// <summary>
    /// interface générique permettant de gérer des entiers en interne.
    /// </summary>
    public interface ITabGenericIntIntIntFloat
    {
        /// <summary>
        /// Nullable first integer column.
        /// </summary>
        int? Int1 { get; }

        /// <summary>
        /// Nullable second integer column.
        /// </summary>
        int? Int2 { get; }

        /// <summary>
        /// Nullable third integer column.
        /// </summary>
        int? Int3 { get; }

        /// <summary>
        /// Held as double despite the name; null means no value.
        /// </summary>
        double? Float{ get; }
    }

}
