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
    }
}
