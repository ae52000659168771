/*
 * Tooling choices with sentinels Default at -1000 and Null at -1; Unknown then counts on as 0,
 * Oxycutting 1, Plasma 2, Milling 3.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public enum MacroProcessTooling
    {
        Default = -1000,
        Null = -1,
        Unknown,
        Oxycutting,
        Plasma,
        Milling
    }
}
