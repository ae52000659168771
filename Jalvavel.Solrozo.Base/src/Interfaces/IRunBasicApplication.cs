/*
 * Disposable Solrozo application contract that declares no members of its own.
 */
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IRunBasicApplication : IActcutBaseApplication, System.IDisposable
    {

    }
}
