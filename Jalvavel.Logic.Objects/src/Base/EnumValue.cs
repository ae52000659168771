using Jalvavel.Logic.Objects;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// This class is used to (de)serialize JSON objects query results into an IEnumValue.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Index={this.Index}, Text={this.Text}, TranslatedText={this.TranslatedText}")]
    public class EnumValue : IEnumValue, ILogicObject
    {
        #region IEnumValue Members

        /// <summary>
        /// This is the value of the enum item.
        /// </summary>
        public int Id
        {
            // Id and Index are kept apart because the position in the list may differ from the
            // stored value.
            get;
            set;
        }
        /// <summary>
        /// This is the index in the list, which may differ from the value.
        /// </summary>
        public int Index
        {
            get;
            set;
        }
        /// <summary>
        /// This is the untranslated text for the item.
        /// </summary>
        public string Text
        {
            get;
            set;
        }
        /// <summary>
        /// This is the translated text for the item.
        /// </summary>
        public string TranslatedText
        {
            // Text holds the stored untranslated form; this holds the form shown to the user.
            get;
            set;
        }

        #endregion
    }
}
