// Stand-in for Ani.KT_NestOption of the CAM program's nesting-document library (3.8) (no registry serves it): how a nesting
// is added; only the value the project names.
namespace Ani
{
    public enum KT_NestOption
    {
        Def = 0
    }
}
