using System;
using ValvoNia.Base;
using ValvoNia.Base.Remoting;
using Xunit;

namespace Jalvavel.Win32.Tests
{
    public class ServiceApplicationContextTests
    {
        [Fact]
        public void SetContext_MakesTheCallersCompanyAndBaseFolderTheHosts()
        {
            // Every library request of a remote client first sets its context, so that the library is built for the
            // caller's company and base folder.
            var context = new ServiceApplicationContext(Win32ApplicationContextMode.Console);

            context.SetContext(new RemotingContext { CompanyId = 7, BaseFolder = "/tmp/Base7" });

            Assert.Equal(7, CurrentCompany.ID);
            Assert.Equal("/tmp/Base7", Param.sBaseFolder);
        }

        [Fact]
        public void Run_FailsAtStartForAModeWithoutALoop()
        {
            Assert.Throws<NotImplementedException>(() => new ServiceApplicationContext(Win32ApplicationContextMode.None).Run());
        }
    }
}
