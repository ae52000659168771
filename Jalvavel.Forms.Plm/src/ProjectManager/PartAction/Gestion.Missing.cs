// The data resource table Gestion.DataResourceManager (in no part), written from its caller FormProcessToolingManager, which
// reads the tooling dialog's worker caption from it by name: the table did not come with the commit; the caption its name in
// words (chosen), another name throws.
using System;
using System.Resources;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    internal static class Gestion
    {
        internal static ResourceManager DataResourceManager { get; } = new DataResources();

        private sealed class DataResources : ResourceManager
        {
            public override string GetString(string name)
            {
                switch (name)
                {
                    case "ProjectManagerStrings.ProcessToolingBWText": return "Processing the part toolings";
                    default: throw new NotSupportedException("Gestion.DataResourceManager." + name + ": its text did not come with the commit");
                }
            }
        }
    }
}
