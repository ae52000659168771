using ValvoNia.Base.Tools;
using Math = System.Math;
using System;
using System.Globalization;
using System.Text;

namespace ValvoNia.Cad.Cam.Blocs
{
    /// <summary>
    /// Classe de decoupe.
    /// </summary>
    public class CamBreak : CamBase
    {
        private double[,] cuts;

        /// <summary>
        /// Niveau de decoupe courant.
        /// </summary>
        private Niveau level;

        /// <summary>
        /// Tableau représentant les decoupes pour l'ÂME et la SEMELE.
        /// </summary>
        public double[,] cut
        {
            get { return cuts; }
            // Keeps the given array itself rather than a copy, so later writes through either
            // reference are shared. Indexing assumes at least 2×2.
            set { cuts = value; }
        }

        /// <summary>
        /// Accesseur pour le tableau représentant les decoupes pour l'ÂME et la SEMELE.
        /// </summary>
        /// <param name="level">Niveau du pouçage.</param>
        /// <param name="side">Coté du pouçage.</param>
        /// <returns>La valeur contenue pour le niveau et le coté du pouçage.</returns>
        public double this[CutLevel level, Side side]
        {
            get
            {
                return GetValue(level, side);
            }
            set
            {
                SetValue(level, side, value);
            }
        }
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public CamBreak()
        {
            this.level = Niveau.AME;
            this.cut = new double[2, 2];
        }

        /// <summary>
        /// Constructeur par recopie.
        /// </summary>
        /// <param name="camBreak">Pouçage à copier.</param>
        public CamBreak(CamBreak camBreak)
        {

            // The level is copied and the four values go into a new array, so changes to the copy
            // never reach the source.
            this.level = camBreak.level;
            this.cut = new double[2, 2];
            this.cut[0, 0] = camBreak.cut[0, 0];
            this.cut[0, 1] = camBreak.cut[0, 1];
            this.cut[1, 0] = camBreak.cut[1, 0];
            this.cut[1, 1] = camBreak.cut[1, 1];
        }


        public override void Scanf(string buffer)
        {
            char[] delimiter;
            string[] chaine;

            // A level of 2 or more has no row in the 2×2 array, so the text is ignored rather than
            // stored.
            if ((int)this.level >= 2)
                return;

            buffer = buffer.Trim();
            delimiter = new char[2];
            delimiter[0] = ',';
            delimiter[1] = ' ';
            // Splits into at most two parts on the first comma or space. The first part becomes
            // the front value and the rest becomes the back value, both for the current level
            // only.
            chaine = buffer.Split(delimiter, 2);
            this.cut[(int)level, 0] = ConversionFunctions.StringToDouble(chaine[0]);
            this.cut[(int)level, 1] = ConversionFunctions.StringToDouble(chaine[1]);
        }
        /// <summary>
        /// Méthode d'affichage des pouçages.
        /// </summary>
        /// <param name="buffer">Chaine de charactères contenant le pouçage.</param>
        public override void Printf(ref string buffer)
        {
            string chaine;
            buffer = string.Empty;
            // A level whose two values are both zero writes nothing, so an empty table gives an
            // empty string.
            if (cut[0, 0] != 0 || cut[0, 1] != 0)
                buffer = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", cut[0, 0], cut[0, 1]);

            if (cut[1, 0] != 0 || cut[1, 1] != 0)
            {
                chaine = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", cut[1, 0], cut[1, 1]);
                buffer = buffer + chaine;
            }
        }

        public override string ToString()
        {
            string output = string.Empty;
            if (cut[0, 0] != 0 || cut[0, 1] != 0)
                output = string.Format(CultureInfo.InvariantCulture, "PF{0} {1}", cut[0, 0], cut[0, 1]);
            // The flange part is appended after the web part, with no separator between them.
            if (cut[1, 0] != 0 || cut[1, 1] != 0)
            {
                output += string.Format(CultureInfo.InvariantCulture, "PFSF{0} {1}", cut[1, 0], cut[1, 1]);
            }
            return output;
        }

        /// <summary>
        /// Methode qui change le niveau de pouçage.
        /// </summary>
        /// <param name="level">Niveau de pouçage.</param>
        public void SetLevel(Niveau level)
        {
            // Scanf ignores text until the level is set back below 2.
            this.level = level;
        }

