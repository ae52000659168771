/*
 * Exposes only the kind of a translation item, so callers can branch on it.
 */
namespace Jalvavel.DbUtils.Translations;

public interface ITranslationItem {
  TranslationItemType Type { get; }
}
