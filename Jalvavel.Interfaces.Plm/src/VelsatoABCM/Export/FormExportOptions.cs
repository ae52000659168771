/*
 * Export options dialog whose constructor builds tabbed controls bound through bsOptions to
 * ExportOptions properties.
 */
using System;
using Jalvavel.Forms;
using ValvoNia.Base;
using NormeLin.Base;

using Jalvavel.Forms.Data.Link;


namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
  [Serializable]
  public partial class FormExportOptions :FormBaseExportOptions
  {
    public FormExportOptions()
    {
      // Creates the controls and their data bindings; the form's controls are unset until this
      // runs.
      InitializeComponent();
    }
  }
}
