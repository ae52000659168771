/*
 * Separates items carrying a key with their value from value-only items.
 */
namespace Jalvavel.DbUtils.Translations;

public enum TranslationItemType {
  KeyValue,
  Value
}
