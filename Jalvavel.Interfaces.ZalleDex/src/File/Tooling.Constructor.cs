using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    //////////////////////////////////////////////////////////////////////////////
    // Classe
    //////////////////////////////////////////////////////////////////////////////
    // Summary:
    //     Représente l'outillage à faire générique. (Où T : Tooling)
    //
    // Type parameters:
    //   T:
    //     le type de l'outillage précédent.
    public abstract class Tooling<T> : Tooling where T : Tooling
    {
        // Constructeur
        //////////////////////////////////////////////////////////////////////////
        //
        // Summary:
        //     Initialisation de la classe Tooling.
        //
        // Parameters:
        //   toolingType:
        //     Le type d'outillage.
        public Tooling(ToolingType toolingType) : base(toolingType) { }

        // Méthodes
        //////////////////////////////////////////////////////////////////////////
        public abstract void Read(T previous, string line);

        // Summary:
        //     Lir une ligne de code.
        //
        // Parameters:
        //   prefixList:
        //     La liste de lettre.
        //
        //   previous:
        //     L'outillage de type T précédent.
        //
        //   line:
        //     La ligne de code.
        //
        //   webCodeList:
        //     Les valeurs de code de l'âme.
        //
        //   flangeCodList:
        //     Les valeurs de code des ailles.
        protected void Read(Dictionary<Char, string> prefixList, T previous, string line, int[] webCodeList, int[] flangeCodList = null)
        {
            #region Controls
            if (line == null)
                throw new ArgumentNullException(nameof(line));
            #endregion

            // Add throws on a duplicate key, so the dictionary passed in must not already contain
            // X, Y or M.
            prefixList.Add(XPrefix, String.Empty);
            prefixList.Add(YPrefix, String.Empty);
            prefixList.Add(FacePrefix, String.Empty);

            // A fresh Point is assigned so this operation never shares its location object with
            // the previous one.
            Location = new Point();

            ExtractValues(line, prefixList);

            double xSizeValue = 0;

            // A missing or unparsable X inherits the previous operation's X, or 0 for the first in
            // a run; the same rule applies to Y and the face.
            if (prefixList[XPrefix] == String.Empty || !double.TryParse(prefixList[XPrefix], NumberStyles.Float, CultureInfo.InvariantCulture, out xSizeValue))
            {
                if (previous != null)
                    Location.X = previous.Location.X;
                else
                    Location.X = 0;
            }
            else
                Location.X = xSizeValue;

            double ySizeValue = 0;

            if (prefixList[YPrefix] == String.Empty || !double.TryParse(prefixList[YPrefix], NumberStyles.Float, CultureInfo.InvariantCulture, out ySizeValue))
            {
                if (previous != null)
                    Location.Y = previous.Location.Y;
                else
                    Location.Y = 0;
            }
            else
                Location.Y = ySizeValue;

            int faceCode = 0;

            if (prefixList[FacePrefix] == String.Empty || !int.TryParse(prefixList[FacePrefix], out faceCode))
            {
                if (previous != null)
                    Face = previous.Face;
                else
                    Face = Face.Web;
            }
            else
            {
                // An explicit face code must be in one of the lists; an unknown code aborts
                // reading with InvalidOperationException instead of guessing a face.
                if (webCodeList.Contains(faceCode))
                    Face = Face.Web;
                else if (flangeCodList != null && flangeCodList.Contains(faceCode))
                    Face = Face.Flange;
                else
                    throw new InvalidOperationException();
            }
        }
    }
}
