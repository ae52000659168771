// PartProfileSelectionForm: the dialog in which the user picks the profiles whose U flanges point up, before the nesting's DDX
// export (FormNestingManager.startPNIExport). In no part; written from its caller: it opens on the Cam3D parts, asks its validation handler
// and gives back the picked profile names. No piece shows its controls: the constructor throws.
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class PartProfileSelectionForm : System.Windows.Forms.Form
    {
        public event Func<bool> ValidateCompleteStatex;

        public List<string> UFlangeUpProfiles { get; } = new List<string>();

        public PartProfileSelectionForm(List<ValvoNia.Cad.Cam3D.ProjectStructure.Part> parts)
        {
            throw new NotImplementedException("the profile choice dialog's controls are in no piece");
        }
    }
}
