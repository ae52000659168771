/*
 * Builds a 3D preview mesh for a nesting stock object on a background worker. DoWork names and
 * registers an unnamed thread with the pool, runs the base work, then resets state, loads the
 * stock's profile mesh data, checks that it has triangles and vertices, and only then converts it
 * into an Eyeshot Mesh with its color. The fields _profileType, _profileItemMeshData and
 * _profileItem carry data between these steps and are cleared by InitializeData at the start of
 * each run. Exceptions from the modeling steps are stored in the exception field rather than
 * rethrown, and the result is exposed through ProfileItem.
 */
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using devDept.Eyeshot.Control;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using ValvoNia.UI;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Thread = System.Threading.Thread;
using Traduction = ValvoNia.Base.Traduction;


namespace ElnoRa.Graphics.WorkUnits
{
    public sealed class NestingStockPreviewWorkUnitMesh3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Null until ModelProfileItem builds a mesh, and set back to null by InitializeData at the
        /// start of every DoWork.
        /// </summary>
        internal Mesh ProfileItem
        {
            get { return _profileItem; }
        }

        // = Variable declaration
        private ProfileType _profileType;
        private MeshData _profileItemMeshData;
        private Mesh _profileItem;

        // =============
        // = Constructor
        public NestingStockPreviewWorkUnitMesh3D(ViewportEyeshot3D viewport) : base(viewport)
        {

        }

        #region " Methods "

        // = Methods
        // ==========

        #region " Work "

        #region " Virtual "

        #region " DoWork "

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            // Any error while naming or registering the thread is swallowed, so the preview still
            // runs.
            try
            {
                // Only an unnamed thread is renamed and added, and only when the pool's thread
                // list exists.
                if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
                {
                    Thread.CurrentThread.Name = "Ungroup";
                    ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Work);
                }
            }
            catch
            {
            }

            base.DoWork(worker, doWorkEventArgs);

            try
            {
                SetMode();
                InitializeData();


                #region " Model "
                // The && short-circuits, so CheckGraphicsData runs only after a successful load,
                // and RunModeling only after both succeed.
                if (LoadGraphicsData() && CheckGraphicsData())
                {
                    RunModeling();
                }
                #endregion " Model "

                // Reached whether or not modeling ran, so the completion text is shown even when
                // loading or checking returned false.
                SetProgressBarText(Traduction.TradWord("Terminé..."));
                RefreshProgressBar();
                
            }
            catch (Exception ex)
            {
                // The exception is kept for the caller instead of being rethrown; the finally
                // block still runs after this return.
                this.exception = ex;
                return;
            }
            finally
            {
                // Removal is keyed on the thread name set above and runs on success and on failure
                // alike.
                if (Thread.CurrentThread.Name == "Ungroup")
                {
                    ThreadPool.RemoveThread(Thread.CurrentThread);
                }
            }
        }

        #endregion " DoWork "

        #region " Changes "

        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            var result = base.GraphicsChanged(graphics);

            // = Object's cast
            if (!result && this.graphics is NestingStockObject && graphics is NestingStockObject)
            {
                var graphicsNo1 = (NestingStockObject)this.graphics;
                var graphicsNo2 = (NestingStockObject)graphics;

                return graphicsNo1 != graphicsNo2;
            }

            return result;
        }

        #endregion " Changes "


        #region " Initialization "

        protected internal override void InitializeData()
        {
            base.InitializeData();

            _profileType = ProfileType.Unknown;
            _profileItemMeshData = null;
            _profileItem = null;
        }
        #endregion " Initialization "


        #region " Loading "

        protected override bool LoadGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord("Chargement du résultat..."));
            // A false result from RefreshProgressBar, or a non-stock object, makes loading fail.
            if (RefreshProgressBar() && graphics.Type == ObjectType.NestingStock)
            {
                var stockObject = (NestingStockObject)graphics;
                // Entities must be non-null even though only StockProfileItem is read here.
                if (stockObject.Entities != null && stockObject.StockProfileItem != null)
                {
                    var profileItem = stockObject.StockProfileItem;
                    
                    _profileType = profileItem.GetProfileType();
                    _profileItemMeshData   = profileItem.Mesh;

                    return ( true);
                }
            }
            
            return false;
        }

        #endregion " Loading "

        #region " Checking "

        protected override bool CheckGraphicsData()
        {
            SetProgressBarText(Traduction.TradWord("Vérification du résultat..."));
            if (RefreshProgressBar() && _profileItemMeshData != null )
            {
                // A mesh with no triangles or no vertices is rejected, so no empty preview is
                // modeled.
                if (_profileItemMeshData.Triangles.Count == 0 || _profileItemMeshData.Vertices.Count == 0)
                {
                    return false;
                }
                
                // Adds one step to the progress total for the single modeling step, which
                // UpdateProgressBar in ModelProfileItem later consumes.
                pgbTotal ++;
                InitializeProgressBar(pgbTotal);

                return RefreshProgressBar();
            }

            return false;
        }
        #endregion " Checking "

        #region " Modeling "

        protected override void RunModeling()
        {
            #region " Entities "

            SetProgressBarText(Traduction.TradWord("Calcul du modèle..."));

            if (RefreshProgressBar() && viewport != null)
            {
                #region " Profile "
                ModelProfileItem();
                #endregion " Profile "

                #region " Purge of modelisation "
                IsCanceled();

                #endregion " Purge of modelisation "
            }
            #endregion " Entities "
        }

        private void ModelProfileItem()
        {
            if (_profileItemMeshData != null)
            {
                #region " Entity "
                // ElementData is required because its Color is read below.
                if (_profileItemMeshData.Vertices != null && _profileItemMeshData.Triangles != null && _profileItemMeshData.ElementData != null)
                {
                    _profileItem = EyeshotHelper.GetMesh(_profileItemMeshData);
                    if (_profileItem != null)
                    {
                        #region " Color "

                        // With Color.Empty the mesh keeps its default color method; otherwise, for
                        // example, an opaque red with transparency enabled becomes red with alpha
                        // 127, about half opaque.
                        if (_profileItemMeshData.ElementData.Color != Color.Empty)
                        {
                            _profileItem.ColorMethod = colorMethodType.byEntity;
                            _profileItem.Color       = _profileItemMeshData.ElementData.Color;

                            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                            {
                                _profileItem.Color       = Color.FromArgb(127, _profileItem.Color);
                            }
                        }
                        #endregion " Color "
                    }

                    // Called even when GetMesh returned null, so the progress step counted in
                    // CheckGraphicsData is still used up.
                    UpdateProgressBar();
                }

                #endregion " Entity "
            }
        }
        #endregion " Modeling "

        #endregion " Virtual "
        #endregion " Work "
        #endregion " Methods "
    }
}
