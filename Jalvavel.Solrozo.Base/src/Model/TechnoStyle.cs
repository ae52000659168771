/*
 * Holds a keyed text style: a name, a font name and sizes along X and Y, all settable after the
 * empty constructor.
 */
namespace Jalvavel.Solrozo.Base.Model
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// The debugger view shows only the key and both sizes.
    /// </summary>
    [Serializable, DebuggerDisplay("Key={this.Key}, X={this.SizeX}, Y={this.SizeY}")]
    public class TechnoStyle
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public string FontName { get; set; }

        public double SizeX { get; set; }

        public double SizeY { get; set; }

        public TechnoStyle()
        {
        }
    }
}
