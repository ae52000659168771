/*
 * Disposable application contract whose one extra call returns the Solrozo licence information
 * list.
 */
using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IProtectionManagerApi : IActcutBaseApplication, IDisposable
    {
        SolrozoLicenceInfosList GetSolrozoLicenceInfos();
    }
}
