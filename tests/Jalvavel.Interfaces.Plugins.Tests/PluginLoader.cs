using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    /// <summary>Loads a plug-in DLL from the test folder through LinkDllLoader and builds its link object of one type, as the program does from its interface folder.</summary>
    internal static class PluginLoader
    {
        internal static string DllPath(string assemblyName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName + ".dll");
        }

        internal static ILinkObject Load(string assemblyName, LinkType linkType)
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(DllPath(assemblyName));
            Assert.NotNull(loader);
            LinkTypeObject[] items = loader.LinkObjectCollection.GetItems(linkType, -1);
            Assert.NotNull(items);
            Assert.Single(items);
            return items[0].GetInstance();
        }
    }
}
