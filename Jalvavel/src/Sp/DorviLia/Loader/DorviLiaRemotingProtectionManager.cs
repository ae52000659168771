/*
 * Requests licence information from a wrapper type through the base remoting calls, first setting
 * its constructor with no argument types, then invoking a method and keeping the result only if
 * its type matches.
 */
using System;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.DorviLia.Loader;

namespace Sp.DorviLia.Loader;
public class DorviLiaRemotingProtectionManager : DorviLiaRemotingBase, IDisposable
{
    public event Error DorviLiaError;
    public DorviLiaRemotingProtectionManager(string dorviLiaWrapperPath, string modelName) : base(dorviLiaWrapperPath, modelName)
    {
    }
    public SolrozoLicenceInfosList GetSolrozoLicenceInfos()
    {
        Type[] types = new Type[0]; object licInfoObj = default;
        SetDorviLiaConstructor("DorviLiaWrapper.ProtectionManager", types, null);
        licInfoObj = DorviLiaMethod("DorviLiaWrapper.ProtectionManager", "GetSolrozoLicenceInfos", null);

        // A result of any other type, or null, makes the method return null rather than throw.
        if (licInfoObj is SolrozoLicenceInfosList licInfos)
        {
            return licInfos;
        }

        return null;
    }
    public void Dispose()
    {
    }
}
