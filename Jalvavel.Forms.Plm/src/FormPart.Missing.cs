// Missing piece of FormPart: its designer routine. formPart.cs declares the form's fields and calls InitializeComponent, which
// no piece holds (FormPartViewBase's own is private to the base). Written in the screen's plainest working form: it creates
// the controls that FormPartManager and the constructor use, puts the tabs on the tab strip (the general information tab
// first) and the controls on the form; no layout beyond that. The other declared fields stay null (nothing reads them).
using ElnoRa;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormPart
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.II_QTY = new ElnoRa.SpIntegerInput();
            this.blueprintEditor = new ElnoRa.Data.Alridex.Blueprints.BlueprintEditor();
            this.bsGUID = new System.Windows.Forms.BindingSource(this.components);
            this.bsPartRev = new System.Windows.Forms.BindingSource(this.components);
            this.bsSubAssembly = new System.Windows.Forms.BindingSource(this.components);
            this.btnNextGrp = new DevComponents.DotNetBar.ButtonX();
            this.cbMacroCuttingChoice = new SpComboBox();
            this.cbType = new SpComboBox();
            this.dbstbExcCls = new DBSearchTextBox();
            this.dbstbGrpFab = new DBSearchTextBox();
            this.dbstbMaterial = new DBSearchTextBox();
            this.dbstbPainting = new DBSearchTextBox();
            this.dbstbPrepDegree = new DBSearchTextBox();
            this.dbstbProfile = new DBSearchTextBox();
            this.dbstbSupplier = new DBSearchTextBox();
            this.dbstbTreatment = new DBSearchTextBox();
            this.dbstbType = new DBSearchTextBox();
            this.dgvGUID = new ElnoRa.SP_DataGridView();
            this.dgvPartTool = new ElnoRa.Data.Alridex.SP_DataGridViewPartTool();
            this.dgvRevision = new ElnoRa.SP_DataGridView();
            this.dgvSubAssembly = new ElnoRa.SP_DataGridView();
            this.dlAttachments = new ElnoRa.Data.Documents.DocumentList();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel8 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpPanel3DCutting = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpPnlPerimetre = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.lblGuidCount = new DevComponents.DotNetBar.LabelX();
            this.lblPrepDegree = new DevComponents.DotNetBar.LabelX();
            this.lblRevisionSrc = new DevComponents.DotNetBar.LabelX();
            this.lblSupplier = new DevComponents.DotNetBar.LabelX();
            this.partErrorList = new ElnoRa.Data.Alridex.PartChecking.PartErrorList();
            this.partLog = new ElnoRa.Data.Alridex.PartStatus.ProjectPartLog();
            this.partPreview = new ElnoRa.Graphics.Preview.PreviewControl();
            this.pnlMacroCuttingImgI = new System.Windows.Forms.Panel();
            this.pnlMacroCuttingImgU_L = new System.Windows.Forms.Panel();
            this.pnlProfile = new DevComponents.DotNetBar.PanelEx();
            this.rbpAileInf = new RadioButtonPanel();
            this.rbpAileSup = new RadioButtonPanel();
            this.rbpAme = new RadioButtonPanel();
            this.rbpAmeArriere = new RadioButtonPanel();
            this.revisionPreview = new ElnoRa.Graphics.Preview.PreviewControl();
            this.sP_ProfileCatWatcher1 = new ProfileCatWatcher();
            this.tbDescription = new ElnoRa.Data.AutoCompleteDataTextBox();
            this.tbProfilDim = new SPTextBox();
            this.tbRepereSecondaire = new SPTextBox();
            this.tbRevisionSrc = new SPTextBox();
            this.tbmCuttingA = new TexteBoxMesure();
            this.tbmCuttingAlpha = new TexteBoxMesure();
            this.tbmCuttingB = new TexteBoxMesure();
            this.tbmCuttingBeta = new TexteBoxMesure();
            this.tbmCuttingC = new TexteBoxMesure();
            this.tbmCuttingD = new TexteBoxMesure();
            this.tbmLargeur = new TexteBoxMesure();
            this.tbmLongueur = new TexteBoxMesure();
            this.tbmPoids = new TexteBoxMesure();
            this.tiAttachments = new DevComponents.DotNetBar.TabItem();
            this.tiBlueprints = new DevComponents.DotNetBar.TabItem();
            this.tiChecked = new DevComponents.DotNetBar.TabItem();
            this.tiCutting = new DevComponents.DotNetBar.TabItem();
            this.tiGuidPart = new DevComponents.DotNetBar.TabItem();
            this.tiHistory = new DevComponents.DotNetBar.TabItem();
            this.tiInfo = new DevComponents.DotNetBar.TabItem();
            this.tiPreview = new DevComponents.DotNetBar.TabItem();
            this.tiRevision = new DevComponents.DotNetBar.TabItem();
            this.tiSubAssemblyPart = new DevComponents.DotNetBar.TabItem();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.uptUnitPicker = new ElnoRa.UnitPicker();
            this.SuspendLayout();
            // The tab strip holds the screen's tabs; the general information tab is the one the constructor selects.
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsGeneral.Tabs.Add(this.tiInfo);
            this.tsGeneral.Tabs.Add(this.tiAttachments);
            this.tsGeneral.Tabs.Add(this.tiBlueprints);
            this.tsGeneral.Tabs.Add(this.tiChecked);
            this.tsGeneral.Tabs.Add(this.tiCutting);
            this.tsGeneral.Tabs.Add(this.tiGuidPart);
            this.tsGeneral.Tabs.Add(this.tiHistory);
            this.tsGeneral.Tabs.Add(this.tiPreview);
            this.tsGeneral.Tabs.Add(this.tiRevision);
            this.tsGeneral.Tabs.Add(this.tiSubAssemblyPart);
            // The controls the manager reads, in one panel under the tab strip.
            this.Controls.Add(this.II_QTY);
            this.Controls.Add(this.blueprintEditor);
            this.Controls.Add(this.btnNextGrp);
            this.Controls.Add(this.cbMacroCuttingChoice);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.dbstbExcCls);
            this.Controls.Add(this.dbstbGrpFab);
            this.Controls.Add(this.dbstbMaterial);
            this.Controls.Add(this.dbstbPainting);
            this.Controls.Add(this.dbstbPrepDegree);
            this.Controls.Add(this.dbstbProfile);
            this.Controls.Add(this.dbstbSupplier);
            this.Controls.Add(this.dbstbTreatment);
            this.Controls.Add(this.dbstbType);
            this.Controls.Add(this.dgvGUID);
            this.Controls.Add(this.dgvPartTool);
            this.Controls.Add(this.dgvRevision);
            this.Controls.Add(this.dgvSubAssembly);
            this.Controls.Add(this.dlAttachments);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel7);
            this.Controls.Add(this.groupPanel8);
            this.Controls.Add(this.grpPanel3DCutting);
            this.Controls.Add(this.grpPnlPerimetre);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.lblGuidCount);
            this.Controls.Add(this.lblPrepDegree);
            this.Controls.Add(this.lblRevisionSrc);
            this.Controls.Add(this.lblSupplier);
            this.Controls.Add(this.partErrorList);
            this.Controls.Add(this.partLog);
            this.Controls.Add(this.partPreview);
            this.Controls.Add(this.pnlMacroCuttingImgI);
            this.Controls.Add(this.pnlMacroCuttingImgU_L);
            this.Controls.Add(this.pnlProfile);
            this.Controls.Add(this.rbpAileInf);
            this.Controls.Add(this.rbpAileSup);
            this.Controls.Add(this.rbpAme);
            this.Controls.Add(this.rbpAmeArriere);
            this.Controls.Add(this.revisionPreview);
            this.Controls.Add(this.sP_ProfileCatWatcher1);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.tbProfilDim);
            this.Controls.Add(this.tbRepereSecondaire);
            this.Controls.Add(this.tbRevisionSrc);
            this.Controls.Add(this.tbmCuttingA);
            this.Controls.Add(this.tbmCuttingAlpha);
            this.Controls.Add(this.tbmCuttingB);
            this.Controls.Add(this.tbmCuttingBeta);
            this.Controls.Add(this.tbmCuttingC);
            this.Controls.Add(this.tbmCuttingD);
            this.Controls.Add(this.tbmLargeur);
            this.Controls.Add(this.tbmLongueur);
            this.Controls.Add(this.tbmPoids);
            this.Controls.Add(this.uptUnitPicker);
            this.Controls.Add(this.tsGeneral);
            this.ResumeLayout(false);
        }
    }
}
