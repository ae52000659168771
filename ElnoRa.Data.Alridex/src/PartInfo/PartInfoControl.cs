/*
 * Shows one part's properties as a two-column tree of label and value rows, and rebuilds the tree
 * whenever the bound part changes. Setting Part puts the part, or its type when null, into the
 * binding source. The binding source's data-source and current-item events reach one handler on
 * the UI thread, which refreshes the colors and calls UpdateData to clear and re-create every row.
 * Rows are nested node classes that keep their untranslated label key, so DoTrad can later relabel
 * the whole tree without rereading the part. A missing reference gives a row whose value is an
 * error placeholder.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ZalneBex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core = ValvoNia;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.PartInfo
{
    public partial class PartInfoControl : SpUserControl, ICustomTradItem
    {
        /// <summary>
        /// ChangeColors and UpdateData read this field directly, so the setter must assign it
        /// before touching bsPart.
        /// </summary>
        private Core.Cad.Cam3D.ProjectStructure.PartView part;
        public Core.Cad.Cam3D.ProjectStructure.PartView Part
        {
            get { return part; }
            set
            {
                // Assigning the same instance again does nothing, so no rebuild happens.
                if (part != value)
                {
                    part = value;
                    // Changing DataSource raises DataSourceChanged, which rebuilds the tree. For
                    // null, the PartView type is set instead, so the binding keeps its schema
                    // while the tree is emptied.
                    if (part != null) { bsPart.DataSource = part; }
                    else { bsPart.DataSource = typeof(Core.Cad.Cam3D.ProjectStructure.PartView); }
                }
            }
        }

        #region constructor/destructor/init
        public PartInfoControl()
        {
            // The designer must create bsPart before InitEvent attaches handlers to it.
            InitializeComponent();

            InitEvent();
        }
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed before the base disposal. Removing with a new delegate works
            // because delegates for the same method on the same instance compare equal.
            DisposeEvent();

            if (disposing) { if (components != null) { components.Dispose(); } }
            base.Dispose(disposing);
        }
        private void InitEvent()
        {
            // Recolors the tree when the application style changes.
            Core.UI.Variables.SoftStyleChanged += new EventHandler(SoftStyleChangedHandler);
            bsPart.DataSourceChanged += new EventHandler(Ag_DataSourceChange_Handler);
            bsPart.CurrentItemChanged += new EventHandler(Ag_CurrentItemChange_Handler);
        }
        private void DisposeEvent()
        {
            Core.UI.Variables.SoftStyleChanged -= new EventHandler(SoftStyleChangedHandler);
            bsPart.DataSourceChanged -= new EventHandler(Ag_DataSourceChange_Handler);
            bsPart.CurrentItemChanged -= new EventHandler(Ag_CurrentItemChange_Handler);
        }
        #endregion

        #region Theme
        protected virtual void SoftStyleChangedHandler(object sender, EventArgs e)
        {
            ChangeColors();
        }
        private void ChangeColors()
        {
            // White when a part is shown, otherwise the theme's tab background, so an empty
            // control blends in.
            if (part != null) { Ag_Liste.BackColor = Color.White; }
            else { Ag_Liste.BackColor = Core.UI.Variables.ColorTable.TabControl.Default.BottomBackground.End; }

            // Recalculates the layout and repaints so the new background shows at once.
            Ag_Liste.RecalcLayout();
            Ag_Liste.Refresh();
        }
        #endregion

        #region EventHandler
        private void Ag_DataSourceChange_Handler(object sender, EventArgs e)
        {
            // Invoke blocks until the UI thread has run the wrapper, because binding events may be
            // raised from another thread. MethodInvoker takes no arguments, so parameterless
            // wrappers are used.
            if (InvokeRequired) { Invoke(new MethodInvoker(Ag_DataSourceChange_Handler_Invoke)); }
            else { Object_Changed_Handler(); }
        }
        private void Ag_CurrentItemChange_Handler(object sender, EventArgs e)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(Ag_CurrentItemChange_Handler_Invoke)); }
            else { Object_Changed_Handler(); }
        }
        /// <summary>
        /// Repaints, updates the colors for the current part, then rebuilds the rows.
        /// </summary>
        private void Object_Changed_Handler()
        {
            Ag_Liste.Refresh();
            ChangeColors();
            UpdateData();
        }
        #endregion

        private void UpdateData()
        {
            // Redraw stays suspended while the rows are cleared and re-added. With no part, the
            // tree stays empty.
            Ag_Liste.BeginUpdate();

            Ag_Liste.Nodes.Clear();

            if (part != null)
            {
                TextLine ProjectNode = null;
                // Without a project, the value is empty and SetError then replaces it with the
                // error placeholder.
                if (part.Project != null) { ProjectNode = new TextLine("Projet", part.ProjectName); }
                else
                {
                    ProjectNode = new TextLine("Projet", string.Empty);
                    ProjectNode.SetError();
                }
                ProjectNode.Trad();
                Ag_Liste.Nodes.Add(ProjectNode);

                TextLine PartNode = null;
                // Drawing and assembly numbers depend on Structure. When it is missing they show
                // empty, without an error marker.
                if (part.Structure != null) { PartNode = new TextLine("Dessin N°", part.DrawingName); }
                else { PartNode = new TextLine("Dessin N°", string.Empty); }
                PartNode.Trad();
                Ag_Liste.Nodes.Add(PartNode);

                TextLine AssemblyNode = null;
                if (part.Structure != null) { AssemblyNode = new TextLine("Ensemble N°", part.AssemblyName); }
                else { AssemblyNode = new TextLine("Ensemble N°", string.Empty); }
                AssemblyNode.Trad();
                Ag_Liste.Nodes.Add(AssemblyNode);

                // Name is a top-level row. Description and the four comments become its children,
                // shown open because LineDetail sets Expanded.
                TextLine NameNode = new TextLine("Nom", part.Name);
                NameNode.Trad();
                Ag_Liste.Nodes.Add(NameNode);

                TextLine DescriptionNode = new TextLine("Description", part.Description);
                DescriptionNode.Trad();
                NameNode.Nodes.Add(DescriptionNode);

                TextLine Comment1Node = new TextLine("Commentaire 1", part.Comment1);
                Comment1Node.Trad();
                NameNode.Nodes.Add(Comment1Node);

                TextLine Comment2Node = new TextLine("Commentaire 2", part.Comment2);
                Comment2Node.Trad();
                NameNode.Nodes.Add(Comment2Node);

                TextLine Comment3Node = new TextLine("Commentaire 3", part.Comment3);
                Comment3Node.Trad();
                NameNode.Nodes.Add(Comment3Node);

                TextLine Comment4Node = new TextLine("Commentaire 4", part.Comment4);
                Comment4Node.Trad();
                NameNode.Nodes.Add(Comment4Node);

                IntegerLine QuantityNode = null;

                // Without Structure the quantity falls back to 1. The text, for example "3#",
                // appears only once Trad runs, because the IntegerLine constructor sets no text.
                if (part.Structure != null) { QuantityNode = new IntegerLine("Quantité", part.Quantity); }
                else { QuantityNode = new IntegerLine("Quantité", 1); }
                QuantityNode.Trad();
                Ag_Liste.Nodes.Add(QuantityNode);

                // This unit is used for every numeric row below.
                Unite Unit = part.Unit;

                TextLine ProfileNode = null;
                if (part.Profile != null)
                {
                    ProfileNode = new TextLine("Profilé", part.ProfileName);

                    // A U profile gets four dimension children. Any other profile type gets one
                    // child holding the web thickness.
                    if (part.ProfileItemType == Core.Cad.Cam3D.ProfileType.U)
                    {
                        DoubleLine Width = new DoubleLine(global::cx.dmd(11427), part.Profile.Item.GetWidth(), Unit);
                        DoubleLine Height = new DoubleLine(global::cx.dmd(11451), part.Profile.Item.GetHeight(), Unit);

                        DoubleLine FlangeThickness = new DoubleLine(global::cx.dmd(11402), part.Profile.Item.GetFlangeThickness(false), Unit);
                        DoubleLine WebThickness = new DoubleLine(global::cx.dmd(11443), part.Profile.Item.GetWebThickness(false), Unit);

                        Width.Trad();
                        Height.Trad();

                        FlangeThickness.Trad();
                        WebThickness.Trad();

                        ProfileNode.Nodes.Add(Width);
                        ProfileNode.Nodes.Add(Height);

                        ProfileNode.Nodes.Add(FlangeThickness);
                        ProfileNode.Nodes.Add(WebThickness);
                    }
                    else
                    {
                        DoubleLine node500 = new DoubleLine(global::cx.dmd(11397), part.Profile.Item.GetWebThickness(false), Unit);
                        node500.Trad();
                        ProfileNode.Nodes.Add(node500);
                    }
                }
                else
                {
                    ProfileNode = new TextLine("Profilé", string.Empty);
                    ProfileNode.SetError();
                }
                // Translates only this row's own label. Its children were translated when they
                // were created.
                ProfileNode.Trad();
                Ag_Liste.Nodes.Add(ProfileNode);

                DoubleLine ProfileItemNode = null;
                // When ProfileItem is missing, the 0 is hidden by the error placeholder.
                if (part.ProfileItem != null) { ProfileItemNode = new DoubleLine("Longueur Profilé (U)", part.ProfileItemLength, Unit); }
                else
                {
                    ProfileItemNode = new DoubleLine("Longueur Profilé (U)", 0, Unit);
                    ProfileItemNode.SetError();
                }
                ProfileItemNode.Trad();
                Ag_Liste.Nodes.Add(ProfileItemNode);

                // This row appears only for a Z profile item, or as an error row when ProfileItem
                // is missing. For other types it stays null and is skipped.
                DoubleLine TailleProfileItem = null;
                if (part.ProfileItem != null)
                {
                    if (part.ProfileItemType == Core.Cad.Cam3D.ProfileType.Z)
                    {
                        TailleProfileItem = new DoubleLine("Taille Profilé Item", part.ProfileItemWidth, Unit);
                    }
                }
                else
                {
                    TailleProfileItem = new DoubleLine("Taille Profilé Item", 0, Unit);
                    TailleProfileItem.SetError();
                }
                if (TailleProfileItem != null)
                {
                    TailleProfileItem.Trad();
                    Ag_Liste.Nodes.Add(TailleProfileItem);
                }

                TextLine MaterialNode = null;
                if (part.Material != null) { MaterialNode = new TextLine("Matière", part.MaterialName); }
                else
                {
                    MaterialNode = new TextLine("Matière", string.Empty);
                    MaterialNode.SetError();
                }
                MaterialNode.Trad();
                Ag_Liste.Nodes.Add(MaterialNode);

                TextLine TreatmentNode = null;
                // The treatment is shown only when the material has a non-empty name. The ?.
                // operator covers a null material.
                if (!string.IsNullOrEmpty(part.Material?.Name)) { TreatmentNode = new TextLine("Traitement", part.TreatmentName); }
                else { TreatmentNode = new TextLine("Traitement", string.Empty); }
                TreatmentNode.Trad();
                Ag_Liste.Nodes.Add(TreatmentNode);

                TextLine PaintingNode = null;
                if (part.Painting != null) { PaintingNode = new TextLine("Peinture", part.PaintingName); }
                else { PaintingNode = new TextLine("Peinture", string.Empty); }
                PaintingNode.Trad();
                Ag_Liste.Nodes.Add(PaintingNode);
            }

            // Redraw resumes before the layout is recalculated, so the sizes reflect the new rows.
            Ag_Liste.EndUpdate();

            Ag_Liste.RecalcLayout();
            Ag_Liste.Refresh();
        }

        #region Tradux
        bool ICustomTradItem.TradSubItems { get { return true; } }
        void ICustomTradItem.DoTrad()
        {
            // Retranslates every existing row in place, depth-first, instead of rebuilding from
            // the part.
            Ag_Liste.BeginUpdate();

            LineDetail.Trad(Ag_Liste.Nodes);

            Ag_Liste.EndUpdate();
        }
        #endregion







        private void Ag_DataSourceChange_Handler_Invoke()
        {
            Object_Changed_Handler();
        }
        private void Ag_CurrentItemChange_Handler_Invoke()
        {
            Object_Changed_Handler();
        }

        /// <summary>
        /// The node's Text holds the label and the added cell holds the value. propName keeps the
        /// untranslated key, so Trad can be repeated after any language change.
        /// </summary>
        private abstract class LineDetail : Node
        {
            private string propName;
            public string PropertyName { get { return propName; } }

            public string TradPropertyName
            {
                get { return Text; }
                // A colon is appended, so "Nom" shows as "Nom:".
                private set { Text = $"{value}:"; }
            }

            private Cell valueCell;
            private bool hasError;

            public string Value
            {
                get { return valueCell.Text; }
                protected set
                {
                    // Once an error is set, writes are ignored. This lets subclass SetVal calls
                    // during Trad leave the placeholder in place.
                    if (!hasError) { valueCell.Text = value; }
                }
            }

            public LineDetail(string propertyName)
            {
                propName = propertyName;

                TradPropertyName = propertyName;

                valueCell = new Cell();
                Cells.Add(valueCell);

                Expanded = true;
            }

            /// <summary>
            /// Relabels from the stored key, then reapplies the error placeholder in the current
            /// language.
            /// </summary>
            public virtual void Trad()
            {
                TradPropertyName = Traduction.TradWord(propName);
                SetVal();
            }

            public void SetError()
            {
                hasError = true;
                SetVal();
            }
            /// <summary>
            /// Private, so the SetVal methods in the subclasses hide it rather than override it.
            /// Only LineDetail calls this one.
            /// </summary>
            private void SetVal()
            {
                // The placeholder is the translated word wrapped in angle brackets.
                if (hasError) { valueCell.Text = $"<{Traduction.TradWord("Erreur")}>"; }
            }

            /// <summary>
            /// Children are translated before their parent, at every depth. Nodes that are not
            /// LineDetail are walked but not relabeled.
            /// </summary>
            public static void Trad(NodeCollection nodes)
            {
                foreach (Node child in nodes)
                {
                    Trad(child.Nodes);

                    if (child is LineDetail) { ((LineDetail)child).Trad(); }
                }
            }
        }
        private class TextLine : LineDetail
        {
            public TextLine(string propertyName, string value) : base(propertyName)
            {
                Value = value;
            }
        }
        /// <summary>
        /// Keeps the raw integer so the text can be rebuilt on every Trad.
        /// </summary>
        private class IntegerLine : LineDetail
        {
            private int intValue;

            public IntegerLine(string propertyName, int value) : base(propertyName)
            {
                intValue = value;
            }
            private void SetVal()
            {
                Value = $"{intValue}#";
            }
            public override void Trad()
            {
                base.Trad();
                SetVal();
            }
        }
        private class DoubleLine : LineDetail
        {
            private double doubleValue;
            private UnitConverter converter;

            /// <summary>
            /// Formats at once with the default Param.Unite. The three-argument overload then
            /// replaces the unit and formats again.
            /// </summary>
            public DoubleLine(string propertyName, double value) : base(propertyName)
            {
                converter = new UnitConverter();
                // Asks the converter for 2 decimals.
                converter.SP_Nb_Decimale = 2;
                converter.SP_Type = MeasurementType.Other;
                converter.SP_Unite = Param.Unite;
                doubleValue = value;
                SetVal();
            }
            public DoubleLine(string propertyName, double value, Unite unit) : this(propertyName, value)
            {
                converter.SP_Unite = unit;
                SetVal();
            }
            private void SetVal()
            {
                // The converter's output for the value, a space, then the translated unit label.
                Value = $"{converter.SetVal(doubleValue)} {Traduction.TradWord(converter.sLibUnit())}";
            }
            public override void Trad()
            {
                // The base call translates the label first. This SetVal then refreshes the unit
                // text, and the Value guard keeps an error placeholder if one is set.
                base.Trad();
                SetVal();
            }
        }
    }
}
