/*
 * Root interface of the API wrappers, each exposing an untyped Obj value.
 */
namespace QuavoRio.Api
{
    public interface ITekla
    {
        object Obj { get; }
    }
}
