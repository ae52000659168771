/*
 * Concrete palletizing application that gives the executable name, display name and version code
 * to the launch logic inherited from PalletizingBaseApplication. Dispose does nothing.
 */
using System;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal class PalletizingApplication : PalletizingBaseApplication, IPalletizingApplication, IPalletizingBaseApplication, IDisposable
  {
    public override string ExeName => "OrbitLC.exe";

    public override string Name => "Palletizing";

    public override SortwareVersion Version => (SortwareVersion) 110;

    public virtual void Dispose()
    {
    }
  }
}
