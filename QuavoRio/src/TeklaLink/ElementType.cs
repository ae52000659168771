/*
 * Lists element kinds. Having no access modifier, the enum is internal, and Unknown is zero.
 */
namespace QuavoRio.TeklaLink
{
    enum ElementType
    {
        Unknown,
        Part,
        Assembly,
        Drawing,
        Project
    }
}
