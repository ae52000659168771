using ValvoNia.Base;

namespace ElnoRa
{
    public abstract partial class EnumSelectorItem<T>
    {
        /// <summary>
        /// The text of another version that 141's InventoryViewSelector gives its buttons: the value's key word (its TradKeyWord, else
        /// its name), as the buttons' tooltips are translated by DoTrad.
        /// </summary>
        protected string TradEnumValue(T value) => Traduction.GetTradEnumKeyWord(typeof(T), value);
    }
}
