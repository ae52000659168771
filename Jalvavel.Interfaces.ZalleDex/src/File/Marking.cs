using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Phase de poinçonnage
    /// </summary>
    public class Marking : Tooling<Marking>
    {
        /// <summary>
        /// Valeur des lignes head
        /// </summary>
        private static readonly int[] webCodeList = { 70 };

        /// <summary>
        /// Valeurs des lignes tail
        /// </summary>
        private static readonly int[] flangeCodeList = {  };

        /// <summary>
        /// Marking lines carry the code before this separator and the text to mark after it.
        /// </summary>
        private const char textSeparator = ';';

        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Marking()
            : base(ToolingType.Marking)
        {

        }


        public override void Read(Marking previous, string line)
        {
            if (line == null) throw new ArgumentNullException(line);

            var parse = new Dictionary<char, string>();

            var chararcterList = line.Split(textSeparator);

            // A line must have exactly one ';'. A marking text that contains ';' makes this throw.
            if (chararcterList.Length != 2)
            {
                throw new InvalidOperationException();
            }

            // Only web codes apply to marking; there are no flange codes, so null is passed for
            // them.
            Read(parse, previous, chararcterList[0], webCodeList, null);

            // Leading and trailing spaces are removed from the marked text.
            this.text = chararcterList[1].Trim();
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
        /// Retourne les valeurs "Xx"; des lignes head et tail d'un usinage poinçon.
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllCodes()
        {
            var list = new List<string>();
            foreach (var code in GetAllCodeValues())
            {
                // Marking codes take an X prefix, not G, so the only code is X70.
                list.Add("X" + code);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Savoir si la ligne spésifie un usinage poinçon.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static bool IsMarkingLine(string line, bool previousLineIsMarking)
        {
            // A line needs both ';' and X70 to count; the previous-line flag is not used.
            if (line.Contains(Marking.textSeparator))
            {
                var webCodeList = Marking.GetAllCodes();

                foreach (var code in webCodeList)
                {
                    if (line.Contains(code))
                    {
                        return true;
                    }
                }
            }            
            return false;
        }
    }
}
