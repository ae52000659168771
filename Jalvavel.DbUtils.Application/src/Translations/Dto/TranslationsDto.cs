/*
 * Translations result: string keys mapped to values of any runtime type.
 */
namespace Jalvavel.DbUtils.Application.Translations.Dto
{
    public class TranslationsDto: Dictionary<string, dynamic>
    {
    }
}
