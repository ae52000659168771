/*
 * Builds the 3D assembly preview as a background job. DoWork registers the worker thread, lets the
 * base prepare, and picks a modeling mode. It then resets the per-run data, loads and checks the
 * graphics data, and runs either a full build or one of two partial steps. The partial steps share
 * state across calls: the first step starts from fresh dictionaries and sets partialView, while
 * the last step keeps those dictionaries and clears partialView, so PartialFirstStep has to run
 * before PartialLastStep. Errors are kept in the exception field instead of being thrown.
 */
#region

using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Tools;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using Thread = System.Threading.Thread;

#endregion

namespace ElnoRa.Graphics.WorkUnits
{
	/// <summary>
	/// 	Gestion du graphique 3D de preview pour la partie assemblage.
	/// </summary>
	public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
	{
		#region Field
		
		/// <summary>
		/// Per-run caches keyed by an int. InitializeData recreates them empty in Full and
		/// PartialFirstStep modes and leaves them as they are in PartialLastStep, so the last
		/// partial step sees whatever the first step stored.
		/// </summary>
		private Dictionary<int, bool>								partFlags = null;
		private Dictionary<int, ProfileType>						profileTypes = null;
		private Dictionary<int, SolidData>							profileSolids = null;
		private Dictionary<int, SolidCollectionData>				outlineSolids = null;
		private Dictionary<int, SolidCollectionData>				outlinePreviews = null;
		private Dictionary<int, SolidCollectionData>				bottomCutSolids = null;
		private Dictionary<int, SolidCollectionData>				bottomCutPreviews = null;
		private Dictionary<int, SolidCollectionData>				outlineCutSolids = null;
		private Dictionary<int, SolidCollectionData>				outlineCutPreviews = null;
		private Dictionary<int, SolidCollectionData>				inlineCutSolids = null;
		private Dictionary<int, SolidCollectionData>				inlineCutPreviews = null;
		private Dictionary<int, SolidCollectionData>				holeSolids = null;
		private Dictionary<int, SolidCollectionData>				holePreviews = null;
		private Dictionary<int, SolidCollectionData>				millingSolids = null;
		private Dictionary<int, SolidCollectionData>				millingPreviews = null;
		/// <summary>
		/// Loaded base data. InitializeData sets each of these fields to null in Full and
		/// PartialFirstStep modes, so they hold nothing until they are filled again.
		/// </summary>
		private SolidCollectionData									assemblySolids = null;
		private Dictionary<int, Solid>								parts;
		private Dictionary<int, List<Entity>>						cuts = null;
		private Dictionary<int, List<Entity>>						macros = null;
		private Dictionary<int, List<Entity>>						outlines = null;
		private Dictionary<int, List<Entity>>						inlines = null;
		private Dictionary<int, List<Entity>>						chamfers = null;
		private Dictionary<int, List<Entity>>						scribings = null;
		private Dictionary<int, List<Entity>>						holes = null;
		private Dictionary<int, List<Entity>>						millings = null;
		private Dictionary<int, List<Entity>>						leadcuts = null;
		private Dictionary<int, List<Entity>>						toolpaths = null;
		private Dictionary<int, List<Entity>>						markings = null;
		private Dictionary<int, List<Entity>>						folds = null;
		private List<Entity>										welds = null;

		// The other pieces name this field as the obfuscated build did (ln = markings).
		private Dictionary<int, List<Entity>> ln { get { return markings; } set { markings = value; } }
		
		#endregion




		#region Properties

		/// <summary>
		/// These read-only properties hand out the field references themselves, not copies, and
		/// return null after a reset until the data is loaded again.
		/// </summary>
		internal Dictionary<int, Solid> Parts
		{
			get { return parts; }
		}

		internal Dictionary< int, List< Entity > > Cuts
		{
			get { return cuts; }
		}

		internal Dictionary< int, List< Entity > > Macros
		{
			get { return macros; }
		}

		internal Dictionary< int, List< Entity > > Outlines
		{
			get { return outlines; }
		}

		internal Dictionary< int, List< Entity > > Inlines
		{
			get { return inlines; }
		}

		internal Dictionary< int, List< Entity > > Chamfers
		{
			get { return chamfers; }
		}

		internal Dictionary< int, List< Entity > > Scribings
		{
			get { return scribings; }
		}

		internal Dictionary< int, List< Entity > > Holes
		{
			get { return holes; }
		}

		internal Dictionary< int, List< Entity > > Millings
		{
			get { return millings; }
		}

		internal Dictionary< int, List< Entity > > Leadcuts
		{
			get { return leadcuts; }
		}

		internal Dictionary< int, List< Entity > > Toolpaths
		{
			get { return toolpaths; }
		}

		internal Dictionary< int, List< Entity > > Markings
		{
			get { return markings; }
		}

		internal Dictionary< int, List< Entity > > Folds
		{
			get { return folds; }
		}

		internal List< Entity > Welds
		{
			get { return welds; }
		}

		#endregion




        #region Constructors & Destructor

		/// <summary>
		/// 	Créer une nouvelle zone de gestion du graphique 3D de preview pour la partie assemblage.
		/// </summary>
		public AssemblyPreviewWorkUnitSolid3D( ViewportEyeshot3D viewport )
			: base( viewport ) { }

        #endregion




        #region Methods
		
        #region Preview Control Methods

        public override void DoWork( BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs )
        {
            #region Acces

			// The thread is named and registered as a Preview3D thread only if it has no name yet
			// and ThreadList is not null. Any exception here is swallowed so the preview work
			// still goes ahead.
			try
			{
				if ( string.IsNullOrEmpty( Thread.CurrentThread.Name ) &&
					 ThreadPool.ThreadList != null )
				{
					Thread.CurrentThread.Name = AllStrings.ih( bg.bu( 11414 ) );

					ThreadPool.AddThread( Thread.CurrentThread, ThreadType.Preview3D );
				}
			}
			catch
			{
				// ignored
			}
			
			#endregion

			// The base work runs before SetMode and the data steps below.
			base.DoWork( worker, doWorkEventArgs );

			try
			{
				// SetMode has to come before InitializeData, because InitializeData reads mode to
				// decide whether to reset the caches.
				SetMode();
				
				#region Donnees

				InitializeData();

				#region Chargement

				// If loading or checking returns false, no modeling step runs, but the progress
				// bar text below is still set and refreshed.
				if ( LoadGraphicsData() )
				{
					if ( CheckGraphicsData() )
					{
						switch ( mode )
						{
							case ModelingMode.Full:
							{
								RunModeling();
								
								break;
							}
							case ModelingMode.PartialFirstStep:
							{
								RunStartPartialModeling();
								
								// partialView changes only after the step returns normally. An
								// exception thrown inside the step leaves partialView at its
								// previous value.
								partialView = true;
								
								break;
							}
							case ModelingMode.PartialLastStep:
							{
								RunEndPartialModeling();
								
								partialView = false;

								break;
							}
						}
					}
				}

				#endregion
				
				#endregion
				
				SetProgressBarText( Traduction.TradWord( AllStrings.ih( bg.bu( 11511 ) ) ) );
				RefreshProgressBar();
			}
			catch ( Exception er )
			{
				// The exception does not leave DoWork. It is kept in the exception field so it can
				// be read once the work has ended.
				exception = er;
			}
			finally
			{
				#region Fin

				// Removal is decided by the thread name given above, so a named thread is taken
				// out of the pool even when the work threw.
				if ( Thread.CurrentThread.Name == AllStrings.ih( bg.bu( 11414 ) ) )
				{
					ThreadPool.RemoveThread( Thread.CurrentThread );
				}

				#endregion
			}
		}

        /// <summary>
        /// Example: the base reports no change, the current graphics is ProjectPreviewObject A and
        /// the new one is ProjectPreviewObject B, and A != B holds, so the result is true. If
        /// either object is another type, only the base result counts.
        /// </summary>
        protected internal override bool GraphicsChanged( GraphicsObject graphics )
        {
            //
            //	Une reinitialisation très très large
            //
            
            return base.GraphicsChanged( graphics ) || this.graphics is ProjectPreviewObject current && graphics is ProjectPreviewObject other && current != other;
        }

        #endregion
        
        #region Data Methods

        protected internal override void InitializeData()
        {
	        base.InitializeData();
	        
	        #region Donnees

	        // PartialLastStep skips both resets so it can finish from the data the first step
	        // built.
	        if ( mode == ModelingMode.Full ||
                 mode == ModelingMode.PartialFirstStep )
	        {
		        #region Donnees locales

		        profileTypes = new Dictionary< int, ProfileType >();
		        partFlags = new Dictionary< int, bool >();
		        profileSolids = new Dictionary< int, SolidData >();
		        outlineSolids = new Dictionary< int, SolidCollectionData >();
		        outlinePreviews = new Dictionary< int, SolidCollectionData >();
		        bottomCutSolids = new Dictionary< int, SolidCollectionData >();
		        bottomCutPreviews = new Dictionary< int, SolidCollectionData >();
		        outlineCutSolids = new Dictionary< int, SolidCollectionData >();
		        outlineCutPreviews = new Dictionary< int, SolidCollectionData >();
		        inlineCutSolids = new Dictionary< int, SolidCollectionData >();
		        inlineCutPreviews = new Dictionary< int, SolidCollectionData >();
		        holeSolids = new Dictionary< int, SolidCollectionData >();
		        holePreviews = new Dictionary< int, SolidCollectionData >();
		        millingSolids = new Dictionary< int, SolidCollectionData >();
		        millingPreviews = new Dictionary< int, SolidCollectionData >();

		        #endregion

		        #region Donnees des bases

		        // Nulling these fields forces the next load to fill them again, and until then the
		        // properties above return null.
		        assemblySolids = null;
		        parts = null;
		        cuts = null;
		        macros = null;
		        outlines = null;
		        inlines = null;
		        chamfers = null;
		        scribings = null;
		        holes = null;
		        millings = null;
		        leadcuts = null;
		        toolpaths = null;
		        markings = null;
		        folds = null;
		        welds = null;

		        #endregion
	        }
			
			#endregion
        }

        #endregion

        #endregion
    }
}
