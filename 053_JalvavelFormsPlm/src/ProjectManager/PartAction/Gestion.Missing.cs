// The data resource table Gestion.DataResourceManager (in no part), written from its caller FormProcessToolingManager, which
// reads the tooling dialog's worker caption from it by name: the table did not come with the commit, so each read throws.
using System;
using System.Resources;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    internal static class Gestion
    {
        internal static ResourceManager DataResourceManager
        {
            get { throw new NotImplementedException("Gestion.DataResourceManager: the data resource table did not come with the commit"); }
        }
    }
}
