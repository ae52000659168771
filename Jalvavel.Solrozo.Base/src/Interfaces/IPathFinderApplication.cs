/*
 * Marker contract: a disposable Solrozo application that adds no members of its own.
 */
namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IPathFinderApplication : IActcutBaseApplication, System.IDisposable
    {

    }
}
