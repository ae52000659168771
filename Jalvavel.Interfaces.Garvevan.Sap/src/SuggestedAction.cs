/*
 * Five actions with no neutral first member, so default is Use.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    enum SuggestedAction
    {
        Use,
        Merge,
        Split,
        MergeThenSplit,
        OutOfOptions
    }
}
