/*
 * An enumeration value with its id, index, text and translated text.
 */
namespace Jalvavel.Logic.Objects.Base;

public interface IEnumValue : ILogicObject
{
    int Id { get; set; }
    int Index { get; set; }
    string Text { get; set; }
    string TranslatedText { get; set; }
}
