/*
 * Builds a dialog that shows a tree of nodes in a two-column view, with a top button bar over the
 * tree, a progress bar under it, and a bottom status bar holding a check box, a label and two
 * command buttons. All controls are created and laid out in one pass by InitializeComponent,
 * called from the constructor. A BackgroundWorker is set up for progress reporting and
 * cancellation, and the progress bar starts full. Once the form has been shown, the base class's
 * CloseEnabled flag is switched off. Dispose releases the status bar explicitly and then the
 * component container.
 */
using DevComponents.AdvTree;using DevComponents.DotNetBar;using DevComponents.DotNetBar.Controls;using ElnoRa;using System;using System.ComponentModel;using System.Drawing;using System.Windows.Forms;using ValvoNia.Base;using ValvoNia.UI;namespace Jalvavel.Forms.Plm.ProjectManager{public class FormTemplatedEntities:FormBase{
#region declarations

#region native

/// <summary>
/// Container passed to the ImageList and ErrorProvider constructors, so both are released when
/// Dispose disposes it with disposing true.
/// </summary>
private IContainer components;

/// <summary>
/// Bottom-docked status bar, 44 px high, holding chbQuantity, lblQty, btnOk and btnCancel in that
/// order; Dispose releases it even when disposing is false.
/// </summary>
private Bar bar1;

/// <summary>
/// Fills the 569x456 area left above bar1 and hosts the tree, the button bar and the progress bar.
/// </summary>
private PanelEx panelEx1;

/// <summary>
/// Configured with WorkerReportsProgress and WorkerSupportsCancellation both true; it has no DoWork
/// handler here.
/// </summary>
internal BackgroundWorker bgwProcess;

/// <summary>
/// Image-and-text button aligned to the far end of bar1.
/// </summary>
internal ButtonItem btnOk;

/// <summary>
/// Image-and-text button aligned to the far end of bar1, next to btnOk.
/// </summary>
internal ButtonItem btnCancel;

/// <summary>
/// Error provider whose ContainerControl is this form; protected internal so derived forms and the
/// assembly can set errors on its controls.
/// </summary>
protected internal ElnoRa.ErrorProvider errorProviderForm;

/// <summary>
/// Fill-docked tree with hidden column headers, node images from ilNodes, expand on double click,
/// and drag and drop turned off.
/// </summary>
internal SpTreeView tvTemplatedEntities;

/// <summary>
/// First tree column, fixed at 450 px with sorting disabled.
/// </summary>
private DevComponents.AdvTree.ColumnHeader columnHeader1;

/// <summary>
/// Draws the lines between tree nodes in the system ControlText color.
/// </summary>
private NodeConnector nodeConnector1;

/// <summary>
/// Square-cornered node style, set as the tree's NodeStyle and also added to its Styles collection.
/// </summary>
private ElementStyle elementStyle1;

/// <summary>
/// Images come from a resource stream; key names are assigned to indices 0 through 6, so the stream
/// must hold at least seven images.
/// </summary>
internal ImageList ilNodes;

/// <summary>
/// Second tree column, 50 px wide; together with the first it spans 500 of the 569 px width.
/// </summary>
private DevComponents.AdvTree.ColumnHeader columnHeader2;

/// <summary>
/// Bottom of the panel, 23 px high; it starts at value 100 with its text shown.
/// </summary>
internal ProgressBarX pbSaving;

/// <summary>
/// 27 px bar docked to the top of the panel that holds btnAll, btnNone and btnInvers.
/// </summary>
internal Bar barButtons;

/// <summary>
/// Far-aligned icon button whose tooltip uses the same resource text as its caption.
/// </summary>
internal ButtonItem btnAll;

/// <summary>
/// Far-aligned icon button whose tooltip uses the same resource text as its caption.
/// </summary>
internal ButtonItem btnNone;

/// <summary>
/// Far-aligned icon button whose tooltip uses the same resource text as its caption.
/// </summary>
internal ButtonItem btnInvers;

/// <summary>
/// Its own text is hidden, and lblQty is given the same text lookup to serve as the visible
/// caption.
/// </summary>
internal CheckBoxItem chbQuantity;

/// <summary>
/// Label placed right after chbQuantity in bar1.
/// </summary>
internal LabelItem lblQty;
#endregion 
#endregion 
#region public

/// <summary>
/// The constructor only builds the controls. OnShown calls the base first, so Shown subscribers run
/// before CloseEnabled is cleared; what that flag governs is decided by FormBase.
/// </summary>
public FormTemplatedEntities(){InitializeComponent();}protected override void OnShown(EventArgs e){base.OnShown(e);base.CloseEnabled=false;}
#endregion 
#region private

/// <summary>
/// Dispose nulls bar1 after releasing it so a second call skips it, and disposes the container only
/// on the disposing path before handing off to the base. InitializeComponent suspends layout and
/// begins init on each ISupportInitialize control, sets every property, then ends init and resumes
/// layout. Panel children are added with the fill-docked tree first because WinForms docks the
/// lowest-index control last, so it gets only the space left over. Heights add up as 27 (buttons) +
/// 406 (tree) + 23 (progress) = 456 for the panel, and 456 + 44 (status bar) = 500, the client
/// height.
/// </summary>
protected override void Dispose(bool disposing){if(bar1!=null){bar1.Dispose();bar1=null;}if(disposing){if(components!=null){components.Dispose();}}base.Dispose(disposing);}private void InitializeComponent(){ComponentResourceManager resources=default(ComponentResourceManager);components=new System.ComponentModel.Container();resources=new ComponentResourceManager(typeof(FormTemplatedEntities));bar1=new Bar();chbQuantity=new CheckBoxItem();lblQty=new LabelItem();btnOk=new ButtonItem();btnCancel=new ButtonItem();panelEx1=new DevComponents.DotNetBar.PanelEx();tvTemplatedEntities=new SpTreeView();columnHeader1=new DevComponents.AdvTree.ColumnHeader();columnHeader2=new DevComponents.AdvTree.ColumnHeader();ilNodes=new ImageList(components);nodeConnector1=new NodeConnector();elementStyle1=new ElementStyle();barButtons=new Bar();btnAll=new ButtonItem();btnNone=new ButtonItem();btnInvers=new ButtonItem();pbSaving=new ProgressBarX();bgwProcess=new System.ComponentModel.BackgroundWorker();errorProviderForm=new ElnoRa.ErrorProvider(components);((System.ComponentModel.ISupportInitialize)(bar1)).BeginInit();panelEx1.SuspendLayout();((System.ComponentModel.ISupportInitialize)(tvTemplatedEntities)).BeginInit();((System.ComponentModel.ISupportInitialize)(barButtons)).BeginInit();((System.ComponentModel.ISupportInitialize)(errorProviderForm)).BeginInit();SuspendLayout();bar1.AccessibleDescription=(aps.aicm(312206));bar1.AccessibleName=(aps.aicm(312291));bar1.AccessibleRole=(System.Windows.Forms.AccessibleRole.ToolBar);bar1.AntiAlias=(true);bar1.BarType =(eBarType.StatusBar);bar1.Dock=(System.Windows.Forms.DockStyle.Bottom);bar1.Font=(new System.Drawing.Font(aps.aicm(312261),9.0f));bar1.IsMaximized=(false);bar1.Items.AddRange(new BaseItem[]{chbQuantity,lblQty,btnOk,btnCancel});bar1.RoundCorners=(false);bar1.Name=(aps.aicm(312291));bar1.Size=(new System.Drawing.Size(569,44));bar1.Stretch=(true);bar1.Location=(new System.Drawing.Point(0,456));bar1.Style=(eDotNetBarStyle.StyleManagerControlled);bar1.TabIndex=(0);bar1.TabStop=(false);bar1.Text=(aps.aicm(312291));chbQuantity.Name=(aps.aicm(315316));chbQuantity.Text=(aps.aicm(311913));chbQuantity.TextVisible=(false);lblQty.Name=(aps.aicm(315264));lblQty.Text=aps.aicm(311913);btnOk.ButtonStyle=(eButtonStyle.ImageAndText);btnOk.Icon=((System.Drawing.Icon)(resources.GetObject(aps.aicm(311922))));btnOk.ItemAlignment=(eItemAlignment.Far);btnOk.Name=aps.aicm(311933);btnOk.Text=aps.aicm(311875);btnCancel.ButtonStyle=(eButtonStyle.ImageAndText);btnCancel.Icon=((System.Drawing.Icon)(resources.GetObject(aps.aicm(311878))));btnCancel.ItemAlignment=(eItemAlignment.Far);btnCancel.Name=aps.aicm(311831);btnCancel.Text=aps.aicm(311905);panelEx1.CanvasColor=System.Drawing.SystemColors.Control;panelEx1.ColorSchemeStyle=eDotNetBarStyle.StyleManagerControlled;panelEx1.Controls.Add(tvTemplatedEntities);panelEx1.Controls.Add(barButtons);panelEx1.Controls.Add(pbSaving);panelEx1.DisabledBackColor=System.Drawing.Color.Empty;panelEx1.Dock=(System.Windows.Forms.DockStyle.Fill);panelEx1.Location=(new System.Drawing.Point(0,0));panelEx1.Name=(aps.aicm(311844));panelEx1.Size=(new System.Drawing.Size(569,456));panelEx1.Style.Alignment=(StringAlignment.Center);panelEx1.Style.BackColor1.ColorSchemePart=(eColorSchemePart.PanelBackground);panelEx1.Style.Border=(eBorderType.SingleLine);panelEx1.Style.BorderColor.ColorSchemePart=(eColorSchemePart.BarDockedBorder);panelEx1.Style.ForeColor.ColorSchemePart=(eColorSchemePart.ItemText);panelEx1.Style.GradientAngle=(90);panelEx1.TabIndex=(0);tvTemplatedEntities.BackgroundStyle.BackColor=System.Drawing.SystemColors.Window;tvTemplatedEntities.BackgroundStyle.BackColor2=System.Drawing.SystemColors.Window;tvTemplatedEntities.BackgroundStyle.Class=(aps.aicm(314932));tvTemplatedEntities.BackgroundStyle.CornerType=(eCornerType.Square);tvTemplatedEntities.Columns.Add(columnHeader1);tvTemplatedEntities.Columns.Add(columnHeader2);tvTemplatedEntities.ColumnsVisible=false;tvTemplatedEntities.DebugQuery=(null);tvTemplatedEntities.Dock=(System.Windows.Forms.DockStyle.Fill);tvTemplatedEntities.DragDropEnabled=false;tvTemplatedEntities.DragDropNodeCopyEnabled=false;tvTemplatedEntities.EnableMassageOverlay=false;tvTemplatedEntities.EnableWaitAnim=false;tvTemplatedEntities.ExpandLineColor=System.Drawing.Color.Black;tvTemplatedEntities.ExpandNodeOnDoubleClick=true;tvTemplatedEntities.ExpandWidth=15;tvTemplatedEntities.ImageList=ilNodes;tvTemplatedEntities.LicenseKey=(aps.aicm(315279));tvTemplatedEntities.Location=(new System.Drawing.Point(0,27));tvTemplatedEntities.Menu=(null);tvTemplatedEntities.MessageOverlay=(aps.aicm(311840));tvTemplatedEntities.Name=(aps.aicm(312270));tvTemplatedEntities.NodesConnector=nodeConnector1;tvTemplatedEntities.NodeStyle=elementStyle1;tvTemplatedEntities.PathSeparator=aps.aicm(311842);tvTemplatedEntities.Size=(new System.Drawing.Size(569,406));tvTemplatedEntities.Styles.Add(elementStyle1);tvTemplatedEntities.SuspendExpandChanging=false;tvTemplatedEntities.TabIndex=(0);tvTemplatedEntities.UnfocusedSelectedNodeTextcolor=(null);columnHeader1.Name=(aps.aicm(311815));columnHeader1.SortingEnabled=false;columnHeader1.Width.Absolute=450;columnHeader2.Name=(aps.aicm(311822));columnHeader2.SortingEnabled=false;columnHeader2.Width.Absolute=50;ilNodes.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject(aps.aicm(314890))));ilNodes.TransparentColor=System.Drawing.Color.Transparent;ilNodes.Images.SetKeyName(0,aps.aicm(314980));ilNodes.Images.SetKeyName(1,aps.aicm(315003));ilNodes.Images.SetKeyName(2,aps.aicm(314776));ilNodes.Images.SetKeyName(3,aps.aicm(314381));ilNodes.Images.SetKeyName(4,aps.aicm(314472));ilNodes.Images.SetKeyName(5,aps.aicm(314439));ilNodes.Images.SetKeyName(6,aps.aicm(311857));nodeConnector1.LineColor=System.Drawing.SystemColors.ControlText;elementStyle1.CornerType=(eCornerType.Square);elementStyle1.Name=(aps.aicm(311865));elementStyle1.TextColor=System.Drawing.SystemColors.ControlText;barButtons.CanAutoHide=(false);barButtons.CanReorderTabs=(false);barButtons.DockSide =(eDockSide.Document);barButtons.Stretch=(true);((System.Windows.Forms.Control)barButtons).Dock=(System.Windows.Forms.DockStyle.Top);((System.Windows.Forms.Control)barButtons).Font=(new System.Drawing.Font(aps.aicm(312261),9.0f));((System.Windows.Forms.Control)barButtons).Margin=(new System.Windows.Forms.Padding(10));((System.Windows.Forms.Control)barButtons).Location=(new System.Drawing.Point(0,0));barButtons.IsMaximized=(false);barButtons.Items.AddRange(new BaseItem[]{btnAll,btnNone,btnInvers});barButtons.Name=(aps.aicm(315250));barButtons.RoundCorners=(false);barButtons.Size=(new System.Drawing.Size(569,27));barButtons.Style=(eDotNetBarStyle.StyleManagerControlled);barButtons.TabIndex=(17);barButtons.TabStop=(false);btnAll.Icon=((System.Drawing.Icon)(resources.GetObject(aps.aicm(315338))));btnAll.ItemAlignment=(eItemAlignment.Far);btnAll.Name=aps.aicm(314925);btnAll.Text=aps.aicm(311900);btnAll.Tooltip=(aps.aicm(311900));btnNone.Icon=((System.Drawing.Icon)(resources.GetObject(aps.aicm(311510))));btnNone.ItemAlignment=(eItemAlignment.Far);btnNone.Name=aps.aicm(315171);btnNone.Text=aps.aicm(315179);btnNone.Tooltip=(aps.aicm(315179));btnInvers.Icon=((System.Drawing.Icon)(resources.GetObject(aps.aicm(315143))));btnInvers.ItemAlignment=(eItemAlignment.Far);btnInvers.Name=(aps.aicm(312296));btnInvers.Text=(aps.aicm(312306));btnInvers.Tooltip=(aps.aicm(312306));pbSaving.BackgroundStyle.CornerType =(eCornerType.Square);((System.Windows.Forms.Control)pbSaving).Dock=(System.Windows.Forms.DockStyle.Bottom);((System.Windows.Forms.Control)pbSaving).Location=(new System.Drawing.Point(0,433));((System.Windows.Forms.Control)pbSaving).Name=(aps.aicm(312316));((System.Windows.Forms.Control)pbSaving).Size=(new System.Drawing.Size(569,23));((System.Windows.Forms.Control)pbSaving).TabIndex=(0);pbSaving.TextVisible=true;pbSaving.Value=100;bgwProcess.WorkerReportsProgress=true;bgwProcess.WorkerSupportsCancellation=true;errorProviderForm.ContainerControl=(System.Windows.Forms.ContainerControl)(this);((System.Windows.Forms.Form)(this)).ClientSize=(new System.Drawing.Size(569,500));Controls.Add(panelEx1);Controls.Add(bar1);DoubleBuffered=(true);HelpId=(299);Icon=((System.Drawing.Icon)(resources.GetObject(aps.aicm(315212))));MinimumSize=(new System.Drawing.Size(310,320));Name=(aps.aicm(315223));ShowInTaskbar=(false);StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;Text=(aps.aicm(314447));((System.ComponentModel.ISupportInitialize)(bar1)).EndInit();panelEx1.ResumeLayout(false);((System.ComponentModel.ISupportInitialize)(tvTemplatedEntities)).EndInit();((System.ComponentModel.ISupportInitialize)(barButtons)).EndInit();((System.ComponentModel.ISupportInitialize)(errorProviderForm)).EndInit();ResumeLayout(false);}
#endregion 
}}
