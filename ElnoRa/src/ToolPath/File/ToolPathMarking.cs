/*
 * Describes a marking tool path entry: text placed at X, Y with an angle, a size and a hard-stamp
 * flag, built on ToolPathType tagged ToolPathTypeLine.Marking. The constructor stores these values
 * and the torch count, then passes the per-torch gaps to SetGapTorch. GetDistance yields -1
 * whatever the text or size.
 */
using System.Collections.Generic;
using ZalneBex;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathMarking : ToolPathType
    {
        #region Membre(s)
        private double angle;
        private string text;
        private double size;
        private bool hardStamp;
        #endregion

        #region Accesseur(s)
        public double Angle { get => angle; set => angle = value; }
        public string Text { get => text; set => text = value; }
        public double Size { get => size; set => size = value; }
        public bool HardStamp { get => hardStamp; set => hardStamp = value; }
        #endregion Accesseur(s)

        #region Constructeur(s)
        public ToolPathMarking(double X, double Y, double ang, string txt, double size, bool hardStamp, int nbTorche = 0, List<double> gaps = null)
            : base(ToolPathTypeLine.Marking)
        {
            {
                Angle = ang;
                this.X = X;
                this.Y = Y;
                Text = txt;
                Size = size;
                HardStamp = hardStamp;
                NbTorch = nbTorche;
                // Gaps are applied only for indices below both nbTorche and gaps.Count; a null
                // list sets no gap, and nbTorche 0 ignores the list.
                for (int i = 0; i < nbTorche && gaps != null && i < gaps.Count; i++)
                    SetGapTorch(i, gaps[i]);
            }
        }
        #endregion

        #region Méthodes publiques
        public override double GetDistance()
        {
            {
                return -1;
            }
        }
        #endregion Méthodes publiques
    }
}
