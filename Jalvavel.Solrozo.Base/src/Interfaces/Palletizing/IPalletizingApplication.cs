using System;

namespace Jalvavel.Solrozo.Base.Interfaces.Palletizing
{
    public interface IPalletizingApplication : IPalletizingBaseApplication, IDisposable
    {

    }
}
