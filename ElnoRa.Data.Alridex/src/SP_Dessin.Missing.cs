// SP_Dessin, the CAM program dialog of 053's affair screen (its form holds one, sP_Dessin1), in no part: written from its
// callers (the affair screen's pieces), only the members they use; its event data CamChangedEventArgs is 141's.
using System;
using System.ComponentModel;
using NormeLin.Plm.PartView;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex
{
    public class SP_Dessin : Component
    {
        public delegate void CamChangedEventHandler(object sender, CamChangedEventArgs e);

        /// <summary>Raised when the part's CAM program text was changed in the dialog (the screen refreshes templated parts).</summary>
        public event CamChangedEventHandler CamChanged;

        public SP_Dessin() { }

        /// <summary>As a designer component (053's nesting form makes it on its components container).</summary>
        public SP_Dessin(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>The CAM program text the dialog starts from (053's nesting form's designer sets it).</summary>
        public string StringCamBefore { get; set; }

        /// <summary>The window the dialog is shown over.</summary>
        public IntPtr ParentHandle { get; set; }

        /// <summary>The project, drawing, assembly and part selected when the dialog opens.</summary>
        public Element SelectedProject { get; set; }
        public Element SelectedDrawing { get; set; }
        public Element SelectedAssembly { get; set; }
        public Element SelectedPart { get; set; }

        /// <summary>The part row whose CAM program the dialog shows.</summary>
        public PartView_Row PartViewRow { get; set; }

        /// <summary>Shows the dialog over ParentHandle.</summary>
        public void ShowDialog()
        {
            throw new NotImplementedException("SP_Dessin.ShowDialog: no piece shows the dialog (its editor and how it reads and writes the CAM program)");
        }
    }
}
