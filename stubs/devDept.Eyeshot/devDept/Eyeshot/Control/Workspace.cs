// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// This is the stand-in's piece of the partial class Workspace; the piece that came with the commit is
// devDept/src/Eyeshot/Control/Workspace.cs.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Control.Mouse3D;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        internal readonly SelectionBuffer htb = new SelectionBuffer();

        internal Document ownedDocument = new Document();

        internal WorkspacePrintDocument printDocument = new WorkspacePrintDocument();

        /// <summary>The viewports.</summary>
        internal readonly List<Viewport> jjo = new List<Viewport>();

        /// <summary>Set when no job is running; jobs wait on it.</summary>
        internal readonly EventWaitHandle gne = new ManualResetEvent(true);

        /// <summary>The size the viewports are redrawn at.</summary>
        internal int hsz;

        internal int hta;

        /// <summary>Raised after a viewport has been refreshed.</summary>
        internal EventHandler gkd;

        /// <summary>The 3D mouse speed menu.</summary>
        internal ToolStripItem gff = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem RotateMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem Mouse3DEnabledMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem AutoCenterMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem CenterNeverMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem CenterWhenRotatingMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem CenterAlwaysMenuItem = new ToolStripMenuItem();

        internal readonly ToolStripMenuItem LockHorizonMenuItem = new ToolStripMenuItem();

        public Document Document
        {
            get
            {
                ownedDocument.workspace = this;
                return ownedDocument;
            }
        }

        /// <summary>The side of the square picked around the cursor, in pixels.</summary>
        public int PickBoxSize { get; set; } = 5;

        public actionType ActionMode { get; set; }

        /// <summary>True while the view is being dragged.</summary>
        public bool Moving { get; internal set; }

        public Mouse3DSettings Mouse3D { get; } = new Mouse3DSettings();

        /// <summary>The active viewport; a workspace without one gets one.</summary>
        internal Viewport hhe()
        {
            if (jjo.Count == 0)
                jjo.Add(new Viewport());
            return jjo[0];
        }

        /// <summary>Readies the scene for a job. Nothing to ready in the stand-in.</summary>
        internal void hhm()
        {
        }

        /// <summary>Closes the blocks opened for editing. The stand-in opens none.</summary>
        public void ResetOpenBlocks(bool updateScene)
        {
        }

        /// <summary>Raised when a job that the workspace ran has completed.</summary>
        public event System.EventHandler<devDept.WorkCompletedEventArgs> WorkCompleted;

        /// <summary>Runs the job at once, then tells of its completion unless it failed or was cancelled.</summary>
        public void StartWork(WorkUnit work)
        {
            work.EndedShort = false;
            work.DoWork();
            if (!work.EndedShort)
                WorkCompleted?.Invoke(this, new devDept.WorkCompletedEventArgs(work));
        }

        /// <summary>Refreshes the view after a redraw. The renderer is a plain stand-in.</summary>
        internal void gsh()
        {
            Invalidate();
        }

        /// <summary>True when the entity is shown in the viewport.</summary>
        internal bool hde(Entity entity, Viewport viewport)
        {
            return entity.Visible;
        }

        /// <summary>True when the entity is shown.</summary>
        internal static bool ahxo(Entity entity, Viewport viewport, LayerKeyedCollection layers, MaterialKeyedCollection materials, Block block)
        {
            return entity.Visible;
        }

        /// <summary>Sets the control's cursor.</summary>
        internal void heg(cursorType cursor)
        {
            switch (cursor)
            {
                case cursorType.Pan:
                    Cursor = Cursors.SizeAll;
                    break;
                case cursorType.Zoom:
                    Cursor = Cursors.SizeNS;
                    break;
                case cursorType.Select:
                    Cursor = Cursors.Cross;
                    break;
                case cursorType.Wait:
                    Cursor = Cursors.WaitCursor;
                    break;
                default:
                    Cursor = Cursors.Default;
                    break;
            }
        }

        /// <summary>The cursor of the current action.</summary>
        internal cursorType hfb()
        {
            switch (ActionMode)
            {
                case actionType.Pan:
                    return cursorType.Pan;
                case actionType.Zoom:
                case actionType.ZoomWindow:
                    return cursorType.Zoom;
                case actionType.Rotate:
                    return cursorType.Rotate;
                case actionType.None:
                    return cursorType.Default;
                default:
                    return cursorType.Select;
            }
        }
    }
}
