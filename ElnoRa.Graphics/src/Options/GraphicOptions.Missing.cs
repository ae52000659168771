using System;

namespace ElnoRa.Graphics.Options
{
    public partial class GraphicOptions
    {
        // Takes a control's options and the local graphic options (ValvoNia.Services.Cad's Modelling3DProcess calls it on its
        // preview control); its body did not come with the commit.
        public void SetOptions(ValvoNia.Cad.GraphicControlOptions controlOptions, ValvoNia.Cad.GraphicOptions graphicOptions, bool save)
        {
            throw new NotSupportedException("GraphicOptions.SetOptions: its body did not come with the commit");
        }

        // Reads and writes the options kept in the local settings under a control's name (Jalvavel.Viewer's main window,
        // 112's graphics comparison, 116's import screens call them); no piece shows how they are kept, nor what the flags
        // after the name choose.
        public void LoadFromLocalSettings(string name, bool option1, bool option2 = true, bool option3 = true)
        {
            throw new NotSupportedException("GraphicOptions.LoadFromLocalSettings: its body did not come with the commit");
        }

        public void SaveToLocalSettings(string name, bool option1, bool option2 = true, bool option3 = true)
        {
            throw new NotSupportedException("GraphicOptions.SaveToLocalSettings: its body did not come with the commit");
        }
    }
}
