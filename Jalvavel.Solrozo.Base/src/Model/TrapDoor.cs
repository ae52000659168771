/*
 * Holds a trap door's key, name, number, position and dimensions; the debugger view shows its
 * ToString text through "{this}".
 */
namespace Jalvavel.Solrozo.Base.Model
{
    using System;
    using System.Diagnostics;

    [Serializable, DebuggerDisplay("{this}")]
    public class TrapDoor
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public int Number { get; set; }

        public double Length { get; set; }

        public double MinLength { get; set; }

        public int Position { get; set; }

        public double Width { get; set; }

        public TrapDoor()
        {
        }

        public override string ToString()
        {
            // Lists number, name, length, width, then minimum length in parentheses, e.g. "2 -
            // Front - 500 - 300 (100)"; key and position are left out.
            return string.Format("{0} - {1} - {2} - {3} ({4})", new object[] { this.Number, this.Name, this.Length, this.Width, this.MinLength });
        }
    }
}
