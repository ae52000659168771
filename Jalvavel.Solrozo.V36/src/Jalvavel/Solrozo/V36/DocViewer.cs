/*
 * Adapts the document viewer application to Actcut 36 by supplying its executable name and
 * reporting the matching version.
 */
using System;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base.Enums;
namespace Jalvavel.Solrozo.V36
{
    internal class DocViewer : DocViewerApplication
    {
        public override String ExeName
        {
            get
            {
                // The executable name is looked up by numeric key in the string table instead of
                // being written here.
                return StringTable.GetString(36883);
            }
        }
        
        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.Actcut36;
            }
        }
    }
}
