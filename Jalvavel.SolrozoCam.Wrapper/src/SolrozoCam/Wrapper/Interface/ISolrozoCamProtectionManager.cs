/*
 * Declares a single query that returns licence information as a SolrozoLicenceInfosList.
 */
using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamProtectionManager : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	SolrozoLicenceInfosList GetSolrozoLicenceInfos();
}
