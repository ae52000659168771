using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Garvefen.Import
{
  /// <summary>
  /// Représente le <see cref="FormBaseOptionsManager{TForm}"/> associé au <see cref="FormImportOptions"/>.
  /// </summary>
  public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
  {
    public FormImportOptionsManager( ImportOptions options, bool isReadOnly ) : base( isReadOnly ) 
    {
      // Runs before the options are bound, so any CAD parameter controls the helper adds are in
      // place when the form first loads.
      CadParamsHelper<FormImportOptions>.UpdateForm( Form );

      this.options= options;
      Form.bsOptions.DataSource = this.options;
      // The unit picker is locked whenever a default unit is enforced, so the imported unit cannot
      // differ from it.
      Form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
      Form.dstvOptionsControl.DstvOptions = this.options.Dstv;
      Form.tsOptions.SelectedTab = Form.tiOptions;
    }

    protected override void HandleEvents()
    {
      base.HandleEvents();
      Form.Load += Form_Load;
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      Form.Load -= Form_Load;
    }

    protected override void Accept() {

      // Nothing is saved and the dialog stays open when Verify fails; subclasses override Verify
      // to add checks.
      if (Verify()) {

        // Only forms that hold CAD parameter controls save macro and analysis settings, mirroring
        // the load in Form_Load.
        if (CadParamsHelper<FormImportOptions>.ContainsCadParams(Form)) {

          // Sauvegarde des paramétrages de l'IHM
          CadParamsHelper<FormImportOptions>.GetMacroParamsControl(Form).SaveParams();
          CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl(Form).SaveParams();
        }

        base.Accept();
      }
    }

    /// <summary>
    /// Vérifier la validation du paramétrage.
    /// </summary>
    /// <returns>Retourne <c>Vrai</c> si la validation est correcte sinon <c>Faux </c> si non.</returns>
    protected virtual bool Verify()
    {
      return true;
    }

    private ImportOptions options { get; set; }

    private void Form_Load( object sender, EventArgs e )
    {
      // Parameters are loaded on Load rather than in the constructor, so the controls already
      // exist and are shown with stored values.
      if (CadParamsHelper<FormImportOptions>.ContainsCadParams( Form )) {

        // Chargement des paramétrages de l'IHM
        CadParamsHelper<FormImportOptions>.GetMacroParamsControl( Form ).LoadParams();
        CadParamsHelper<FormImportOptions>.GetAnalysisParamsControl( Form ).LoadParams();
      }
    }
  }
}
