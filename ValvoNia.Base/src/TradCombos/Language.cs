/*
 * Describes a user-language combo item that exposes its integer Value as a Langue and holds a
 * culture string settable only within this assembly.
 */
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Langues des utilisateurs.
    /// </summary>
    public class Language : TradComboListItem
    {
        public Langue LanguageValue
        {
            get { return (Langue)Value; }
        }

        private string windowsCulture;

        public string WindowsCulture
        {
            get { return windowsCulture; }
            internal set { windowsCulture = value; }
        }
        
    }
}
