using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Punching operation. Head lines use codes 82 and 22 and tail lines use 81 and 21; on a line
    /// they appear as G82, G22, G81 and G21.
    /// </summary>
    public partial class Drilling : Tooling<Drilling>
    {
        /// <summary>
        /// Valeur des lignes head
        /// </summary>
        private static readonly int[] webCodeList = { 82, 22 };

        /// <summary>
        /// Valeurs des lignes tail
        /// </summary>
        private static readonly int[] flangeCodeList = { 81, 21 };

        private const char diameterPrefix = 'T';
        private double diameter;

        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        public Drilling()
            : base(ToolingType.Drilling)
        {

        }

        public override void Read(Drilling previous, string line)
        {
            // The exception's parameter name is the line value itself, which is null here.
            if (line == null) throw new ArgumentNullException(line);

            var parse = new Dictionary<char, string>();
            // The T entry has to exist before the base Read runs so that the diameter value can be
            // stored against it.
            parse.Add(diameterPrefix, string.Empty);

            Read(parse, previous, line, webCodeList, flangeCodeList);

            // A missing or unreadable T value means the line continues the previous punching, so
            // the previous diameter is kept; with no previous punching the diameter is 0.
            if (parse[diameterPrefix] == string.Empty || !double.TryParse(parse[diameterPrefix], NumberStyles.Float, CultureInfo.InvariantCulture, out diameter))
            {
                if (previous != null)
                {
                    diameter = previous.Diameter;
                }
                else
                {
                    diameter = 0;
                }
            }
        }

        /// <summary>
        /// Retourne les valeurs des lignes head et tail d'un usinage poinçon.
        /// </summary>
        /// <returns></returns>
        public static int[] GetAllCodeValues()
        {
            var list = new List<int>();
            list.AddRange(webCodeList);
            list.AddRange(flangeCodeList);
            return list.ToArray();
        }

        /// <summary>
        /// Retourne les valeurs "Gx; des lignes head et tail d'un usinage poinçon.
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllCodes()
        {
            var list = new List<string>();
            foreach (var code in GetAllCodeValues())
            {
                list.Add("G" + code);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Savoir si la ligne spésifie un usinage poinçon.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool IsDrillingLine(string line, bool previousLineIsDrilling)
        {
            // If the line has exactly one ';', only the part before it is tested, so codes in a
            // trailing comment are ignored. With two or more ';' the whole line is tested.
            if (line.Contains(commentStartChar))
            {
                var split = line.Split(new char[] { ';' });
                if (split.Length == 2)
                {
                    line = split[0]; //tout ce qu'il y a après le ';' est du commentaire
                }
            }

            bool containsCode = false;
            // This is a substring test, so a code such as G21 also matches inside G210.
            foreach (var s in GetAllCodes())
            {
                if (line.Contains(s))
                {
                    containsCode = true;
                    break;
                }
            }

            if (containsCode)
            {
                return true;
            }

            //certains usinages poinçon n'ont pas le code G21 ou G22 mais sont reconnaissable car ce sont des lignes précédées de N cotées X qui ont au moins un paramètre T
            //N10250 G21 T18 X0.00 Y105.00 D900;
            //N10260 T12 X0.00 Y25.00 D900;
            if (line.StartsWith("N") && line.Contains('T')) //Exemple : N10250 G21 T18 X0.00 Y105.00 D900;
            {
                return true;
            }

            //les suites sont des lignes précédées de N cotées X qui n'ont pas de parametre T
            //N50 X4936.61 YO.00 D40;
            //N56 X4936.61 YO.00 D40;
            //N60 X4936.61 YO.00 D40;
            if (line.StartsWith("N") && line.Contains('X') && previousLineIsDrilling) //Exemple N56 X4936.61 YO.00 D40;
            {
                return true;
            }

            return false;
        }
    }
}
