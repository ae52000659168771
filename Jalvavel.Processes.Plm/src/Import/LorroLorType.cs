/*
 * LorroLorType kinds; Unknown is 0, the default, then Part, Assembly, Bolt.
 */
namespace Jalvavel.Processes.Plm.Import
{
    public enum LorroLorType
    {
        Unknown,
        Part,
        Assembly,
        Bolt
    }
}
