using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Link;
using Jalvavel.Forms.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace PriroBex.Tests
{
    /// <summary>
    /// The link set-up screen (112's FormConfigManager; Mono cannot create its FormStandard, so its manager is made without
    /// it) lists the link libraries of the PLM client's interface folder, as the client's build leaves them: for project
    /// exports the SP*Link*.dll files, for the other link types the Jalvavel*Link*.dll ones, each entry a link object the
    /// library holds that can be made here (those whose constructor asks for the licence are left out, as the screen does).
    /// The client runs from its own folder: the libraries' dependencies are read from there.
    /// </summary>
    public class LinkSetupListTests
    {
        private static string ClientFolder()
        {
            var tests = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            DirectoryInfo root = tests.Parent.Parent.Parent.Parent.Parent;
            return Path.Combine(root.FullName, "PriroBex", "bin", tests.Parent.Name, tests.Name);
        }

        private static List<DllFile> Listed(LinkType type)
        {
            var manager = (FormConfigManager)FormatterServices.GetUninitializedObject(typeof(FormConfigManager));
            typeof(FormConfigManager).GetField("insertIntoLinkList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, new List<LinkType> { type });
            return (List<DllFile>)typeof(FormConfigManager).GetMethod("GetImportExportDlls", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(manager, null);
        }

        [Fact]
        public void The_link_set_up_screen_lists_the_plug_ins_of_the_clients_interface_folder()
        {
            string client = ClientFolder();
            ResolveEventHandler fromClient = (sender, e) =>
            {
                string path = Path.Combine(client, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            AppDomain.CurrentDomain.AssemblyResolve += fromClient;
            Variables.SetEntryAssembly(Assembly.ReflectionOnlyLoadFrom(Path.Combine(client, "PriroBex.exe")));
            try
            {
                Assert.Equal(Path.Combine(client, "interface"), Variables.InterfaceFolder);

                List<DllFile> projectExports = Listed(LinkType.ProjectExport);
                Assert.Contains(projectExports, f => f.FileName == "SP.Jalvavel.Interfaces.Plm.Link.dll" && f.LinkObject.Name == "Plate section nesting export");
                Assert.All(projectExports, f => Assert.StartsWith("SP.", f.FileName));

                List<DllFile> feedbackImports = Listed(LinkType.FeedbackDataImport);
                Assert.Contains(feedbackImports, f => f.FileName == "Jalvavel.Interfaces.Feedback.Link.dll" && f.LinkObject.Name == "Cutlite");
                Assert.All(feedbackImports, f => Assert.EndsWith(".Link.dll", f.FileName));
                Assert.DoesNotContain(feedbackImports, f => f.FileName.StartsWith("SP."));
            }
            finally
            {
                Variables.SetEntryAssembly(null);
                AppDomain.CurrentDomain.AssemblyResolve -= fromClient;
            }
        }
    }
}
