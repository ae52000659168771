using System;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    ///     Holds a part location in a plate
    /// </summary>
    [Serializable, DebuggerDisplay(@"Key={this.Key}, PartKey={this.PartKey}, PosX={this.PosX}, PosY={this.PosY}, SymX={this.SymX}, SymY={this.SymY}, Angle={this.Angle}")]
    public class PnPosition
    {
        /// <summary>
        /// Part placement defaults to one flame around the part; every other value starts at its
        /// type default.
        /// </summary>
        public PnPosition()
        {
            // A position built without setting FlamesNb still has one flame rather than zero.
            FlamesNb = 1;
        }

        #region Public Properties

        /// <summary>
        ///     Angle of rotation
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        ///     Box dim X
        /// </summary>
        public double BoxDimX { get; set; }

        /// <summary>
        ///     Box dim Y
        /// </summary>
        public double BoxDimY { get; set; }

        /// <summary>
        ///     Box position X
        /// </summary>
        public double BoxX { get; set; }

        /// <summary>
        ///     Box position Y
        /// </summary>
        public double BoxY { get; set; }

        /// <summary>
        ///     The flames gap
        /// </summary>
        public double FlamesGap { get; set; }

        /// <summary>
        ///     Number of flames around the part
        /// </summary>
        public int FlamesNb { get; set; }

        /// <summary>
        ///     Indicate wether the sheet is a normal one (regular contour)
        /// </summary>
        public string IsNormal { get; set; }

        /// <summary>
        ///     Key identificator
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        ///     Part of PLM db
        /// </summary>
        public string PartKey { get; set; }

        /// <summary>
        ///     The PartSet key of the part
        /// </summary>
		public string PartSetKey { get; set; }

        /// <summary>
        ///     X position of the flame cut
        /// </summary>
        public double PivotX { get; set; }

        /// <summary>
        ///     Y position of the flame cut
        /// </summary>
        public double PivotY { get; set; }

        /// <summary>
        ///     Position x
        /// </summary>
        public double PosX { get; set; }

        /// <summary>
        ///     Position Y
        /// </summary>
        public double PosY { get; set; }

        /// <summary>
        ///     Wether we are mirroring the part or not, along the X axis
        /// </summary>
        public bool SymX { get; set; }

        /// <summary>
        ///     Wether we are mirroring the part or not, along the Y axis
        /// </summary>
        public bool SymY { get; set; }

        /// <summary>
        ///     Wether we are mirroring the part or not, along the Z axis
        /// </summary>
        public bool SymZ { get; set; }

        #endregion Public Properties
    }
}
