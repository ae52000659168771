using System;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Clamp setting for a bar: its position and whether it is in use.
    /// </summary>
    [Serializable]
    public class PnClamp
    {
        #region Public Properties

        /// <summary>
        ///     The X position
        /// </summary>
        public double Position { get; set; }

        /// <summary>
        ///     Is active
        /// </summary>
        public bool IsActive { get; set; }

        #endregion Public Properties
    }
}
