/*
 * Base for the protection-manager API application. It fixes the name, and GetSolrozoLicenceInfos
 * returns null unless a subclass overrides it. Dispose does nothing.
 */
using System;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class ProtectionManagerApiApplication : ActcutBaseApplication, IProtectionManagerApi, IActcutBaseApplication, IDisposable
  {
    public virtual void Dispose()
    {
    }

    public override string Name => "ProtectionManagerApi";

    public virtual SolrozoLicenceInfosList GetSolrozoLicenceInfos()
    {
      return (SolrozoLicenceInfosList) null;
    }
  }
}
