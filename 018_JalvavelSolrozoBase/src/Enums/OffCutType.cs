namespace Jalvavel.Solrozo.Base.Enums
{
    public enum OffCutType : long
    {
        /// <summary>
        /// Chute normale
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Chute squelette
        /// </summary>
        Skeleton = 2,

        /// <summary>
        /// Chute trou
        /// </summary>
        Hole = 3
    }
}
