/*
 * Hosts two trees of editors that are bound through BindingSource objects to parts of a working
 * copy of an Options object, and writes every edit back to the object the caller assigned.
 * Assigning Options copies the object, hooks the copy's PropertyChanged, validates it, and binds
 * its Toolings, Text and Location parts. Location is split further into its Face and Find parts.
 * The constructor pairs each ProfileType with a face combobox and a binding source; BindFace then
 * points each pair at the matching ProfileTypes entry or disables it. Tree node texts are
 * translated only when ICustomTradItem.DoTrad is invoked.
 */
using ElnoRa;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.AutoMark.Extensions;
using ValvoNia.UI.Cad.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Controls
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this screen calls.
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Settings panel that edits a working copy of Options and copies each change back into the
    /// assigned Options object.
    /// </summary>
    public class AutoMarkProfileOptions : SpUserControl, ICustomTradItem, INotifyPropertyChanged
    {
        /// <summary>
        /// The copy that the bindings edit and that carries this control's change handler; it is
        /// replaced only through AttachWorkingOptions, which moves the handler with it.
        /// </summary>
        private Options workingOptions = null;
        /// <summary>
        /// The caller's object. The setter assigns it before the handler is attached to any copy,
        /// so WorkingOptions_PropertyChanged can call Inject on it without a null check.
        /// </summary>
        private Options sourceOptions = null;

        /// <summary>
        /// These attributes keep the property out of the designer's property grid and out of
        /// designer serialization, so it is assigned from code at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Options Options
        {
            // Returns the caller's instance rather than the working copy; because each edit is
            // injected, reading it back reflects the panel's current values.
            get
            {
                return sourceOptions;
            }
            set
            {
                // Assigning the same instance again is a no-op; the working copy is not rebuilt
                // and no change is raised.
                if (sourceOptions != value)
                {
                    if (value != null)
                    {
                        sourceOptions = value;
                    }
                    else
                    {
                        // Null is replaced by a fresh Options, so the getter returns null only
                        // before the first assignment.
                        sourceOptions = new Options();
                    }
                    // Edits go to this copy; the source is only updated through Inject in the
                    // change handler.
                    var copy = sourceOptions.Copy();
                    // Attaching after the copy means bindings and the change handler point at the
                    // working copy, never at the caller's object, which is only written through
                    // Inject.
                    AttachWorkingOptions(copy);
                    // Raised only when a different Options object is assigned, not when its
                    // contents are edited.
                    OnPropertyChanged(ak.abr(11540));
                }
            }
        }

        /// <summary>
        /// Null while no listener is attached; OnPropertyChanged checks for that before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Keyed by ProfileType and filled once in the constructor, then only read by BindFace,
        /// which uses it to reach each profile's combobox and source without naming the fields.
        /// </summary>
        private Dictionary<ProfileType, Tuple<SpComboboxEnumBinded, BindingSource>> faceBindings = new Dictionary<ProfileType, Tuple<SpComboboxEnumBinded, BindingSource>>();

        /// <summary>
        /// InitializeComponent must run first, since GetFaceBinding returns the designer-created
        /// comboboxes and binding sources.
        /// </summary>
        public AutoMarkProfileOptions()
        {
            InitializeComponent();
            // The map is built once from every ProfileType value, and each combobox is limited to
            // the faces allowed for its profile shape.
            foreach (var type in Enum.GetValues(typeof(ProfileType)))
            {
                // Enum.GetValues yields boxed values, so each one is cast back before it is used
                // as a dictionary key.
                var profileType = (ProfileType)type;
                var tuple = GetFaceBinding(profileType);
                if (tuple != null)
                {
                    faceBindings.Add(profileType, tuple);
                    // The allowed face list is set once here; later rebinding in BindFace changes
                    // only the data source and the Enabled state, not the choices offered.
                    tuple.Item1.SetType<Face>(profileType.GetExcludedFaces());
                }
            }
        }

        /// <summary>
        /// Called only from the Options setter, which always passes a fresh copy; the order is
        /// unhook old, hook new, validate, then bind.
        /// </summary>
        private void AttachWorkingOptions(Options options)
        {
            // The handler is removed from the previous working copy first; otherwise edits to a
            // replaced copy would still be injected into the source.
            if (workingOptions != null)
            {
                workingOptions.PropertyChanged -= WorkingOptions_PropertyChanged;
            }
            workingOptions = options;
            if (workingOptions != null)
            {
                workingOptions.PropertyChanged += WorkingOptions_PropertyChanged;
            }
            // Validate runs before binding, so the controls show the validated values rather than
            // the raw ones.
            options.Validate();
            BindOptions(workingOptions);
        }

        /// <summary>
        /// Neither sender nor e is read, so every notification, whatever property it names, leads
        /// to the same full Inject and the same outgoing event.
        /// </summary>
        private void WorkingOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every edit to the working copy is injected whole into the source object straight
            // away, so the source always mirrors the panel and no separate apply step exists.
            sourceOptions.Inject(workingOptions);
            // Raised on every edit so listeners can react to content changes as well as to a new
            // Options object.
            OnPropertyChanged(ak.abr(11525));
        }

        /// <summary>
        /// A null argument resets every binding source to its type, leaving the controls bound but
        /// without data.
        /// </summary>
        private void BindOptions(Options options)
        {
            // Each section has its own binding source, so the order in which Toolings, Text and
            // Location are bound, which differs between the two branches, has no effect.
            if (options != null)
            {
                BindToolings(options.Toolings);
                BindText(options.Text);
                BindLocation(options.Location);
            }
            else
            {
                BindToolings(null);
                BindLocation(null);
                BindText(null);
            }
        }

        /// <summary>
        /// All toolings checkboxes bind through bsToolings, so this one assignment refreshes them
        /// together.
        /// </summary>
        private void BindToolings(ToolingsOptions options)
        {
            if (options != null)
            {
                bsToolings.DataSource = options;
            }
            else
            {
                // Binding to the type keeps the property list for the bindings while no instance
                // is shown.
                bsToolings.DataSource = typeof(ToolingsOptions);
            }
        }
        /// <summary>
        /// Same null handling as BindToolings; the text height and width editors read from bsText.
        /// </summary>
        private void BindText(TextOptions options)
        {
            if (options != null)
            {
                bsText.DataSource = options;
            }
            else
            {
                bsText.DataSource = typeof(TextOptions);
            }
        }
        /// <summary>
        /// Face and Find are sub-objects of Location and are rebound from it here. A null Location
        /// resets all three sources, so Face and Find never keep showing data from a previous copy.
        /// </summary>
        private void BindLocation(LocationOptions options)
        {
            if (options != null)
            {
                bsLocation.DataSource = options;
                BindFace(options.Face);
                BindFind(options.Find);
            }
            else
            {
                bsLocation.DataSource = typeof(LocationOptions);
                BindFace(null);
                BindFind(null);
            }
        }
        /// <summary>
        /// Binds the default face and then each per-profile face combobox to its entry in
        /// ProfileTypes.
        /// </summary>
        private void BindFace(FaceOptions options)
        {
            if (options != null)
            {
                bsFace.DataSource = options;
            }
            else
            {
                bsFace.DataSource = typeof(FaceOptions);
            }
            // GetFaceBinding maps seven values, so after skipping Null the loop handles six pairs:
            // U, I, L, T, M and StdFlats.
            foreach (var kv in faceBindings)
            {
                // Default is skipped because its combobox shares bsFace with the FaceOptions
                // object itself, which was bound just above.
                if (kv.Key != ProfileType.Null)
                {
                    var combobox = kv.Value.Item1;
                    var source = kv.Value.Item2;
                    ProfileFaceOptions item = null;
                    // When options is null, item stays null and every per-profile combobox ends up
                    // disabled through the fallback branch below.
                    if (options != null)
                    {
                        // The first ProfileTypes entry whose ProfileType matches is used; later
                        // duplicates are ignored.
                        var array = options.ProfileTypes;
                        for (int i = 0; i < array.Length; i++)
                        {
                            var face = array[i];
                            if (kv.Key == face.ProfileType)
                            {
                                item = face;
                                break;
                            }
                        }
                    }
                    // A found entry becomes the data source and its combobox is enabled for
                    // editing.
                    if (item != null)
                    {
                        source.DataSource = item;
                        combobox.Enabled = true;
                    }
                    else
                    {
                        // With no matching entry, the source falls back to the bare type so the
                        // binding keeps its schema, and the combobox is disabled because there is
                        // nothing to write into.
                        source.DataSource = typeof(ProfileFaceOptions);
                        combobox.Enabled = false;
                    }
                }
            }
        }
        private void BindFind(FindLocationOptions options)
        {
            if (options != null)
            {
                bsFind.DataSource = options;
            }
            else
            {
                bsFind.DataSource = typeof(FindLocationOptions);
            }
        }
        /// <summary>
        /// Pairs a profile type with the designer controls for it: the combobox hosted in that
        /// type's tree cell and the BindingSource that combobox is bound to. Null maps to
        /// cbFaceDefault and bsFace, the pair BindFace sets from FaceOptions itself.
        /// </summary>
        private Tuple<SpComboboxEnumBinded, BindingSource> GetFaceBinding(ProfileType type)
        {
            switch (type)
            {
                case ProfileType.Null:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceDefault, bsFace);
                case ProfileType.U:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceU, bsFaceU);
                case ProfileType.I:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceI, bsFaceI);
                case ProfileType.L:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceL, bsFaceL);
                case ProfileType.T:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceT, bsFaceT);
                case ProfileType.M:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceM, bsFaceM);
                case ProfileType.StdFlats:
                    return new Tuple<SpComboboxEnumBinded, BindingSource>(cbFaceStdFlats, bsFaceStdFlats);
            }
            // Any ProfileType value without a case here makes the constructor throw, so each new
            // enum member needs its combobox and binding source added.
            throw new ArgumentOutOfRangeException(ak.abr(11533));
        }
        /// <summary>
        /// Translates every node's text depth-first, including nested child nodes.
        /// </summary>
        private void TranslateNodes(NodeCollection nodes)
        {
            var enumerator = nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var node = (Node)enumerator.Current;
                    // Text is overwritten in place, so a second pass would hand already translated
                    // text to TradWord.
                    node.Text = Traduction.TradWord(node.Text);
                    // Recursion covers all levels; a node with no children gives an empty
                    // collection and ends the branch.
                    TranslateNodes(node.Nodes);
                }
            }
            finally
            {
                // The enumerator is disposed only when it implements IDisposable, matching what
                // foreach would do.
                var disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// The caller member name is used when no name is passed, so calls from a property report
        /// that property.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no listener, nothing is raised and no event arguments are allocated.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region ICustomTradItem
        /// <summary>
        /// Sub-items are not translated by the caller; DoTrad translates both trees itself.
        /// </summary>
        bool ICustomTradItem.TradSubItems => false;
        /// <summary>
        /// Each tree is walked from its top-level collection, so TranslateNodes reaches every
        /// nested node down to the leaves.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {
            // Both trees are translated, the profile tree and the toolings and text tree.
            TranslateNodes(tvProfile.Nodes);
            TranslateNodes(spTreeView1.Nodes);
        }
        #endregion

        /// <summary>
        /// Disposing the container also disposes the binding sources and image list created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose; a call from the finalizer
            // goes straight to the base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both cases so the base control can release its own resources.
            base.Dispose(disposing);
        }
        #region Designer
        /// <summary>
        /// Builds the controls, tree nodes and binding sources, binds each editor to a property of
        /// one binding source, and hosts the editors in tree cells. tvProfile fills the control and
        /// holds spTreeView1 docked at its right edge. BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout bracket the setup so that initialization and layout are
        /// applied once, at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(AutoMarkProfileOptions));
            this.tvProfile = new global::ElnoRa.SpTreeView();
            this.columnHeader1 = new global::DevComponents.AdvTree.ColumnHeader();
            this.elementStyle2 = new global::DevComponents.DotNetBar.ElementStyle();
            this.cbFaceU = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFaceU = new global::System.Windows.Forms.BindingSource(this.components);
            this.cbFaceI = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFaceI = new global::System.Windows.Forms.BindingSource(this.components);
            this.cbFaceL = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFaceL = new global::System.Windows.Forms.BindingSource(this.components);
            this.cbFaceT = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFaceT = new global::System.Windows.Forms.BindingSource(this.components);
            this.cbFaceM = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFaceM = new global::System.Windows.Forms.BindingSource(this.components);
            this.cbFaceStdFlats = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFaceStdFlats = new global::System.Windows.Forms.BindingSource(this.components);
            this.tbmX = new global::ElnoRa.TexteBoxMesure();
            this.bsLocation = new global::System.Windows.Forms.BindingSource(this.components);
            this.tbmY = new global::ElnoRa.TexteBoxMesure();
            this.bsFind = new global::System.Windows.Forms.BindingSource(this.components);
            this.tbmFindDistance = new global::ElnoRa.TexteBoxMesure();
            this.imageList = new global::System.Windows.Forms.ImageList(this.components);
            this.chbDrilling = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbInline = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbScribing = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.spTreeView1 = new global::ElnoRa.SpTreeView();
            this.tbmTextHeight = new global::ElnoRa.TexteBoxMesure();
            this.bsText = new global::System.Windows.Forms.BindingSource(this.components);
            this.tbmTextWidth = new global::ElnoRa.TexteBoxMesure();
            this.columnHeader2 = new global::DevComponents.AdvTree.ColumnHeader();
            this.checkBoxX1 = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsToolings = new global::System.Windows.Forms.BindingSource(this.components);
            this.checkBoxX2 = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX3 = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.texteBoxMesure4 = new global::ElnoRa.TexteBoxMesure();
            this.texteBoxMesure5 = new global::ElnoRa.TexteBoxMesure();
            this.spComboboxEnumBinded1 = new global::ElnoRa.SpComboboxEnumBinded();
            this.bsFace = new global::System.Windows.Forms.BindingSource(this.components);
            this.spComboboxEnumBinded2 = new global::ElnoRa.SpComboboxEnumBinded();
            this.spComboboxEnumBinded3 = new global::ElnoRa.SpComboboxEnumBinded();
            this.spComboboxEnumBinded4 = new global::ElnoRa.SpComboboxEnumBinded();
            this.spComboboxEnumBinded5 = new global::ElnoRa.SpComboboxEnumBinded();
            this.spComboboxEnumBinded6 = new global::ElnoRa.SpComboboxEnumBinded();
            this.spComboboxEnumBinded7 = new global::ElnoRa.SpComboboxEnumBinded();
            this.texteBoxMesure1 = new global::ElnoRa.TexteBoxMesure();
            this.texteBoxMesure2 = new global::ElnoRa.TexteBoxMesure();
            this.texteBoxMesure3 = new global::ElnoRa.TexteBoxMesure();
            this.positionSelector = new global::ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl();
            this.positionSelector2 = new global::ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl();
            this.nodeRoot = new global::DevComponents.AdvTree.Node();
            this.nodeFace = new global::DevComponents.AdvTree.Node();
            this.cellFaceDefault = new global::DevComponents.AdvTree.Cell();
            this.nodeFaceU = new global::DevComponents.AdvTree.Node();
            this.cellFaceU = new global::DevComponents.AdvTree.Cell();
            this.nodeFaceI = new global::DevComponents.AdvTree.Node();
            this.cellFaceI = new global::DevComponents.AdvTree.Cell();
            this.nodeFaceL = new global::DevComponents.AdvTree.Node();
            this.cellFaceL = new global::DevComponents.AdvTree.Cell();
            this.nodeFaceT = new global::DevComponents.AdvTree.Node();
            this.cellFaceT = new global::DevComponents.AdvTree.Cell();
            this.nodeFaceM = new global::DevComponents.AdvTree.Node();
            this.cellFaceM = new global::DevComponents.AdvTree.Cell();
            this.nodeFaceStdFlats = new global::DevComponents.AdvTree.Node();
            this.cellFaceStdFlats = new global::DevComponents.AdvTree.Cell();
            this.nodeX = new global::DevComponents.AdvTree.Node();
            this.cellX = new global::DevComponents.AdvTree.Cell();
            this.nodeY = new global::DevComponents.AdvTree.Node();
            this.cellY = new global::DevComponents.AdvTree.Cell();
            this.nodeFind = new global::DevComponents.AdvTree.Node();
            this.cell1 = new global::DevComponents.AdvTree.Cell();
            this.node1 = new global::DevComponents.AdvTree.Node();
            this.cell2 = new global::DevComponents.AdvTree.Cell();
            this.nodeConnectorProfile = new global::DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new global::DevComponents.DotNetBar.ElementStyle();
            this.nodeToolings = new global::DevComponents.AdvTree.Node();
            this.nodeDrilling = new global::DevComponents.AdvTree.Node();
            this.cellDrilling = new global::DevComponents.AdvTree.Cell();
            this.nodeInline = new global::DevComponents.AdvTree.Node();
            this.cellInline = new global::DevComponents.AdvTree.Cell();
            this.nodeScribing = new global::DevComponents.AdvTree.Node();
            this.cellScribing = new global::DevComponents.AdvTree.Cell();
            this.nodeText = new global::DevComponents.AdvTree.Node();
            this.nodeTextHeight = new global::DevComponents.AdvTree.Node();
            this.cellTextHeight = new global::DevComponents.AdvTree.Cell();
            this.node30 = new global::DevComponents.AdvTree.Node();
            this.cell32 = new global::DevComponents.AdvTree.Cell();
            this.nodeConnectorToolings = new global::DevComponents.AdvTree.NodeConnector();
            this.cbFaceDefault = new global::ElnoRa.SpComboboxEnumBinded();
            ((global::System.ComponentModel.ISupportInitialize)(this.tvProfile)).BeginInit();
            this.tvProfile.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsToolings)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsText)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFace)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceU)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceI)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceL)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceT)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceM)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceStdFlats)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsLocation)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFind)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spTreeView1)).BeginInit();
            this.spTreeView1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvProfile
            // 
            this.tvProfile.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Outline;
            this.tvProfile.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.tvProfile.BackgroundStyle.BackColor2 = System.Drawing.Color.White;
            this.tvProfile.BackgroundStyle.Class = ak.abr(11645);
            this.tvProfile.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tvProfile.Columns.Add(this.columnHeader1);
            this.tvProfile.ColumnsVisible = false;
            this.tvProfile.Controls.Add(this.spTreeView1);
            this.tvProfile.Controls.Add(this.cbFaceDefault);
            this.tvProfile.Controls.Add(this.cbFaceU);
            this.tvProfile.Controls.Add(this.cbFaceI);
            this.tvProfile.Controls.Add(this.cbFaceL);
            this.tvProfile.Controls.Add(this.cbFaceT);
            this.tvProfile.Controls.Add(this.cbFaceM);
            this.tvProfile.Controls.Add(this.cbFaceStdFlats);
            this.tvProfile.Controls.Add(this.tbmX);
            this.tvProfile.Controls.Add(this.tbmY);
            this.tvProfile.Controls.Add(this.positionSelector);
            this.tvProfile.Controls.Add(this.tbmFindDistance);
            this.tvProfile.DebugQuery = null;
            this.tvProfile.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tvProfile.DragDropEnabled = false;
            this.tvProfile.DragDropNodeCopyEnabled = false;
            this.tvProfile.EnableMassageOverlay = false;
            this.tvProfile.EnableWaitAnim = false;
            this.tvProfile.ExpandLineColor = System.Drawing.Color.Black;
            this.tvProfile.ExpandNodeOnDoubleClick = true;
            this.tvProfile.GridColumnLines = false;
            this.tvProfile.ImageList = this.imageList;
            this.tvProfile.LicenseKey = ak.abr(637);
            this.tvProfile.Location = new System.Drawing.Point(0, 0);
            this.tvProfile.Menu = null;
            this.tvProfile.MessageOverlay = "";
            this.tvProfile.Name = ak.abr(13582);
            this.tvProfile.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeRoot});
            this.tvProfile.NodesConnector = this.nodeConnectorProfile;
            this.tvProfile.NodeStyle = this.elementStyle2;
            this.tvProfile.NodeStyleSelected = this.elementStyle2;
            this.tvProfile.PathSeparator = ak.abr(908);
            this.tvProfile.SelectionBox = false;
            this.tvProfile.Size = new System.Drawing.Size(589, 323);
            this.tvProfile.Styles.Add(this.elementStyle2);
            this.tvProfile.SuspendExpandChanging = false;
            this.tvProfile.TabIndex = 1;
            this.tvProfile.Text = ak.abr(13582);
            this.tvProfile.UnfocusedSelectedNodeTextcolor = null;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = ak.abr(13626);
            this.columnHeader1.Text = ak.abr(13608);
            this.columnHeader1.Width.Absolute = 150;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = ak.abr(1294);
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // cbFaceU
            // 
            this.cbFaceU.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceU, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFaceU.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceU.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceU.ForeColor = System.Drawing.Color.Black;
            this.cbFaceU.FormattingEnabled = true;
            this.cbFaceU.ItemHeight = 15;
            this.cbFaceU.Location = new System.Drawing.Point(155, 43);
            this.cbFaceU.Name = ak.abr(983);
            this.cbFaceU.Size = new System.Drawing.Size(121, 21);
            this.cbFaceU.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceU.TabIndex = 1;
            // 
            // bsFaceU
            // 
            this.bsFaceU.DataSource = typeof(ValvoNia.Cad.AutoMark.ProfileFaceOptions);
            // 
            // cbFaceI
            // 
            this.cbFaceI.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceI, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFaceI.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceI.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceI.ForeColor = System.Drawing.Color.Black;
            this.cbFaceI.FormattingEnabled = true;
            this.cbFaceI.ItemHeight = 15;
            this.cbFaceI.Location = new System.Drawing.Point(155, 67);
            this.cbFaceI.Name = ak.abr(991);
            this.cbFaceI.Size = new System.Drawing.Size(121, 21);
            this.cbFaceI.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceI.TabIndex = 2;
            // 
            // bsFaceI
            // 
            this.bsFaceI.DataSource = typeof(ValvoNia.Cad.AutoMark.ProfileFaceOptions);
            // 
            // cbFaceL
            // 
            this.cbFaceL.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceL, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFaceL.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceL.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceL.ForeColor = System.Drawing.Color.Black;
            this.cbFaceL.FormattingEnabled = true;
            this.cbFaceL.ItemHeight = 15;
            this.cbFaceL.Location = new System.Drawing.Point(155, 91);
            this.cbFaceL.Name = ak.abr(967);
            this.cbFaceL.Size = new System.Drawing.Size(121, 21);
            this.cbFaceL.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceL.TabIndex = 4;
            // 
            // bsFaceL
            // 
            this.bsFaceL.DataSource = typeof(ValvoNia.Cad.AutoMark.ProfileFaceOptions);
            // 
            // cbFaceT
            // 
            this.cbFaceT.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceT, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFaceT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceT.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceT.ForeColor = System.Drawing.Color.Black;
            this.cbFaceT.FormattingEnabled = true;
            this.cbFaceT.ItemHeight = 15;
            this.cbFaceT.Location = new System.Drawing.Point(155, 115);
            this.cbFaceT.Name = ak.abr(1362);
            this.cbFaceT.Size = new System.Drawing.Size(121, 21);
            this.cbFaceT.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceT.TabIndex = 5;
            // 
            // bsFaceT
            // 
            this.bsFaceT.DataSource = typeof(ValvoNia.Cad.AutoMark.ProfileFaceOptions);
            // 
            // cbFaceM
            // 
            this.cbFaceM.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceM, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFaceM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceM.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceM.ForeColor = System.Drawing.Color.Black;
            this.cbFaceM.FormattingEnabled = true;
            this.cbFaceM.ItemHeight = 15;
            this.cbFaceM.Location = new System.Drawing.Point(155, 139);
            this.cbFaceM.Name = ak.abr(1370);
            this.cbFaceM.Size = new System.Drawing.Size(121, 21);
            this.cbFaceM.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceM.TabIndex = 5;
            // 
            // bsFaceM
            // 
            this.bsFaceM.DataSource = typeof(ValvoNia.Cad.AutoMark.ProfileFaceOptions);
            // 
            // cbFaceStdFlats
            // 
            this.cbFaceStdFlats.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceStdFlats, ak.abr(13577), true));
            this.cbFaceStdFlats.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceStdFlats.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceStdFlats.ForeColor = System.Drawing.Color.Black;
            this.cbFaceStdFlats.FormattingEnabled = true;
            this.cbFaceStdFlats.ItemHeight = 15;
            this.cbFaceStdFlats.Location = new System.Drawing.Point(155, 163);
            this.cbFaceStdFlats.Name = ak.abr(931);
            this.cbFaceStdFlats.Size = new System.Drawing.Size(121, 21);
            this.cbFaceStdFlats.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceStdFlats.TabIndex = 15;
            // 
            // bsFaceStdFlats
            // 
            this.bsFaceStdFlats.DataSource = typeof(ValvoNia.Cad.AutoMark.ProfileFaceOptions);
            // 
            // tbmX
            // 
            this.tbmX.BackColor = System.Drawing.Color.Transparent;
            this.tbmX.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsLocation, ak.abr(15726), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmX.Location = new System.Drawing.Point(155, 187);
            this.tbmX.Margin = new System.Windows.Forms.Padding(0);
            this.tbmX.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmX.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmX.MinimumValue = 0D;
            this.tbmX.Name = ak.abr(978);
            this.tbmX.Size = new System.Drawing.Size(142, 20);
            this.tbmX.TabIndex = 6;
            this.tbmX.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmX.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsLocation
            // 
            this.bsLocation.DataSource = typeof(ValvoNia.Cad.AutoMark.LocationOptions);
            // 
            // tbmY
            // 
            this.tbmY.BackColor = System.Drawing.Color.Transparent;
            this.tbmY.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsLocation, ak.abr(16063), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmY.Location = new System.Drawing.Point(155, 210);
            this.tbmY.Margin = new System.Windows.Forms.Padding(0);
            this.tbmY.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmY.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmY.Name = ak.abr(1071);
            this.tbmY.Size = new System.Drawing.Size(142, 20);
            this.tbmY.SP_Allow_Negatif = true;
            this.tbmY.TabIndex = 22;
            this.tbmY.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmY.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsFind
            // 
            this.bsFind.DataSource = typeof(ValvoNia.Cad.AutoMark.FindLocationOptions);
            // 
            // tbmFindDistance
            // 
            this.tbmFindDistance.BackColor = System.Drawing.Color.Transparent;
            this.tbmFindDistance.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsFind, ak.abr(15874), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmFindDistance.Location = new System.Drawing.Point(155, 271);
            this.tbmFindDistance.Margin = new System.Windows.Forms.Padding(0);
            this.tbmFindDistance.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmFindDistance.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmFindDistance.Name = ak.abr(1038);
            this.tbmFindDistance.Size = new System.Drawing.Size(142, 20);
            this.tbmFindDistance.TabIndex = 8;
            this.tbmFindDistance.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmFindDistance.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject(ak.abr(346))));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, ak.abr(44));
            this.imageList.Images.SetKeyName(1, ak.abr(74));
            this.imageList.Images.SetKeyName(2, ak.abr(400));
            this.imageList.Images.SetKeyName(3, ak.abr(467));
            this.imageList.Images.SetKeyName(4, ak.abr(16202));
            this.imageList.Images.SetKeyName(5, ak.abr(202));
            this.imageList.Images.SetKeyName(6, ak.abr(232));
            this.imageList.Images.SetKeyName(7, ak.abr(6));
            this.imageList.Images.SetKeyName(8, ak.abr(355));
            this.imageList.Images.SetKeyName(9, ak.abr(648));
            this.imageList.Images.SetKeyName(10, ak.abr(557));
            this.imageList.Images.SetKeyName(11, ak.abr(557));
            // 
            // chbDrilling
            // 
            this.chbDrilling.BackColor = System.Drawing.Color.Transparent;
            this.chbDrilling.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chbDrilling.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(11930), this.bsToolings, ak.abr(1257), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbDrilling.Location = new System.Drawing.Point(155, 210);
            this.chbDrilling.Name = ak.abr(1340);
            this.chbDrilling.Size = new System.Drawing.Size(13, 23);
            this.chbDrilling.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDrilling.TabIndex = 9;
            // 
            // chbInline
            // 
            this.chbInline.BackColor = System.Drawing.Color.Transparent;
            this.chbInline.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chbInline.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(11930), this.bsToolings, ak.abr(11906), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbInline.Location = new System.Drawing.Point(155, 236);
            this.chbInline.Name = ak.abr(1320);
            this.chbInline.Size = new System.Drawing.Size(13, 23);
            this.chbInline.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbInline.TabIndex = 10;
            // 
            // chbScribing
            // 
            this.chbScribing.BackColor = System.Drawing.Color.Transparent;
            this.chbScribing.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.chbScribing.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(11930), this.bsToolings, ak.abr(11937), true));
            this.chbScribing.Location = new System.Drawing.Point(155, 262);
            this.chbScribing.Name = ak.abr(14688);
            this.chbScribing.Size = new System.Drawing.Size(13, 23);
            this.chbScribing.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbScribing.TabIndex = 18;
            // 
            // spTreeView1
            // 
            this.spTreeView1.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Outline;
            this.spTreeView1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.spTreeView1.BackgroundStyle.BackColor2 = System.Drawing.Color.White;
            this.spTreeView1.BackgroundStyle.Class = ak.abr(11645);
            this.spTreeView1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.spTreeView1.Columns.Add(this.columnHeader2);
            this.spTreeView1.ColumnsVisible = false;
            this.spTreeView1.Controls.Add(this.checkBoxX1);
            this.spTreeView1.Controls.Add(this.checkBoxX2);
            this.spTreeView1.Controls.Add(this.checkBoxX3);
            this.spTreeView1.Controls.Add(this.texteBoxMesure4);
            this.spTreeView1.Controls.Add(this.texteBoxMesure5);
            this.spTreeView1.DebugQuery = null;
            this.spTreeView1.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.spTreeView1.DragDropEnabled = false;
            this.spTreeView1.DragDropNodeCopyEnabled = false;
            this.spTreeView1.EnableMassageOverlay = false;
            this.spTreeView1.EnableWaitAnim = false;
            this.spTreeView1.ExpandLineColor = System.Drawing.Color.Black;
            this.spTreeView1.ExpandNodeOnDoubleClick = true;
            this.spTreeView1.GridColumnLines = false;
            this.spTreeView1.ImageList = this.imageList;
            this.spTreeView1.LicenseKey = ak.abr(637);
            this.spTreeView1.Location = new System.Drawing.Point(289, 0);
            this.spTreeView1.Menu = null;
            this.spTreeView1.MessageOverlay = "";
            this.spTreeView1.Name = ak.abr(1231);
            this.spTreeView1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeToolings,
            this.nodeText});
            this.spTreeView1.NodesConnector = this.nodeConnectorToolings;
            this.spTreeView1.NodeStyle = this.elementStyle1;
            this.spTreeView1.NodeStyleSelected = this.elementStyle1;
            this.spTreeView1.PathSeparator = ak.abr(908);
            this.spTreeView1.SelectionBox = false;
            this.spTreeView1.Size = new System.Drawing.Size(300, 323);
            this.spTreeView1.Styles.Add(this.elementStyle1);
            this.spTreeView1.SuspendExpandChanging = false;
            this.spTreeView1.TabIndex = 24;
            this.spTreeView1.Text = ak.abr(1231);
            this.spTreeView1.UnfocusedSelectedNodeTextcolor = null;
            // 
            // tbmTextHeight
            // 
            this.tbmTextHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbmTextHeight.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsText, ak.abr(11781), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTextHeight.Location = new System.Drawing.Point(155, 304);
            this.tbmTextHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTextHeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmTextHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTextHeight.Name = ak.abr(15002);
            this.tbmTextHeight.Size = new System.Drawing.Size(142, 20);
            this.tbmTextHeight.TabIndex = 11;
            this.tbmTextHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmTextHeight.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // bsText
            // 
            this.bsText.DataSource = typeof(ValvoNia.Cad.AutoMark.TextOptions);
            // 
            // tbmTextWidth
            // 
            this.tbmTextWidth.BackColor = System.Drawing.Color.Transparent;
            this.tbmTextWidth.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsText, ak.abr(15368), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmTextWidth.Location = new System.Drawing.Point(155, 327);
            this.tbmTextWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbmTextWidth.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmTextWidth.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmTextWidth.Name = ak.abr(15415);
            this.tbmTextWidth.Size = new System.Drawing.Size(142, 20);
            this.tbmTextWidth.TabIndex = 12;
            this.tbmTextWidth.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmTextWidth.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = ak.abr(1275);
            this.columnHeader2.Text = ak.abr(13608);
            this.columnHeader2.Width.Absolute = 150;
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(11930), this.bsToolings, ak.abr(1257), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxX1.Location = new System.Drawing.Point(155, 19);
            this.checkBoxX1.Name = ak.abr(1043);
            this.checkBoxX1.Size = new System.Drawing.Size(13, 23);
            this.checkBoxX1.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 9;
            // 
            // checkBoxX2
            // 
            this.checkBoxX2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(11930), this.bsToolings, ak.abr(11906), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxX2.Location = new System.Drawing.Point(155, 45);
            this.checkBoxX2.Name = ak.abr(11953);
            this.checkBoxX2.Size = new System.Drawing.Size(13, 23);
            this.checkBoxX2.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX2.TabIndex = 10;
            // 
            // checkBoxX3
            // 
            this.checkBoxX3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX3.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(11930), this.bsToolings, ak.abr(11937), true));
            this.checkBoxX3.Location = new System.Drawing.Point(155, 71);
            this.checkBoxX3.Name = ak.abr(11972);
            this.checkBoxX3.Size = new System.Drawing.Size(13, 23);
            this.checkBoxX3.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX3.TabIndex = 18;
            // 
            // texteBoxMesure4
            // 
            this.texteBoxMesure4.BackColor = System.Drawing.Color.Transparent;
            this.texteBoxMesure4.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsText, ak.abr(11781), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.texteBoxMesure4.Location = new System.Drawing.Point(155, 113);
            this.texteBoxMesure4.Margin = new System.Windows.Forms.Padding(0);
            this.texteBoxMesure4.MaximumSize = new System.Drawing.Size(1000, 20);
            this.texteBoxMesure4.MinimumSize = new System.Drawing.Size(60, 20);
            this.texteBoxMesure4.Name = ak.abr(11839);
            this.texteBoxMesure4.Size = new System.Drawing.Size(142, 20);
            this.texteBoxMesure4.TabIndex = 11;
            this.texteBoxMesure4.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.texteBoxMesure4.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // texteBoxMesure5
            // 
            this.texteBoxMesure5.BackColor = System.Drawing.Color.Transparent;
            this.texteBoxMesure5.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsText, ak.abr(15368), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.texteBoxMesure5.Location = new System.Drawing.Point(155, 136);
            this.texteBoxMesure5.Margin = new System.Windows.Forms.Padding(0);
            this.texteBoxMesure5.MaximumSize = new System.Drawing.Size(1000, 20);
            this.texteBoxMesure5.MinimumSize = new System.Drawing.Size(60, 20);
            this.texteBoxMesure5.Name = ak.abr(723);
            this.texteBoxMesure5.Size = new System.Drawing.Size(142, 20);
            this.texteBoxMesure5.TabIndex = 12;
            this.texteBoxMesure5.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.texteBoxMesure5.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // spComboboxEnumBinded1
            // 
            this.spComboboxEnumBinded1.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFace, ak.abr(12269), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spComboboxEnumBinded1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded1.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded1.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded1.FormattingEnabled = true;
            this.spComboboxEnumBinded1.ItemHeight = 15;
            this.spComboboxEnumBinded1.Location = new System.Drawing.Point(155, 19);
            this.spComboboxEnumBinded1.Name = ak.abr(15989);
            this.spComboboxEnumBinded1.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded1.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded1.TabIndex = 0;
            // 
            // bsFace
            // 
            this.bsFace.DataSource = typeof(ValvoNia.Cad.AutoMark.FaceOptions);
            // 
            // spComboboxEnumBinded2
            // 
            this.spComboboxEnumBinded2.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceU, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spComboboxEnumBinded2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded2.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded2.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded2.FormattingEnabled = true;
            this.spComboboxEnumBinded2.ItemHeight = 15;
            this.spComboboxEnumBinded2.Location = new System.Drawing.Point(155, 43);
            this.spComboboxEnumBinded2.Name = ak.abr(15979);
            this.spComboboxEnumBinded2.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded2.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded2.TabIndex = 1;
            // 
            // spComboboxEnumBinded3
            // 
            this.spComboboxEnumBinded3.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceI, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spComboboxEnumBinded3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded3.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded3.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded3.FormattingEnabled = true;
            this.spComboboxEnumBinded3.ItemHeight = 15;
            this.spComboboxEnumBinded3.Location = new System.Drawing.Point(155, 67);
            this.spComboboxEnumBinded3.Name = ak.abr(975);
            this.spComboboxEnumBinded3.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded3.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded3.TabIndex = 2;
            // 
            // spComboboxEnumBinded4
            // 
            this.spComboboxEnumBinded4.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceL, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spComboboxEnumBinded4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded4.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded4.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded4.FormattingEnabled = true;
            this.spComboboxEnumBinded4.ItemHeight = 15;
            this.spComboboxEnumBinded4.Location = new System.Drawing.Point(155, 91);
            this.spComboboxEnumBinded4.Name = ak.abr(997);
            this.spComboboxEnumBinded4.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded4.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded4.TabIndex = 4;
            // 
            // spComboboxEnumBinded5
            // 
            this.spComboboxEnumBinded5.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceT, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spComboboxEnumBinded5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded5.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded5.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded5.FormattingEnabled = true;
            this.spComboboxEnumBinded5.ItemHeight = 15;
            this.spComboboxEnumBinded5.Location = new System.Drawing.Point(155, 115);
            this.spComboboxEnumBinded5.Name = ak.abr(795);
            this.spComboboxEnumBinded5.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded5.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded5.TabIndex = 5;
            // 
            // spComboboxEnumBinded6
            // 
            this.spComboboxEnumBinded6.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceM, ak.abr(13577), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spComboboxEnumBinded6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded6.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded6.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded6.FormattingEnabled = true;
            this.spComboboxEnumBinded6.ItemHeight = 15;
            this.spComboboxEnumBinded6.Location = new System.Drawing.Point(155, 139);
            this.spComboboxEnumBinded6.Name = ak.abr(15438);
            this.spComboboxEnumBinded6.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded6.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded6.TabIndex = 5;
            // 
            // spComboboxEnumBinded7
            // 
            this.spComboboxEnumBinded7.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFaceStdFlats, ak.abr(13577), true));
            this.spComboboxEnumBinded7.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spComboboxEnumBinded7.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spComboboxEnumBinded7.ForeColor = System.Drawing.Color.Black;
            this.spComboboxEnumBinded7.FormattingEnabled = true;
            this.spComboboxEnumBinded7.ItemHeight = 15;
            this.spComboboxEnumBinded7.Location = new System.Drawing.Point(155, 163);
            this.spComboboxEnumBinded7.Name = ak.abr(15687);
            this.spComboboxEnumBinded7.Size = new System.Drawing.Size(121, 21);
            this.spComboboxEnumBinded7.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spComboboxEnumBinded7.TabIndex = 15;
            // 
            // texteBoxMesure1
            // 
            this.texteBoxMesure1.BackColor = System.Drawing.Color.Transparent;
            this.texteBoxMesure1.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsLocation, ak.abr(15726), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.texteBoxMesure1.Location = new System.Drawing.Point(155, 187);
            this.texteBoxMesure1.Margin = new System.Windows.Forms.Padding(0);
            this.texteBoxMesure1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.texteBoxMesure1.MinimumSize = new System.Drawing.Size(60, 20);
            this.texteBoxMesure1.MinimumValue = 0D;
            this.texteBoxMesure1.Name = ak.abr(16028);
            this.texteBoxMesure1.Size = new System.Drawing.Size(142, 20);
            this.texteBoxMesure1.TabIndex = 6;
            this.texteBoxMesure1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.texteBoxMesure1.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // texteBoxMesure2
            // 
            this.texteBoxMesure2.BackColor = System.Drawing.Color.Transparent;
            this.texteBoxMesure2.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsLocation, ak.abr(16063), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.texteBoxMesure2.Location = new System.Drawing.Point(155, 210);
            this.texteBoxMesure2.Margin = new System.Windows.Forms.Padding(0);
            this.texteBoxMesure2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.texteBoxMesure2.MinimumSize = new System.Drawing.Size(60, 20);
            this.texteBoxMesure2.Name = ak.abr(16090);
            this.texteBoxMesure2.Size = new System.Drawing.Size(142, 20);
            this.texteBoxMesure2.SP_Allow_Negatif = true;
            this.texteBoxMesure2.TabIndex = 22;
            this.texteBoxMesure2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.texteBoxMesure2.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // texteBoxMesure3
            // 
            this.texteBoxMesure3.BackColor = System.Drawing.Color.Transparent;
            this.texteBoxMesure3.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12025), this.bsFind, ak.abr(15874), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.texteBoxMesure3.Location = new System.Drawing.Point(155, 271);
            this.texteBoxMesure3.Margin = new System.Windows.Forms.Padding(0);
            this.texteBoxMesure3.MaximumSize = new System.Drawing.Size(1000, 20);
            this.texteBoxMesure3.MinimumSize = new System.Drawing.Size(60, 20);
            this.texteBoxMesure3.Name = ak.abr(15907);
            this.texteBoxMesure3.Size = new System.Drawing.Size(142, 20);
            this.texteBoxMesure3.TabIndex = 8;
            this.texteBoxMesure3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.texteBoxMesure3.TextBoxForeColor = System.Drawing.Color.Black;
            // 
            // positionSelector
            // 
            this.positionSelector.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.positionSelector.BottomCenterEnabled = false;
            this.positionSelector.BottomLeftEnabled = false;
            this.positionSelector.BottomRightEnabled = false;
            this.positionSelector.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.positionSelector.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(817), this.bsFind, ak.abr(802), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.positionSelector.Image = ((System.Drawing.Image)(resources.GetObject(ak.abr(812))));
            this.positionSelector.Location = new System.Drawing.Point(155, 233);
            this.positionSelector.Name = ak.abr(883);
            this.positionSelector.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.positionSelector.TabIndex = 7;
            this.positionSelector.TopCenterEnabled = false;
            this.positionSelector.TopLeftEnabled = false;
            this.positionSelector.TopRightEnabled = false;
            // 
            // positionSelector2
            // 
            this.positionSelector2.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
            this.positionSelector2.BottomCenterEnabled = false;
            this.positionSelector2.BottomLeftEnabled = false;
            this.positionSelector2.BottomRightEnabled = false;
            this.positionSelector2.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.positionSelector2.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(817), this.bsFind, ak.abr(802), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.positionSelector2.Image = ((System.Drawing.Image)(resources.GetObject(ak.abr(1159))));
            this.positionSelector2.Location = new System.Drawing.Point(155, 233);
            this.positionSelector2.Name = ak.abr(1198);
            this.positionSelector2.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.positionSelector2.TabIndex = 7;
            this.positionSelector2.TopCenterEnabled = false;
            this.positionSelector2.TopLeftEnabled = false;
            this.positionSelector2.TopRightEnabled = false;
            // 
            // nodeRoot
            // 
            this.nodeRoot.Expanded = true;
            this.nodeRoot.Name = ak.abr(1081);
            this.nodeRoot.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeFace,
            this.nodeX,
            this.nodeY,
            this.nodeFind});
            this.nodeRoot.Text = ak.abr(1062);
            // 
            // nodeFace
            // 
            this.nodeFace.Cells.Add(this.cellFaceDefault);
            this.nodeFace.Expanded = true;
            this.nodeFace.Name = ak.abr(1054);
            this.nodeFace.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeFaceU,
            this.nodeFaceI,
            this.nodeFaceL,
            this.nodeFaceT,
            this.nodeFaceM,
            this.nodeFaceStdFlats});
            this.nodeFace.Text = ak.abr(13577);
            // 
            // cellFaceDefault
            // 
            this.cellFaceDefault.HostedControl = this.cbFaceDefault;
            this.cellFaceDefault.Name = ak.abr(13644);
            this.cellFaceDefault.StyleMouseOver = null;
            // 
            // nodeFaceU
            // 
            this.nodeFaceU.Cells.Add(this.cellFaceU);
            this.nodeFaceU.Expanded = true;
            this.nodeFaceU.ImageIndex = 0;
            this.nodeFaceU.Name = ak.abr(14004);
            // 
            // cellFaceU
            // 
            this.cellFaceU.HostedControl = this.cbFaceU;
            this.cellFaceU.Name = ak.abr(14038);
            this.cellFaceU.StyleMouseOver = null;
            // 
            // nodeFaceI
            // 
            this.nodeFaceI.Cells.Add(this.cellFaceI);
            this.nodeFaceI.Expanded = true;
            this.nodeFaceI.ImageIndex = 1;
            this.nodeFaceI.Name = ak.abr(14798);
            // 
            // cellFaceI
            // 
            this.cellFaceI.HostedControl = this.cbFaceI;
            this.cellFaceI.Name = ak.abr(14837);
            this.cellFaceI.StyleMouseOver = null;
            // 
            // nodeFaceL
            // 
            this.nodeFaceL.Cells.Add(this.cellFaceL);
            this.nodeFaceL.Expanded = true;
            this.nodeFaceL.ImageIndex = 2;
            this.nodeFaceL.Name = ak.abr(14828);
            // 
            // cellFaceL
            // 
            this.cellFaceL.HostedControl = this.cbFaceL;
            this.cellFaceL.Name = ak.abr(14678);
            this.cellFaceL.StyleMouseOver = null;
            // 
            // nodeFaceT
            // 
            this.nodeFaceT.Cells.Add(this.cellFaceT);
            this.nodeFaceT.Expanded = true;
            this.nodeFaceT.ImageIndex = 5;
            this.nodeFaceT.Name = ak.abr(14657);
            // 
            // cellFaceT
            // 
            this.cellFaceT.HostedControl = this.cbFaceT;
            this.cellFaceT.Name = ak.abr(14671);
            this.cellFaceT.StyleMouseOver = null;
            // 
            // nodeFaceM
            // 
            this.nodeFaceM.Cells.Add(this.cellFaceM);
            this.nodeFaceM.Expanded = true;
            this.nodeFaceM.ImageIndex = 9;
            this.nodeFaceM.Name = ak.abr(16257);
            // 
            // cellFaceM
            // 
            this.cellFaceM.HostedControl = this.cbFaceM;
            this.cellFaceM.Name = ak.abr(16264);
            this.cellFaceM.StyleMouseOver = null;
            // 
            // nodeFaceStdFlats
            // 
            this.nodeFaceStdFlats.Cells.Add(this.cellFaceStdFlats);
            this.nodeFaceStdFlats.Expanded = true;
            this.nodeFaceStdFlats.ImageIndex = 6;
            this.nodeFaceStdFlats.Name = ak.abr(16271);
            // 
            // cellFaceStdFlats
            // 
            this.cellFaceStdFlats.HostedControl = this.cbFaceStdFlats;
            this.cellFaceStdFlats.Name = ak.abr(16310);
            this.cellFaceStdFlats.StyleMouseOver = null;
            // 
            // nodeX
            // 
            this.nodeX.Cells.Add(this.cellX);
            this.nodeX.Expanded = true;
            this.nodeX.Name = ak.abr(16317);
            this.nodeX.Text = ak.abr(16291);
            // 
            // cellX
            // 
            this.cellX.HostedControl = this.tbmX;
            this.cellX.Name = ak.abr(16347);
            this.cellX.StyleMouseOver = null;
            // 
            // nodeY
            // 
            this.nodeY.Cells.Add(this.cellY);
            this.nodeY.Name = ak.abr(16370);
            this.nodeY.Text = ak.abr(16208);
            // 
            // cellY
            // 
            this.cellY.HostedControl = this.tbmY;
            this.cellY.Name = ak.abr(16210);
            this.cellY.StyleMouseOver = null;
            // 
            // nodeFind
            // 
            this.nodeFind.Cells.Add(this.cell1);
            this.nodeFind.Expanded = true;
            this.nodeFind.Name = ak.abr(1527);
            this.nodeFind.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.nodeFind.Text = ak.abr(1533);
            // 
            // cell1
            // 
            this.cell1.HostedControl = this.positionSelector;
            this.cell1.Name = ak.abr(1172);
            this.cell1.StyleMouseOver = null;
            // 
            // node1
            // 
            this.node1.Cells.Add(this.cell2);
            this.node1.Expanded = true;
            this.node1.Name = ak.abr(1512);
            this.node1.Text = ak.abr(1309);
            // 
            // cell2
            // 
            this.cell2.HostedControl = this.tbmFindDistance;
            this.cell2.Name = ak.abr(1288);
            this.cell2.StyleMouseOver = null;
            // 
            // nodeConnectorProfile
            // 
            this.nodeConnectorProfile.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = ak.abr(12178);
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeToolings
            // 
            this.nodeToolings.Expanded = true;
            this.nodeToolings.Name = ak.abr(566);
            this.nodeToolings.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeDrilling,
            this.nodeInline,
            this.nodeScribing});
            this.nodeToolings.Text = ak.abr(36);
            // 
            // nodeDrilling
            // 
            this.nodeDrilling.Cells.Add(this.cellDrilling);
            this.nodeDrilling.Expanded = true;
            this.nodeDrilling.Name = ak.abr(1119);
            this.nodeDrilling.Text = ak.abr(1094);
            // 
            // cellDrilling
            // 
            this.cellDrilling.HostedControl = this.checkBoxX1;
            this.cellDrilling.Name = ak.abr(1438);
            this.cellDrilling.StyleMouseOver = null;
            // 
            // nodeInline
            // 
            this.nodeInline.Cells.Add(this.cellInline);
            this.nodeInline.Expanded = true;
            this.nodeInline.Name = ak.abr(1413);
            this.nodeInline.Text = ak.abr(1420);
            // 
            // cellInline
            // 
            this.cellInline.HostedControl = this.checkBoxX2;
            this.cellInline.Name = ak.abr(1470);
            this.cellInline.StyleMouseOver = null;
            // 
            // nodeScribing
            // 
            this.nodeScribing.Cells.Add(this.cellScribing);
            this.nodeScribing.Expanded = true;
            this.nodeScribing.Name = ak.abr(1445);
            this.nodeScribing.Text = ak.abr(11937);
            // 
            // cellScribing
            // 
            this.cellScribing.HostedControl = this.checkBoxX3;
            this.cellScribing.Name = ak.abr(1492);
            this.cellScribing.StyleMouseOver = null;
            // 
            // nodeText
            // 
            this.nodeText.Expanded = true;
            this.nodeText.Name = ak.abr(1499);
            this.nodeText.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeTextHeight,
            this.node30});
            this.nodeText.Text = ak.abr(1474);
            // 
            // nodeTextHeight
            // 
            this.nodeTextHeight.Cells.Add(this.cellTextHeight);
            this.nodeTextHeight.Expanded = true;
            this.nodeTextHeight.Name = ak.abr(1480);
            this.nodeTextHeight.Text = ak.abr(1487);
            // 
            // cellTextHeight
            // 
            this.cellTextHeight.HostedControl = this.texteBoxMesure4;
            this.cellTextHeight.Name = ak.abr(11857);
            this.cellTextHeight.StyleMouseOver = null;
            // 
            // node30
            // 
            this.node30.Cells.Add(this.cell32);
            this.node30.Expanded = true;
            this.node30.Name = ak.abr(11849);
            this.node30.Text = ak.abr(11888);
            // 
            // cell32
            // 
            this.cell32.HostedControl = this.texteBoxMesure5;
            this.cell32.Name = ak.abr(11896);
            this.cell32.StyleMouseOver = null;
            // 
            // nodeConnectorToolings
            // 
            this.nodeConnectorToolings.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // cbFaceDefault
            // 
            this.cbFaceDefault.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(12237), this.bsFace, ak.abr(12269), true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFaceDefault.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFaceDefault.Font = new System.Drawing.Font(ak.abr(12654), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaceDefault.ForeColor = System.Drawing.Color.Black;
            this.cbFaceDefault.FormattingEnabled = true;
            this.cbFaceDefault.ItemHeight = 15;
            this.cbFaceDefault.Location = new System.Drawing.Point(155, 19);
            this.cbFaceDefault.Name = ak.abr(13595);
            this.cbFaceDefault.Size = new System.Drawing.Size(121, 21);
            this.cbFaceDefault.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFaceDefault.TabIndex = 0;
            // 
            // AutoMarkProfileOptions
            // 
            this.Controls.Add(this.tvProfile);
            this.Name = ak.abr(1346);
            this.Size = new System.Drawing.Size(589, 323);
            ((global::System.ComponentModel.ISupportInitialize)(this.tvProfile)).EndInit();
            this.tvProfile.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.bsToolings)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsText)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFace)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceU)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceI)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceL)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceT)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceM)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFaceStdFlats)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsLocation)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bsFind)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.spTreeView1)).EndInit();
            this.spTreeView1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Created first in InitializeComponent because each BindingSource and the ImageList is
        /// constructed with it as owner.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Left-hand tree holding the per-profile faces, the X and Y location and the find
        /// settings; it also hosts spTreeView1 as a child control.
        /// </summary>
        private global::ElnoRa.SpTreeView tvProfile;
        private global::DevComponents.AdvTree.Node nodeFind;
        private global::DevComponents.AdvTree.Cell cell1;
        private global::DevComponents.AdvTree.NodeConnector nodeConnectorProfile;
        private global::DevComponents.DotNetBar.ElementStyle elementStyle2;
        private global::DevComponents.AdvTree.ColumnHeader columnHeader1;
        /// <summary>
        /// Hosted in the Find node's cell and bound to bsFind.
        /// </summary>
        private global::ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl positionSelector;
        /// <summary>
        /// Hosted under the Find node and bound to bsFind.
        /// </summary>
        private global::ElnoRa.TexteBoxMesure tbmFindDistance;
        /// <summary>
        /// X location editor on bsLocation with a minimum value of 0, whereas tbmY is set to allow
        /// negative values.
        /// </summary>
        private global::ElnoRa.TexteBoxMesure tbmX;
        private global::DevComponents.AdvTree.Node node1;
        private global::DevComponents.AdvTree.Cell cell2;
        private global::DevComponents.AdvTree.Node nodeX;
        private global::DevComponents.AdvTree.Cell cellX;
        private global::ElnoRa.SpComboboxEnumBinded cbFaceU;
        private global::DevComponents.AdvTree.Cell cellFaceU;
        private global::DevComponents.AdvTree.Node nodeRoot;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chbDrilling;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chbInline;
        private global::System.Windows.Forms.ImageList imageList;
        private global::DevComponents.AdvTree.Node nodeFace;
        private global::DevComponents.AdvTree.Node nodeFaceI;
        private global::DevComponents.AdvTree.Cell cellFaceI;
        private global::DevComponents.AdvTree.Node nodeFaceL;
        private global::DevComponents.AdvTree.Cell cellFaceL;
        /// <summary>
        /// The combobox for the Null entry in faceBindings, paired with bsFace and hosted in the
        /// face node's own cell.
        /// </summary>
        private global::ElnoRa.SpComboboxEnumBinded cbFaceDefault;
        private global::DevComponents.AdvTree.Cell cellFaceDefault;
        private global::ElnoRa.SpComboboxEnumBinded cbFaceI;
        private global::ElnoRa.SpComboboxEnumBinded cbFaceL;
        private global::DevComponents.AdvTree.Node nodeFaceT;
        private global::DevComponents.AdvTree.Cell cellFaceT;
        private global::DevComponents.AdvTree.Node nodeFaceU;
        private global::DevComponents.AdvTree.Node nodeFaceM;
        private global::DevComponents.AdvTree.Cell cellFaceM;
        private global::ElnoRa.SpComboboxEnumBinded cbFaceT;
        private global::ElnoRa.SpComboboxEnumBinded cbFaceM;
        /// <summary>
        /// Shared by the default face combobox and the FaceOptions object; BindFace sets it before
        /// the per-profile sources.
        /// </summary>
        private global::System.Windows.Forms.BindingSource bsFace;
        /// <summary>
        /// One source per non-Null ProfileType; BindFace sets each one to a ProfileFaceOptions
        /// entry or back to the bare type.
        /// </summary>
        private global::System.Windows.Forms.BindingSource bsFaceU;
        private global::System.Windows.Forms.BindingSource bsFaceI;
        private global::System.Windows.Forms.BindingSource bsFaceL;
        private global::System.Windows.Forms.BindingSource bsFaceT;
        private global::System.Windows.Forms.BindingSource bsFaceM;
        /// <summary>
        /// Feeds the X and Y editors; BindLocation sets it together with bsFace and bsFind.
        /// </summary>
        private global::System.Windows.Forms.BindingSource bsLocation;
        private global::System.Windows.Forms.BindingSource bsFind;
        /// <summary>
        /// Source for the drilling, inline and scribing checkboxes, set by BindToolings.
        /// </summary>
        private global::System.Windows.Forms.BindingSource bsToolings;
        private global::ElnoRa.TexteBoxMesure tbmTextHeight;
        private global::ElnoRa.TexteBoxMesure tbmTextWidth;
        /// <summary>
        /// Source for the text height and width editors, set by BindText.
        /// </summary>
        private global::System.Windows.Forms.BindingSource bsText;
        /// <summary>
        /// Its binding, like checkBoxX3's, uses the default update mode, so a choice reaches the
        /// source when the control validates rather than on each change.
        /// </summary>
        private global::ElnoRa.SpComboboxEnumBinded cbFaceStdFlats;
        private global::DevComponents.AdvTree.Node nodeFaceStdFlats;
        private global::DevComponents.AdvTree.Cell cellFaceStdFlats;
        private global::System.Windows.Forms.BindingSource bsFaceStdFlats;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chbScribing;
        private global::DevComponents.AdvTree.Node nodeY;
        private global::DevComponents.AdvTree.Cell cellY;
        private global::ElnoRa.TexteBoxMesure tbmY;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded1;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded2;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded3;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded4;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded5;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded6;
        private global::ElnoRa.SpComboboxEnumBinded spComboboxEnumBinded7;
        private global::ElnoRa.TexteBoxMesure texteBoxMesure1;
        private global::ElnoRa.TexteBoxMesure texteBoxMesure2;
        private global::ValvoNia.UI.Cad.Controls.AutoMarkPositionSelectorControl positionSelector2;
        private global::ElnoRa.TexteBoxMesure texteBoxMesure3;
        /// <summary>
        /// Right-hand tree with the toolings checkboxes and text size editors, bound to bsToolings
        /// and bsText; DoTrad translates it separately from tvProfile.
        /// </summary>
        private global::ElnoRa.SpTreeView spTreeView1;
        private global::DevComponents.AdvTree.ColumnHeader columnHeader2;
        /// <summary>
        /// Hosted in the drilling cell; checkBoxX2 and checkBoxX3 sit in the inline and scribing
        /// cells.
        /// </summary>
        private global::DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        /// <summary>
        /// Hosted in the text height cell; texteBoxMesure5 sits in the width cell, and both bind to
        /// bsText.
        /// </summary>
        private global::ElnoRa.TexteBoxMesure texteBoxMesure4;
        private global::ElnoRa.TexteBoxMesure texteBoxMesure5;
        private global::DevComponents.AdvTree.Node nodeToolings;
        private global::DevComponents.AdvTree.Node nodeDrilling;
        private global::DevComponents.AdvTree.Cell cellDrilling;
        private global::DevComponents.AdvTree.Node nodeInline;
        private global::DevComponents.AdvTree.Cell cellInline;
        private global::DevComponents.AdvTree.Node nodeScribing;
        private global::DevComponents.AdvTree.Cell cellScribing;
        private global::DevComponents.AdvTree.Node nodeText;
        private global::DevComponents.AdvTree.Node nodeTextHeight;
        private global::DevComponents.AdvTree.Cell cellTextHeight;
        private global::DevComponents.AdvTree.Node node30;
        private global::DevComponents.AdvTree.Cell cell32;
        /// <summary>
        /// Draws the lines joining nodes in spTreeView1, in the same color as tvProfile's
        /// connector.
        /// </summary>
        private global::DevComponents.AdvTree.NodeConnector nodeConnectorToolings;
        private global::DevComponents.DotNetBar.ElementStyle elementStyle1;
        #endregion
    }
}
