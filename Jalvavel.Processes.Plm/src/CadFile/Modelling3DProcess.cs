using System;
using System.Collections.Generic;
using System.Drawing;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Base of the processes that load a table's 3D model in a hidden preview control and work on
    /// its viewport (STEP/WebGL export, bounding box). No piece of the commit holds this version;
    /// it is written from its subclasses (CadFile, WebGL, ComputeAssemblyBoundingBox) and from
    /// ValvoNia.Services.Cad's Modelling3DProcess (its sibling version).
    /// </summary>
    public abstract class Modelling3DProcess<T> : ApplicationProcess where T : SOLVEVAN_Cam3DTableItem
    {
        protected T row;
        protected Modelling3DOptions options;
        protected GraphicControl control;
        protected IGraphicViewport viewport;

        public override string Name => "Modelling 3D";
        public override string Text => "Usinage 3D";

        protected Modelling3DProcess(T row, Modelling3DOptions options = null)
        {
            this.row = row;
            this.options = options;
        }

        protected abstract void CreateViewport3D();
        protected abstract void SetGraphics(GraphicsObject graphics);
        protected abstract GraphicEntityErrorType CheckGraphics(GraphicsObject graphics);
        protected abstract void DoAction();

        protected override void OnRun(RunParam<object, object> param)
        {
            try
            {
                OnLog(LogEventType.Info, "Démarrage du programme", "");

                ReadOptions();
                ReadParams(param);

                OnStarted(Traduction.TradWord("Modelisation"));

                if (Cancel) throw new OperationCanceledException();

                if (row == null) throw new ArgumentNullException();

                // The graphics of the table's first row: a part, an assembly preview or a nesting,
                // as its row manager builds them.
                GraphicsObject graphics = GetGraphics();

                GraphicEntityErrorType error = CheckGraphics(graphics);
                if (error != GraphicEntityErrorType.None) throw new InvalidOperationException(error.GetTrad());

                OnInvokeMethod(BuildPreviewControl);
                if (Cancel) throw new OperationCanceledException();

                SetControlOptions();
                CreateViewport3D();
                if (control != null) viewport = control.GetActivatedViewport();
                if (Cancel) throw new OperationCanceledException();

                SetGraphics(graphics);
                if (Cancel) throw new OperationCanceledException();

                DoAction();

                UpdateParams(param);

                OnCompleted();
            }
            catch (Exception ex)
            {
                OnLog(ex, "Erreur");
                OnAborted(ex);
            }
        }

        public override void Dispose()
        {
            if (control != null)
            {
                OnInvokeMethod(() =>
                {
                    control.ClearGraphics();
                    control.Deactivate();
                    control.Dispose();
                });
                control = null;
            }
            viewport = null;
            base.Dispose();
        }

        protected virtual GraphicsObject GetGraphics()
        {
            List<SOLVEVAN_Cam3DRowItem> rows = row.GetItemRows();
            if (rows == null || rows.Count == 0) return null;

            SOLVEVAN_Cam3DRowManager manager = rows[0].GetCam3DRowManager();
            if (manager == null) return null;

            manager.UpdateGraphics();
            return manager.Graphics;
        }

        protected virtual void ReadOptions()
        {
            if (options == null) options = new Modelling3DOptions();
        }

        /// <summary>
        /// The toolings asked for in the options are drawn as real solids (custom modelling mode).
        /// </summary>
        protected virtual void SetControlOptions()
        {
            if (control == null || options == null) return;

            var modelingOptions = control.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions;
            modelingOptions.SolidsMode = SolidsMode.Custom;
            modelingOptions.ShowRealProfileSolids = options.RealProfiles;
            modelingOptions.ShowRealHolesSolids = options.AddHoles && !options.AddHolesAsWire;
            modelingOptions.ShowRealMarkingsSolids = options.AddMarkingTexts;
            modelingOptions.ShowRealScribingsSolids = options.AddScribings;
            modelingOptions.ShowRealPocketingsSolids = options.AddPocketings;
        }

        protected virtual void ReadParams(RunParam<object, object> param)
        {
        }

        protected virtual void UpdateParams(RunParam<object, object> param)
        {
        }

        private void BuildPreviewControl()
        {
            control = new PreviewControl();
            control.Initialize();
            control.CreateControl();
            control.Size = new Size(300, 300);
            control.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous = false;
        }
    }
}
