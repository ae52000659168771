/*
 * Typed licence list of SolrozoLicenceInfos whose constructor only passes appPath and fileName to
 * the base list.
 */
using ValvoNia.Base.Interfaces.Protections;
using ValvoNia.Base.Protections;

namespace Jalvavel.Solrozo.Base.Model
{
    public class SolrozoLicenceInfosList : LicenceInfosList<SolrozoLicenceInfos>
    {
        public SolrozoLicenceInfosList(string appPath, string fileName) : base(appPath, fileName)
        {
        }
    }
}
