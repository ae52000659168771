/*
 * Holds the values of a TRU line (a face code, Rayon, X, Y, L, Ang, M, Speed and Dw), read from
 * space-separated tokens and written back in a fixed order. Read passes the full line to the base
 * reader, then matches each token by its prefix. Write always emits the face and the X, Y, R, L
 * and Ang fields, but emits M, Speed and Dw only when they differ from their unset values. Speed
 * uses -1 as its unset marker, while the other numbers start at zero and Face starts at
 * FncFace.Unknow.
 */
using System;
using System.Linq;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    public class SlotBlock : PartBlockBase, IPartBlock
    {
        private double _Rayon;
        private FncFace _Face;
        private double _X;
        private double _Y;
        private double _L;
        private double _Ang;
        private int _M;
        private int _Speed = -1;
        private double _Dw;

        public double Rayon { get => _Rayon; set => _Rayon = value; }

        public FncFace Face { get => _Face; set => _Face = value; }

        public double X { get => _X; set => _X = value; }

        public double Y { get => _Y; set => _Y = value; }

        public double L { get => _L; set => _L = value; }

        public double Ang { get => _Ang; set => _Ang = value; }

        public int M { get => _M; set => _M = value; }

        public int Speed { get => _Speed; set => _Speed = value; }

        public double Dw { get => _Dw; set => _Dw = value; }

        public SlotBlock()
            : base()
        {
            _Rayon = 0;
            _Face = FncFace.Unknow;
            _X = 0;
            _Y = 0;
            _L = 0;
            _Ang = 0;
            _M = 0;
            _Speed = -1;
            _Dw = 0;
        }

        public SlotBlock(SlotBlock slotBlock)
        {
            if (slotBlock == null)
            {
                throw new ArgumentNullException("slotBlock");
            }

            _Rayon = slotBlock._Rayon;
            _Face = slotBlock._Face;
            _X = slotBlock._X;
            _Y = slotBlock._Y;
            _L = slotBlock._L;
            _Ang = slotBlock._Ang;
            _M = slotBlock._M;
            Speed = slotBlock.Speed;
            _Dw = slotBlock._Dw;
        }

        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        public void Read(string buffer, bool fraction)
        {
            ReadBase(buffer, fraction);
            string[] lines = buffer.Split(' ');

            for (int i = 0; i < lines.Length; i++)
            {
                string sub = lines[i];
                if (sub.Length < 2)
                {
                    continue;
                }

                // Face tokens are tested first, on their first two characters only.
                // FncHelper.ToFncFace turns that prefix into the stored face, and anything after
                // it is ignored.
                if (sub.Substring(0, 2) == "TA" || sub.Substring(0, 2) == "TV" || sub.Substring(0, 2) == "TS")
                {
                    _Face = FncHelper.ToFncFace(sub.Substring(0, 2));
                    continue;
                }
                // R, X, Y and L match on one character, so any token starting with them is taken
                // as that key. A failed parse stores 0 rather than keeping the previous value.
                if (sub.Substring(0, 1) == "R")
                {
                    if (!double.TryParse(sub.Substring(1), out _Rayon))
                    {
                        _Rayon = 0;
                    }
                    continue;
                }
                if (sub.Substring(0, 1) == "X")
                {
                    if (!double.TryParse(sub.Substring(1), out _X))
                    {
                        _X = 0;
                    }
                    continue;
                }
                if (sub.Substring(0, 1) == "Y")
                {
                    if (!double.TryParse(sub.Substring(1), out _Y))
                    {
                        _Y = 0;
                    }
                    continue;
                }
                if (sub.Substring(0, 1) == "L")
                {
                    if (!double.TryParse(sub.Substring(1), out _L))
                    {
                        _L = 0;
                    }
                    continue;
                }
                // Ang needs a value after its three-letter prefix, so a bare Ang matches none of
                // the later tests and is skipped.
                if (sub.Length >= 4 && sub.Substring(0, 3) == "Ang")
                {
                    if (!double.TryParse(sub.Substring(3), out _Ang))
                    {
                        _Ang = 0;
                    }
                    continue;
                }
                if (sub.Substring(0, 1) == "M")
                {
                    _M = 0;
                    if (!int.TryParse(sub.Substring(1), out _M))
                    {
                        _M = 0;
                    }
                    continue;
                }
                // A QBill token that does not parse as an integer sets _Speed to 0, not back to
                // -1, so Write then emits QBill0. If no QBill token is present, Speed keeps its
                // prior value.
                if (sub.Length >= 6 && sub.Substring(0, 5) == "QBill")
                {
                    if (!int.TryParse(sub.Substring(5), out _Speed))
                    {
                        _Speed = 0;
                    }
                    continue;
                }
                if (sub.Length >= 3 && sub.Substring(0, 2) == "Dw")
                {
                    if (!double.TryParse(sub.Substring(2), out _Dw))
                    {
                        _Dw = 0;
                    }
                }
            }
        }

        public void Write(StringBuilder sb, FncUnit unit)
        {
            sb.Append(string.Format("TRU"));
            {
                // Ang is written as stored, while X, Y, Rayon and L pass through FncHelper.ToUnit.
                sb.Append(string.Format("{0} X{1} Y{2} R{3} L{4} Ang{5}", FncHelper.ToFaceString(Face), FncHelper.ToUnit(X, unit), FncHelper.ToUnit(Y, unit), FncHelper.ToUnit(Rayon, unit), FncHelper.ToUnit(L, unit), Ang));
            }
            // M is written only when positive, so a zero value or a failed M parse produces no M
            // token.
            if (_M > 0)
            {
                sb.Append(string.Format(" M{0}", _M));
            }
            // Speed is compared only against the -1 marker, so 0 and any other value are written;
            // for example, Speed 250 gives " QBill250".
            if (Speed != -1)
            {
                sb.AppendFormat(" QBill{0}", Speed);
            }
            if (Dw > 0)
            {
                sb.AppendFormat(" Dw{0}", Dw);
            }
            sb.Append(Environment.NewLine);
        }

        public SlotBlock Copy()
        {
            return new SlotBlock(this);
        }
    }
}
