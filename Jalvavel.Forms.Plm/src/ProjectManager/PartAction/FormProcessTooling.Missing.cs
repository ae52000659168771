// The tooling-process dialog (in no part), written from its manager FormProcessToolingManager: one tree (advTree1) of the
// operations (scribing, marking, macro, and chamfer with its inner and outer branches), each a branch whose second cell
// shows the chosen process and whose children are the process options, checked as radio buttons; the OK/Cancel buttons
// of the state bar. The nodes' texts are the names of the processes they stand for (chosen; the manager translates them).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormProcessTooling : FormBaseDialog
    {
        private IContainer components;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal AdvTree advTree1;
        internal Node scribingProcessNode, undefinedScribingProcessNode, millingScribingProcessNode, PlasmaScribingProcessNode, inkjetScribingProcessNode, DotmarkingScribingProcessNode;
        internal Node markProcessNode, undefinedMarkProcessNode, punchingMarkProcessNode, scribingMarkProcessNode, leadcutMarkProcessNode, inkjetMarkProcessNode, DotmarkingMarkProcessNode;
        internal Node macroProcessNode, macroDefaultProcessNode, macroUndefinedProcessNode, macroOxycuttingProcessNode, macroPlasmaProcessNode, macroMillingProcessNode;
        internal Node chamferProcessNode;
        internal Node inlineChamferProcessNode, inlineChamferUndefinedProcessNode, inlineChamferOxycuttingProcessNode, inlineChamferPlasmaProcessNode, inlineChamferMillingProcessNode;
        internal Node outlineChamferProcessNode, outlineChamferUndefinedProcessNode, outlineChamferOxycuttingProcessNode, outlineChamferPlasmaProcessNode, outlineChamferMillingProcessNode;

        public FormProcessTooling()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private static Node Branch(string text, params Node[] options)
        {
            var node = new Node(text) { Expanded = true };
            node.Cells.Add(new Cell());
            node.Nodes.AddRange(options);
            return node;
        }

        private static Node Option(string text)
        {
            return new Node(text) { CheckBoxVisible = true, CheckBoxStyle = eCheckBoxStyle.RadioButton };
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOk = new ButtonItem { Name = "btnOk", Text = "Ok", ButtonStyle = eButtonStyle.ImageAndText, ItemAlignment = eItemAlignment.Far };
            this.btnCancel = new ButtonItem { Name = "btnCancel", Text = "Cancel", ButtonStyle = eButtonStyle.ImageAndText, ItemAlignment = eItemAlignment.Far };
            this.advTree1 = new AdvTree();
            this.scribingProcessNode = Branch("Scribing",
                this.undefinedScribingProcessNode = Option("Undefined"),
                this.millingScribingProcessNode = Option("Milling"),
                this.PlasmaScribingProcessNode = Option("Plasma"),
                this.inkjetScribingProcessNode = Option("Inkjet"),
                this.DotmarkingScribingProcessNode = Option("DotMarking"));
            this.markProcessNode = Branch("Marking",
                this.undefinedMarkProcessNode = Option("Undefined"),
                this.punchingMarkProcessNode = Option("Punching"),
                this.scribingMarkProcessNode = Option("Scribing"),
                this.leadcutMarkProcessNode = Option("Leadcut"),
                this.inkjetMarkProcessNode = Option("Inkjet"),
                this.DotmarkingMarkProcessNode = Option("DotMarking"));
            this.macroProcessNode = Branch("Macro",
                this.macroDefaultProcessNode = Option("Default"),
                this.macroUndefinedProcessNode = Option("Undefined"),
                this.macroOxycuttingProcessNode = Option("Oxycutting"),
                this.macroPlasmaProcessNode = Option("Plasma"),
                this.macroMillingProcessNode = Option("Milling"));
            this.chamferProcessNode = Branch("Chamfer",
                this.inlineChamferProcessNode = Branch("Inline chamfer",
                    this.inlineChamferUndefinedProcessNode = Option("Undefined"),
                    this.inlineChamferOxycuttingProcessNode = Option("Oxycutting"),
                    this.inlineChamferPlasmaProcessNode = Option("Plasma"),
                    this.inlineChamferMillingProcessNode = Option("Milling")),
                this.outlineChamferProcessNode = Branch("Outline chamfer",
                    this.outlineChamferUndefinedProcessNode = Option("Undefined"),
                    this.outlineChamferOxycuttingProcessNode = Option("Oxycutting"),
                    this.outlineChamferPlasmaProcessNode = Option("Plasma"),
                    this.outlineChamferMillingProcessNode = Option("Milling")));
            ((ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            this.stateBar.Items.AddRange(new BaseItem[] { this.btnOk, this.btnCancel });
            this.stateBar.Location = new Point(0, 400);
            this.stateBar.Size = new Size(420, 42);
            this.advTree1.Columns.Add(new DevComponents.AdvTree.ColumnHeader("Operation"));
            this.advTree1.Columns.Add(new DevComponents.AdvTree.ColumnHeader("Process"));
            this.advTree1.Nodes.AddRange(new[] { this.scribingProcessNode, this.markProcessNode, this.macroProcessNode, this.chamferProcessNode });
            this.advTree1.Dock = DockStyle.Fill;
            this.advTree1.Name = "advTree1";
            this.pnlPrincipal.Controls.Add(this.advTree1);
            this.pnlPrincipal.Size = new Size(420, 400);
            this.ClientSize = new Size(420, 442);
            this.Name = "FormProcessTooling";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
