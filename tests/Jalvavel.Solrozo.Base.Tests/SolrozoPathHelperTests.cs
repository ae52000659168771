using System.IO;
using Directory = System.IO.Directory;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Solrozo.Base.Tests
{
    public class SolrozoPathHelperTests
    {
        private readonly string metFolder;

        public SolrozoPathHelperTests()
        {
            Param.sBaseFolder = Path.Combine(Path.GetTempPath(), "SolrozoBaseTests") + Path.DirectorySeparatorChar;
            metFolder = Path.Combine(Param.sBaseFolder, Variables.MetFolderName);
        }

        [Fact]
        public void ThePartsPathOfAMefId_FollowsTheCompany()
        {
            Directory.CreateDirectory(Path.Combine(metFolder, "7", SolrozoConstants.Mef.MetPartFolderName, "5"));

            Assert.Equal(Path.Combine(metFolder, "7", SolrozoConstants.Mef.MetPartFolderName, "5"), SolrozoPathHelper.GetMetPartsPath(5, 7));
            Assert.Equal(Path.Combine(metFolder, "8", SolrozoConstants.Mef.MetPartFolderName), SolrozoPathHelper.GetMetPartsPath(5, 8));
        }

        [Fact]
        public void TheResultPathWithoutMefId_IsTheSharedResultFolder()
        {
            Directory.CreateDirectory(Path.Combine(metFolder, "7", SolrozoConstants.Mef.MetResultFolderName, "5"));
            SolrozoPathHelper.GetMetPartsPath(0, 7);

            Assert.Equal(Path.Combine(metFolder, "7", SolrozoConstants.Mef.MetResultFolderName, "5"), SolrozoPathHelper.GetMetResulPath(5, 7));
            Assert.Equal(Path.Combine(metFolder, "7", SolrozoConstants.Mef.MetResultFolderName), SolrozoPathHelper.GetMetResulPath(0, 7));
        }
    }
}
