using System;
using System.Text;
using Jalvavel.Fnc.Tools;
using Jalvavel.Fnc.Lut;

namespace Jalvavel.Fnc.BarBlock
{
    public class PartBlock : IBarEntityBlock
    {
        private string _prj = string.Empty;
        public string ProjectName { get { return _prj; } set { _prj = value; } }
        private string _drw = string.Empty;
        public string DrawingName { get { return _drw; } set { _drw = value; } }

        private string _asm = string.Empty;
        public string AssemblyName { get { return _asm; } set { _asm = value; } }
        private string _prt = string.Empty;
        public string PartName { get { return _prt; } set { _prt = value; } }

        private int _qty = 0;
        public int Quantity { get { return _qty; } set { _qty = value; } }

        private bool _lrot = false;
        public bool LRot { get { return _lrot; } set { _lrot = value; } }

        private bool _trot = false;
        public bool TRot { get { return _trot; } set { _trot = value; } }

        private double _delta = 0d;
        public double Delta { get { return _delta; } set { _delta = value; } }

        public PartBlock()
        {
        }

        /// <summary>
        /// An offset line is written only for a positive Delta, so zero or negative offsets never
        /// reach the output, and Read then leaves Delta at its default.
        /// </summary>
        public void Write(StringBuilder sb)
        {
            if(_delta > 0d) 
                sb.AppendFormat(StringTable.Get(34771) + Environment.NewLine, Delta);

            // Rotation tokens are appended only when their flag is set. Otherwise an empty string
            // fills the slot, so the format always receives seven arguments.
            sb.AppendFormat(StringTable.Get(34341) + Environment.NewLine, DrawingName, _prj, _prt, _asm, _qty, _lrot ? StringTable.Get(34385) : "", _trot ? StringTable.Get(34410) : "");
        }

        /// <summary>
        /// Tokens are split on single spaces, so repeated spaces give empty tokens, which every
        /// length check skips. A later token with the same prefix overwrites the earlier value.
        /// </summary>
        public void Read(string buffer)
        {
            string s = "";
            string[] buffers = buffer.Split(' ');

            for (int index = 0; index < buffers.Length; index++)
            {
                s = buffers[index];

                // A two-character prefix needs at least one character after it, so a bare prefix
                // is ignored and the field keeps its previous value.
                if (s.Length >= 3)
                {
                    // There is no continue here, so a project token is also tested against the
                    // remaining prefixes.
                    if(s.Substring(0, 2) == StringTable.Get(34403))
                    {
                        _prj = s.Substring(2);
                    }
                }

                if (s.Length >= 3)
                {
                    if (s.Substring(0, 2) == StringTable.Get(34400))
                    {
                        _drw = s.Substring(2);
                        continue;
                    }
                }

                if (s.Length >= 3)
                {
                    if (s.Substring(0, 2) == StringTable.Get(34405))
                    {
                        _prt = s.Substring(2);
                        continue;
                    }
                }

                // Four-character prefixes need a fifth character, as with the two-character ones.
                if (s.Length >= 5)
                {
                    if (s.Substring(0, 4) == StringTable.Get(34426))
                    {
                        _asm = s.Substring(4);
                        continue;
                    }
                }

                if (s.Length >= 3)
                {
                    if (s.Substring(0, 2) == StringTable.Get(34429))
                    {
                        int quantity;
                        // A failed parse leaves quantity at zero, and that zero still overwrites
                        // Quantity.
                        int.TryParse(s.Substring(2), out quantity);
                        Quantity = quantity;
                        continue;
                    }
                }

                if (s.Length >= 3)
                {
                    if (s.Substring(0, 2) == StringTable.Get(34418))
                    {
                        // TryParse uses the current culture, so the decimal separator in the text
                        // must match it.
                        if(!double.TryParse(s.Substring(2), out _delta))
                        {
                            _delta = 0d;
                        }

                        continue;
                    }
                }
                
                // Flags only ever turn on here. A PartBlock reused for another Read keeps true
                // flags from earlier input.
                if (s.Length >= 5)
                {
                    if (s.Substring(0, 4) == StringTable.Get(34423))
                    {
                        _lrot = true;
                        continue;
                    }
                }

                if (s.Length >= 5)
                {
                    if (s.Substring(0, 4) == StringTable.Get(34442))
                    {
                        _trot = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes a single line carrying only a length offset, separate from the part line.
    /// </summary>
    public class DeltaBlock : IBarEntityBlock
    {
        private double _length = 0d;
        public double Length { get { return _length; } set { _length = value; } }

        public DeltaBlock()
        { }

        public DeltaBlock(double length)
        {
            _length = length;
        }

        public void Write(StringBuilder sb)
        {
            sb.AppendFormat(StringTable.Get(34535) + Environment.NewLine, _length);
        }
    }

}
