/*
 * Builds a 3D preview mesh of a nesting remain on a background worker. DoWork registers the
 * thread, then runs the steps in order: SetMode, InitializeData, LoadGraphicsData,
 * CheckGraphicsData and RunModeling, each able to stop the chain on cancel or bad data. The
 * remain's MeshData is cached by the load step, validated, and turned into an Eyeshot Mesh that
 * Remain exposes. GraphicsChanged decides whether a new graphics object needs a fresh run.
 */
using System;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ElnoRa.Graphics.Viewports;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using DevComponents.DotNetBar;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using ValvoNia.Base;
using ValvoNia.Base.Threading;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using ValvoNia.Cad;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed class NestingRemainPreviewWorkUnitMesh3D : PreviewWorkUnit3D
    {
        private MeshData MeshData;
        private Mesh mesh;

        /// <summary>
        /// Null until ImportMesh builds a mesh, and reset to null at each run's InitializeData.
        /// </summary>
        internal Mesh Remain { get { return mesh; } }

        public NestingRemainPreviewWorkUnitMesh3D(ViewportEyeshot3D viewport) : base(viewport) { }

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // The thread is named and registered only if it has no name yet and the pool list
                // exists; any failure here is swallowed so the preview still runs.
                if (String.IsNullOrEmpty(System.Threading.Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
                {
                    System.Threading.Thread.CurrentThread.Name = eu.bst(7519);
                    ThreadPool.AddThread(System.Threading.Thread.CurrentThread, ThreadType.PreviewPartWorks);
                }
            }
            catch { }
            base.DoWork(worker, doWorkEventArgs);
            try
            {
                SetMode();
                InitializeData();
                if (LoadGraphicsData() == true)
                {
                    if (CheckGraphicsData() == true) RunModeling();
                }
                SetProgressBarText(Traduction.TradWord(eu.bst(7830)));
                RefreshProgressBar();
            }
            catch (Exception e)
            {
                // Errors are stored in the base field rather than thrown, so the worker completes
                // and the caller reads the exception afterwards.
                exception = e;
            }
            finally
            {
                // Only a thread carrying this unit's own name is removed, so a thread named
                // elsewhere stays registered.
                if (System.Threading.Thread.CurrentThread.Name == eu.bst(7519))
                {
                    ThreadPool.RemoveThread(System.Threading.Thread.CurrentThread);
                }
            }
        }

        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            bool changed = base.GraphicsChanged(graphics);
            // When the base sees no change, two NestingRemainObject instances are compared with
            // their == operator; any other type pairing counts as unchanged.
            if (changed == false)
            {
                if (this.graphics is NestingRemainObject && graphics is NestingRemainObject)
                {
                    NestingRemainObject nsThis = (NestingRemainObject)this.graphics;
                    NestingRemainObject nsGraphics = (NestingRemainObject)graphics;
                    return !(nsThis == nsGraphics);
                }
                return false;
            }
            return changed;
        }

        protected internal override void InitializeData()
        {
            base.InitializeData();
            // Clearing both caches keeps a failed run from leaving the previous remain's mesh
            // visible.
            MeshData = null;
            mesh = null;
        }

        protected override bool LoadGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord(eu.bst(7929)));
            if (RefreshProgressBar() == false) return false;
            // The remain is read only when the type is NestingPart, Entities is set and Remain is
            // set; otherwise loading fails and modeling is skipped.
            if (graphics.Type == ObjectType.NestingPart)
            {
                NestingRemainObject nesting = (NestingRemainObject)graphics;
                if (nesting.Entities != null)
                {
                    if (nesting.Remain != null)
                    {
                        NestingRemainGraphics prt = nesting.Remain;
                        MeshData = prt.Mesh;
                        if (IsCanceled() == true) return false;
                        return true;
                    }
                }
            }
            return false;
        }

        protected override bool CheckGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord(eu.bst(7797)));
            if (RefreshProgressBar() == false) return false;
            if (MeshData != null)
            {
                // An empty mesh has nothing to draw, so it ends the run before the progress bar
                // grows.
                if (MeshData.Triangles.Count == 0 || MeshData.Vertices.Count == 0) return false;
                // Adds one step for the import; for example a total of 3 becomes 4, and
                // ImportMesh's UpdateProgressBar call reports that step.
                pgbTotal++;
                InitializeProgressBar(pgbTotal);
                if (IsCanceled() == true) return false;
                return RefreshProgressBar();
            }
            return false;
        }

        protected override void RunModeling()
        {
            SetProgressBarText(Traduction.TradWord(eu.bst(7762)));
            if (RefreshProgressBar() == false) return;
            if (viewport != null)
            {
                ImportMesh();
                IsCanceled();
            }
        }

        private void ImportMesh()
        {
            if (MeshData != null && MeshData.Vertices != null && MeshData.Triangles != null && MeshData.ElementData != null)
            {
                mesh = EyeshotHelper.GetMesh(MeshData);
                if (mesh != null)
                {
                    // A Color.Empty colour leaves the mesh's default colouring; any other colour
                    // is applied per entity so it overrides layer colour.
                    if (MeshData.ElementData.Color != System.Drawing.Color.Empty)
                    {
                        mesh.ColorMethod = colorMethodType.byEntity;
                        mesh.Color = MeshData.ElementData.Color;
                        if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                        {
                            // Keeps the RGB and sets alpha to 127, so red (255,0,0) becomes
                            // (127,255,0,0), about half opaque.
                            mesh.Color = Color.FromArgb(127, mesh.Color);
                        }
                    }
                }
                UpdateProgressBar();
            }
        }
    }
}
