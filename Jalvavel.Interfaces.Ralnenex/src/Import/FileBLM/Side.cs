/*
 * Four levels whose numeric values run from 1 to 4; zero matches none.
 */
namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    internal enum Side
    {
        Lev1=1,Lev4=4,Lev2=2,Lev3=3
    }
}
