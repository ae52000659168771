using ValvoNia.Base.Enums;
using System.Text;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Encodage.
    /// </summary>
    public class CodePageItem : TradComboListItem
    {
        private CodePage codePage;

        /// <summary>
        /// Encodage de l'élément.
        /// </summary>
        public CodePage CodePage
        {
            get { return this.codePage; }
            set { this.codePage = value; }
        }

        public CodePageItem()
        {
        }

        /// <summary>
        /// Value and Text are derived from the code page here, so an item built this way needs no
        /// further setup.
        /// </summary>
        internal CodePageItem(CodePage codePage) : this()
        {
            this.codePage = codePage;
            Value = (int)codePage;
            Text = GetCodePageText(codePage);
        }

        /// <summary>
        /// Obtient le libellé de l'encodage à partir des encodages connus du système.
        /// </summary>
        /// <param name="codePage">Encodage.</param>
        /// <returns>Retourne le libellé de l'encodage.</returns>
        private static string GetCodePageText(CodePage codePage)
        {
            // Code page 0 skips the system lookup and always gets the enum name as its label.
            if ((int)codePage != 0)
            {
                // The first encoding whose number matches gives the display name; if none matches,
                // the enum name is used.
                foreach (EncodingInfo encodingInfo in Encoding.GetEncodings())
                {
                    if (encodingInfo.CodePage == (int)codePage)
                    {
                        return "" + ((int)codePage).ToString() + "" + encodingInfo.DisplayName;
                    }
                }
            }

            // Example: an enum member with no known system encoding shows its number followed by
            // its enum name.
            return "" + ((int)codePage).ToString() + "" + codePage.ToString();
        }
    }
}
