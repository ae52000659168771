using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    // The links configuration screen stands on FormStandard, which Mono cannot create (user32 GetActiveWindow): this is the
    // rule its DLL choice stores the link's type by, run on a manager made without its screen.
    public class LinkConfigTests
    {
        private sealed class ThirdPartyProjectExport : IProjectExportInterface, IProjectExport
        {
            public bool HasOptions => false;
            public string Name => "ThirdParty";
            public List<WsType> Workstations => null;
            public bool CreateCAM => false;
            public bool IsMixedWSType => false;
            public void SetOptions(LinkOptions options) { }
            public LinkOptions GetOptions() => null;
            public DialogResult ShowDialogOptions() => DialogResult.None;
            public string SerializeOptions() => null;
            public void DeserializeOptions(string xml) { }
            public bool CheckLicense() => false;
            public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters) { }
        }

        private static LinkType TypeStored(LinkType openedFor, ILinkObject linkObject)
        {
            var manager = (FormConfigManager)FormatterServices.GetUninitializedObject(typeof(FormConfigManager));
            typeof(FormConfigManager).GetField("insertIntoLinkList", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(manager, new List<LinkType> { openedFor });
            return (LinkType)typeof(FormConfigManager).GetMethod("GetLinkTypeFromDll", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { linkObject });
        }

        [Fact]
        public void A_third_party_project_export_is_filed_as_such_only_on_the_screen_opened_for_that_type()
        {
            Assert.Equal(LinkType.ProjectExportInterface, TypeStored(LinkType.ProjectExportInterface, new ThirdPartyProjectExport()));
            Assert.Equal(LinkType.ProjectExport, TypeStored(LinkType.ProjectExport, new ThirdPartyProjectExport()));
            // A DLL without a link object (the SP*Link ones) keeps the type the screen was opened for.
            Assert.Equal(LinkType.WebApi, TypeStored(LinkType.WebApi, null));
        }
    }
}