        /// <summary>
        /// Methode qui met à zero les pouçage.
        /// </summary>
        public void RemoveAll()
        {
            int i, j;

            // Clearing also returns the current level to the web, so the next Scanf fills row 0.
            this.level = Niveau.AME;
            
            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    cut[i, j] = 0;
                }
            }

        }

        /// <summary>
        /// Methode qui renvoie le nombre de pouçage.
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            int i, j;
            int count = 0;

            // Counts non-zero entries among the four values, so the result is always between 0 and
            // 4, and a cut with a 0° angle is not counted.
            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 2; j++)
                {
                    if (cut[i, j] != 0)
                        count++;
                }
            }

            return count;
        }



        /// <summary>
        /// Encoder les entrées pour ce détail cam.
        /// </summary>
        /// <param name="cam">CCam.</param>
        /// <returns>Entrées encodées.</returns>
        public CamInput[] GetNewInput(CCam cam)
        {
            if (cam == null) { throw new ArgumentNullException(nameof(cam)); }

            // Always returns two inputs, web first and then flange, even when a level holds no
            // cut; such a level gives 0° angles and zero offsets.
            return new[] { GetInputForLevel(cam, InputCutLevel.Web), GetInputForLevel(cam, InputCutLevel.Flange) };
        }

        /// <summary>
        /// Encoder les entrées pour ce détail cam.
        /// </summary>
        /// <param name="cam">CCam.</param>
        /// <param name="level">Niveau du pouçage.</param>
        /// <returns>Entrées encodées.</returns>
        public CamInput GetInputForLevel(CCam cam, InputCutLevel level)
        {
            if (cam == null) { throw new ArgumentNullException(nameof(cam)); }

            var camInput = new CamInput(encoder, CamInputType.IN_CUT);
            var properties = camInput.GetProperties<CamInputCutProperties>();

            properties.Level = level;

            double startValue = 0, endValue = 0;

            // Row 0 of the array is the web and row 1 is the flange; column 0 is the start (front)
            // and column 1 is the end (back).
            if (level == InputCutLevel.Web)
            {
                startValue = cut[0, 0];
                endValue = cut[0, 1];
            }
            else if (level == InputCutLevel.Flange)
            {
                startValue = cut[1, 0];
                endValue = cut[1, 1];
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(level));
            }

            double startDeltaX, startDeltaY;
            // Start and end offsets use the same profile dimension for this level; only the angle
            // differs.
            ComputeDelta(cam, level, startValue, out startDeltaX, out startDeltaY);

            properties.StartAngle = startValue;
            properties.StartCutType = InputCutType.Angle;
            properties.StartDeltaX = startDeltaX;
            properties.StartDeltaY = startDeltaY;

            double endDeltaX, endDeltaY;
            ComputeDelta(cam, level, endValue, out endDeltaX, out endDeltaY);

            properties.EndAngle = endValue;
            properties.EndCutType = InputCutType.Angle;
            properties.EndDeltaX = endDeltaX;
            properties.EndDeltaY = endDeltaY;

            return camInput;
        }

        /// <summary>
        /// Methode qui renvoie la valeur du pouçage.
        /// </summary>
        /// <param name="level">Niveau de pouçage.0=AME 1=SEMELLE</param>
        /// <param name="side">Coté du pouçage. 0=Avant 1=Arrière.</param>
        /// <returns>valeur des pouçages.</returns>
        public double GetValue(CutLevel level, Side side)
        {
            int i = 0, j = 0;

            // Only AME and Flange map to a row; any other level throws before the array is read.
            switch (level)
            {
                case CutLevel.Web:
                    i = 0;
                    break;
                case CutLevel.Flange:
                    i = 1;
                    break;
                default:
                    throw new InvalidOperationException("Cut Level unknow");
            }

            switch (side)
            {
                case Side.Front:
                    j = 0;
                    break;
                case Side.Back:
                    j = 1;
                    break;
                default:
                    throw new InvalidOperationException("Side unknow");
            }

            return cut[i, j];
        }

        /// <summary>
        /// Methode qui initialise les valeurs du pouçage.
        /// </summary>
        /// <param name="level">Niveau de pouçage.0=AME 1=SEMELLE</param>
        /// <param name="side">Coté du pouçage. 0=Avant 1=Arrière.</param>
        /// <param name="value">valeur du pouçage</param>
        public void SetValue(CutLevel level, Side side, double value)
        {
            int i = 0, j = 0;

            // Uses the same mapping as GetValue, so a value written here is read back from the
            // same cell.
            switch (level)
            {
                case CutLevel.Web:
                    i = 0;
                    break;
                case CutLevel.Flange:
                    i = 1;
                    break;
                default:
                    throw new InvalidOperationException("Cut Level unknow");
            }

            switch (side)
            {
                case Side.Front:
                    j = 0;
                    break;
                case Side.Back:
                    j = 1;
                    break;
                default:
                    throw new InvalidOperationException("Side unknow");
            }

            cut[i, j] = value;
        }

        /// <summary>
        /// Copie du pouçage.
        /// </summary>
        /// <returns>Nouveau pouçage identique.</returns>
        public CamBreak Copy()
        {
            return new CamBreak(this);
        }

        /// <summary>
        /// Calcule le décalage d'un pouçage à partir de son angle et de la dimension du profil.
        /// </summary>
        /// <param name="cam">CCam.</param>
        /// <param name="level">Niveau du pouçage.</param>
        /// <param name="angle">Angle du pouçage en degrés.</param>
        /// <param name="delta">Décalage calculé.</param>
        /// <param name="length">Dimension du profil pour ce niveau.</param>
        private static void ComputeDelta(CCam cam, InputCutLevel level, double angle, out double delta, out double length)
        {
            if (cam == null) { throw new ArgumentNullException(nameof(cam)); }

            if (level == InputCutLevel.Web)
            {
                // The web uses the profile height H and the flange uses the width B.
                length = cam.Shape.H;
            }
            else if (level == InputCutLevel.Flange)
            {
                length = cam.Shape.B;
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(level));
            }

            // DeltaX receives tan(angle) times the profile dimension, and DeltaY receives the
            // dimension itself. With a 30° angle and H = 200, this gives about 115.5 and 200. A 0°
            // angle gives a zero offset.
            delta = Math.Tan(angle * Math.PI / 180.0) * length;
        }
    }
}
