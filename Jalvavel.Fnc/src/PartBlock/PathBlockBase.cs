using System;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Adds a face, a side and a tool angle to the shared block data. Side and DN are kept as text
    /// and never parsed.
    /// </summary>
    public abstract class PathBlockBase : PartBlockBase
    {
        /// <summary>
        /// Gets or sets the face of the path.
        /// </summary>
        public FncFace Face { get; set; }
        /// <summary>
        /// The AC side position of the pass.
        /// </summary>
        public String Side { get; set; }
        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Gets and sets the tool angle.
        /// </summary>
        public String DN { get; set; }
    }
}
