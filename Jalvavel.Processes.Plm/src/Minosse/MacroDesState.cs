/*
 * Validation state of a macro; NotValidated is 0, the default.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    public enum MacroDesState
    {
        NotValidated,
        Validated,
        ValidatedWithError
    }
}
