/*
 * Base class for toolpath entries: it holds a text line Ligne, selection and Utile flags,
 * coordinates, an optional PreTrou hole, tube values, per-torch gaps and a line type fixed at
 * construction. Subclasses pass their ToolPathTypeLine to the constructor and may override X, Y
 * and GetDistance. Gaps are indexed by torch and can only be used once NbTorch is nonzero.
 */
using System;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathType
    {
        private bool _Selected;
        /// <summary>
        /// Created by the first SetGapTorch call with NbTorch entries; changing NbTorch afterwards
        /// does not resize it, so the array keeps the size NbTorch had at that moment.
        /// </summary>
        private double[] _gaps;
        private string _ligne;
        private ToolPathTypeLine _type = ToolPathTypeLine.Cut;
        private bool _utile;
        private double _x;
        private double _y;
        private ToolPathHole _Pretrou;
        private int _NbTorch;
        private double _TubeOffset;
        private double _Sensplan;

        public string Ligne
        {
            get
            {
                return _ligne;
            }
            set
            {
                _ligne = value;
            }
        }

        public bool Utile
        {
            get
            {
                return _utile;
            }
            set
            {
                _utile = value;
            }
        }

        public bool Selected
        {
            get
            {
                return _Selected;
            }

            // Selecting or deselecting an entry also sets the same flag on its PreTrou hole, if
            // one is attached, so both move together through this setter.
            set
            {
                _Selected = value;

                if (PreTrou != null)
                    PreTrou.Selected = Selected;
            }
        }

        public virtual double X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public virtual double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        public ToolPathTypeLine TypeLine
        {
            get
            {
                return _type;
            }
        }

        public ToolPathHole PreTrou
        {
            get
            {
                return _Pretrou;
            }
            set
            {
                _Pretrou = value;
            }
        }

        public int NbTorch
        {
            get
            {
                return _NbTorch;
            }
            set
            {
                _NbTorch = value;
            }
        }

        public double TubeOffset
        {
            get
            {
                return _TubeOffset;
            }
            set
            {
                _TubeOffset = value;
            }
        }

        public double TubeSens
        {
            get
            {
                return _Sensplan;
            }
            set
            {
                _Sensplan = value;
            }
        }


        public ToolPathType(ToolPathTypeLine typeLine)
        {
            _type = typeLine;
        }

        public virtual double GetDistance()
        {
            return -1;
        }

        /// <summary>
        /// Throws if the entry has no torches, if no gap was ever set, or if index is at or beyond
        /// NbTorch. Unset slots read as 0: with NbTorch 2 and only SetGapTorch(0, 1.5) done,
        /// GetGapTorch(1) returns 0.
        /// </summary>
        public double GetGapTorch(int index)
        {
            if (NbTorch == 0)
                throw new Exception("Ce type coupe ne peut pas supporter des torches.");
            if (_gaps == null || index >= NbTorch)
                throw new Exception("Vous essayez d'utiliser une torche inexistante.");

            return _gaps[index];
        }

        /// <summary>
        /// Only a zero NbTorch is checked here; an index outside the array allocated from NbTorch
        /// raises IndexOutOfRangeException instead of the torch message.
        /// </summary>
        public void SetGapTorch(int index, double gap)
        {
            if (NbTorch == 0)
                throw new Exception("Ce type coupe ne peut pas supporter des torches.");
            if (_gaps == null)
                _gaps = new double[NbTorch];
            _gaps[index] = gap;
        }
    }
}
