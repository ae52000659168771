/*
 * Describes a hole tool path entry at a point X, Y with a diameter, built on ToolPathType tagged
 * ToolPathTypeLine.Hole. The constructor stores the position, diameter and torch count, then hands
 * the per-torch gaps to SetGapTorch.
 */
using System.Collections.Generic;
using ZalneBex;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathHole : ToolPathType
    {
        #region Membre(s)
        private double diametre;
        private ToolPathTechnology technologie;
        #endregion

        #region Accesseur(s)
        public double Diametre { get => diametre; set => diametre = value; }
        public ToolPathTechnology Technologie { get => technologie; set => technologie = value; }
        #endregion Accesseur(s)

        #region Constructeur(s)
        public ToolPathHole(double X, double Y, double diametre, int nbTorche = 0, List<double> gaps = null)
            : base(ToolPathTypeLine.Hole)
        {
            {
                Diametre = diametre;
                this.X = X;
                this.Y = Y;
                NbTorch = nbTorche;
                // The loop stops at the smaller of nbTorche and gaps.Count and sets nothing when
                // gaps is null; nbTorche 3 with two gaps sets torches 0 and 1 only.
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
