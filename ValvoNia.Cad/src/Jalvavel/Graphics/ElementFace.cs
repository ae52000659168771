using ValvoNia.Base.Attributes;

namespace Jalvavel.Graphics
{
    /// <summary>
    /// Faces of profile item extension
    /// </summary>
    public enum ElementFace
    {
        /// <summary>
        /// Values are explicit from 0 to 8. InternalTop and InternalBottom come after the six outer
        /// faces.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Beam end face
        /// </summary>
        Front = 1,
        /// <summary>
        /// Beam end face
        /// </summary>
        Back = 2,
        Top = 3,
        Bottom = 4,
        Left = 5,
        Right = 6,
        InternalTop = 7,
        InternalBottom = 8,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Face = 9,
        Rear = 10
    }
}
