/*
 * Builds the Eyeshot entities for a 3D assembly preview on a background worker. DoWork registers
 * the thread, resets state, then runs LoadGraphicsData, CheckGraphicsData and a modeling pass
 * chosen by the mode. Loading copies each part's graphics data from a ProjectPreviewObject into
 * source dictionaries keyed by the part item key, taking deformed or flat variants according to
 * that part's mesh. Checking rejects the whole run when a mesh is empty or a solid has the wrong
 * kind, and adds one progress step per mesh and per solid. The Model methods then turn each source
 * dictionary into a matching entity dictionary, which the internal properties expose. In partial
 * mode the PartialFirstStep run (meshes and profile breps) must come before the PartialLastStep
 * run (crad solids and welds) on the same instance, because InitializeData leaves all data
 * untouched in the last step.
 */
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;

using ThreadPool = ValvoNia.Base.Threading.ThreadPool;
using ObjectType = Jalvavel.Graphics.ObjectType;
using DeformationState = Jalvavel.Graphics.DeformationState;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// This <code>WorkUnit</code> is used in previews for assemblies of projects.
    /// It consists of 5 parts:
    /// <list type="number">
    /// <item>Loading of graphics data</item>
    /// <item>Checking graphics data</item>
    /// <item>Modeling of part meshes and profile breps</item>
    /// <item>Modeling of crad graphics</item>
    /// <item>Modeling of welds</item>
    /// </list>
    /// </summary>
    public sealed partial class AssemblyPreviewWorkUnitMesh3D : PreviewWorkUnit3D
    {
		#region 1.2. Objects, Fields and Properties
		/// <summary>
		/// Profile type of each part item.
		/// </summary>
		private Dictionary<int, ProfileType> profileTypes;

        /// <summary>
		/// Mesh data of each part item (deformed if available).
		/// </summary>
		private Dictionary<int, MeshData> meshes;

        /// <summary>
		/// Scribing solid data of each part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> scribingSolids;

        /// <summary>
		/// Hole solid data of each part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> holeSolids;

        /// <summary>
		/// Milling solid data of each part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> millingSolids;

        /// <summary>
		/// Leadcut solid data of each part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> leadcutSolids;

        /// <summary>
		/// Toolpath solid data of each part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> toolpathSolids;

        /// <summary>
		/// Marking solid data of each part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> markingSolids;

        /// <summary>
		/// Fold solid data of each non-deformed part item.
		/// </summary>
		private Dictionary<int, SolidCollectionData> foldSolids;

        /// <summary>
		/// Origin point data of each non-deformed part item.
		/// </summary>
		private Dictionary<int, PointData> origins;

        /// <summary>
		/// Profile brep data of each part item.
		/// </summary>
		private Dictionary<int, BrepData> profileBreps;

        /// <summary>
		/// Weld solid data of the assembly.
		/// </summary>
		private SolidCollectionData weldSolids;

        /// <summary>
		/// Eyeshot mesh of each part item.
		/// </summary>
		private Dictionary<int, Mesh> parts;

        /// <summary>
		/// Scribing eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> scribings;

        /// <summary>
		/// Hole eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> holes;

        /// <summary>
		/// Milling eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> millings;

        /// <summary>
		/// Leadcut eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> leadcuts;

        /// <summary>
		/// Toolpath eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> toolpaths;

        /// <summary>
		/// Marking eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> markings;

        /// <summary>
		/// Fold eyeshot entities of each part item.
		/// </summary>
		private Dictionary<int, List<Entity>> folds;

        /// <summary>
		/// Profile eyeshot breps of each part item.
		/// </summary>
		private Dictionary<int, Brep> breps;

        /// <summary>
		/// Weld eyeshot entities of the assembly.
		/// </summary>
		private List<Entity> welds;

		/// <summary>
		/// Eyeshot meshes of part items.
		/// </summary>
		internal Dictionary<int, Mesh> Parts
		{
			// Returns the field itself, so callers see the same dictionary the work unit fills. It
			// is null after InitializeData in Full or PartialFirstStep mode until ModelParts
			// creates it, and a cancelled or stopped run can leave it with fewer keys than meshes.
			get { return parts; }
		}

		/// <summary>
		/// Scribing eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Scribings
		{
			// Null until ModelScribings runs; in partial mode RunEndPartialModeling only reaches
			// it when parts is already set.
			get { return scribings; }
		}

		/// <summary>
		/// Hole eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Holes
		{
			get { return holes; }
		}

		/// <summary>
		/// Milling eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Millings
		{
			get { return millings; }
		}

		/// <summary>
		/// Leadcut eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Leadcuts
		{
			get { return leadcuts; }
		}

		/// <summary>
		/// Toolpath eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Toolpaths
		{
			get { return toolpaths; }
		}

		/// <summary>
		/// Marking eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Markings
		{
			get { return markings; }
		}

		/// <summary>
		/// Fold eyeshot entities of part items.
		/// </summary>
		internal Dictionary<int, List<Entity>> Folds
		{
			get { return folds; }
		}

		/// <summary>
		/// Profile eyeshot breps of part items.
		/// </summary>
		internal Dictionary<int, Brep> Breps
		{
			// Filled by ModelBreps only when profile breps were loaded. LoadGraphicsData loads
			// them only while Param.ComplexPartManagement is set; otherwise this stays null.
			get { return breps; }
		}

		/// <summary>
		/// Weld eyeshot entities of the assembly.
		/// </summary>
		internal List<Entity> Welds
		{
			// A single list for the whole assembly rather than one per part key; null unless weld
			// solids were loaded and ModelWelds ran.
			get { return welds; }
		}
		#endregion
		#region 2.1. Constructors
		/// <summary>
		/// Initializes an instance of <code>AssemblyPreviewWorkUnitMesh3D</code> class with a given viewport.
		/// </summary>
		/// <param name="viewport">Viewport where a graphics instance is supposed to be modeled</param>
		/// <remarks>
		/// The base class contructor is called to preset base class properties using the given viewport.
		/// </remarks>
		public AssemblyPreviewWorkUnitMesh3D(ViewportEyeshot3D viewport) : base(viewport)
		{
		}
		#endregion
		#region 4.1. Work
		#region 4.1.1. For BackgroundWorker
		/// <summary>
		/// For a given background worker and for given argument. Registers the modeling thread,
		/// sets modeling mode, initializes data, loads and checks graphics data and runs the modeling
		/// method dedicated to the current mode. Calls methods <code>SetMode</code>,
		/// <code>InitializeData</code>, <code>LoadGraphicsData</code> and <code>CheckGraphicsData</code>.
		/// </summary>
		/// <param name="worker">Specified background worker</param>
		/// <param name="doWorkEventArgs">Work input and output arguments</param>
		/// <remarks>
		/// If an error is risen in any of called methods, it is catched here and stored in <code>exception</code> for master thread
		/// to know that the error has occured and to do necessary actions.<br /><br />
		/// For mode Full, <code>RunModeling</code> is called; for mode PartialFirstStep, <code>RunStartPartialModeling</code> is called;
		/// for mode PartialLastStep, <code>RunEndPartialModeling</code> is called.
		/// </remarks>
		public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
		{
			// Holds the enum's default value until the mode is copied in after loading and
			// checking succeed; only the switch below reads it.
			ModelingMode currentMode = new ModelingMode();

			// Registration is wrapped so that any failure while naming or adding the thread is
			// swallowed and the work still goes on.
			try
			{
				#region 3.2. DoWork on Thread
				// A thread is named and registered as a modeling thread only when it has no name
				// yet and the pool has a thread list; otherwise it is left as it is.
				if (String.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
				{
					Thread.CurrentThread.Name = Text.eez("23\\29\\17\\1a");
					ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Modeling);
				}
				#endregion
			}
			catch { }

			// Runs outside both try blocks, so an exception it throws leaves DoWork directly
			// instead of being stored in exception.
			base.DoWork(worker, doWorkEventArgs);

			try
			{
				#region 3.3. Set mode and initialize data
				// SetMode must run before InitializeData, LoadGraphicsData and CheckGraphicsData,
				// because each of them branches on mode.
				SetMode();
				InitializeData();
				#endregion
				#region 3.4. Graphics data processing
				// Modeling runs only when both loading and checking return true. A false from
				// either skips straight to the final progress text, so a rejected or cancelled run
				// still ends with that text and a refreshed bar.
				if (LoadGraphicsData() == true)
				{
					if (CheckGraphicsData() == true)
					{
						#region 3.5. Modeling process
						currentMode = mode;
						switch (currentMode)
						{
							case ModelingMode.Full:
							{
								#region 3.5.1. Full modeling (without breaks, in only one go)
								RunModeling();
								break;
								#endregion
							}

							case ModelingMode.PartialFirstStep:
							{
								#region 3.5.2. Partial modeling
								RunStartPartialModeling();
								// partialView records that only the first half has been modeled.
								// The last step sets it back to false after RunEndPartialModeling
								// returns, whether or not that step was cancelled.
								partialView = true;
								break;
								#endregion
							}

							case ModelingMode.PartialLastStep:
							{
								#region 3.5.3. Partial modeling
								RunEndPartialModeling();
								partialView = false;
								break;
								#endregion
							}
						}
						#endregion
					}
				}
				#endregion
                #region 3.9. Finishing and goodbye
                SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\5e\\5e\\31\\f\\16\\1c")));
                RefreshProgressBar();
                #endregion
            }
            catch (Exception ex)
            {
	            #region 3.10 Exception
	            // Any exception from mode setting, initialization, loading, checking or modeling
	            // ends the work here. Entity dictionaries filled up to that point are kept as they
	            // are.
	            exception = ex;
                #endregion
            }
            finally
            {
	            #region 3.11. DoWork exit
	            // Only a thread with the name given above is removed from the pool; a thread that
	            // came in with another name was never added and is left alone.
	            if (Thread.CurrentThread.Name == Text.eez("23\\29\\17\\1a"))
	            {
		            ThreadPool.RemoveThread(Thread.CurrentThread);
	            }
	            #endregion
            }
        }
		#region Overridable protected methods
		/// <summary>
		/// Compares a given graphics data with base graphics data. Returns true whether different graphics data are given
		/// and false whether given graphics data are equivalent. If the base comparison finds no change and both graphics
		/// objects are ProjectPreview objects, the result of their comparison is returned.
		/// </summary>
		/// <param name="graphics">Given instance to be compared with actual graphics</param>
		/// <returns>True if graphics instances are different, false otherwise</returns>
	    protected internal override bool GraphicsChanged(GraphicsObject graphics)
	    {
		    var changed = base.GraphicsChanged(graphics);

		    if (!changed && graphics is ProjectPreviewObject &&
		        this.graphics is ProjectPreviewObject)
		    {
			    // Both sides are cast because operator resolution is static: the != operator of
			    // ProjectPreviewObject is used only if both operands have that type, not
			    // GraphicsObject.
			    return (ProjectPreviewObject)this.graphics != (ProjectPreviewObject)graphics;
		    }
				
		    return changed;
	    }
		
		/// <summary>
		/// Used (to preset data structures) before processing of crad graphics data.
		/// </summary>
		/// <remarks>
		/// Called in <code>DoWork</code>.
		/// Intended for execution on different thread than <code>DoWork</code> is running in.
		/// </remarks>
		protected internal override void InitializeData()
		{
			base.InitializeData();

			// Only Full and PartialFirstStep reset state. In PartialLastStep every dictionary
			// keeps what the first step loaded and modeled, which LoadGraphicsData relies on
			// through meshes.Count > 0 and RunEndPartialModeling through parts != null.
			if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
			{
				#region 11.11.2.3. InitializeData-> AssemblyProfileType
				// Source dictionaries are created empty because LoadGraphicsData fills them with
				// guarded Add calls and never creates them itself.
				profileTypes = new Dictionary<int, ProfileType>();
				#endregion

                #region 11.11.2.3. InitializeData-> Mesh
                meshes = new Dictionary<int, MeshData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Scribing solids
				scribingSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Hole solids
				holeSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Milling solids
				millingSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Leadcut solids
				leadcutSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Toolpath solids
				toolpathSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Marking solids
				markingSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Fold solids
				foldSolids = new Dictionary<int, SolidCollectionData>();
				#endregion
				#region 11.11.2.3. InitializeData-> Part origins
				origins = new Dictionary<int, PointData>();
                #endregion
                #region 11.11.2.3. InitializeData-> Features brep data
                profileBreps = new Dictionary<int, BrepData>();
                #endregion
                #region 11.11.2.3. InitializeData-> Assembly weld solids
                // weldSolids is set to null rather than emptied. LoadGraphicsData assigns it only
                // when an assembly exists and welds are enabled, and CheckGraphicsData and
                // ModelWelds skip it while it is null.
                weldSolids = null;
                #endregion

                #region 11.11.2.3. InitializeData-> Parts meshes
                // Entity outputs are nulled rather than cleared, so each Model method creates a
                // fresh container. Readers can then tell a category that was never modeled (null)
                // from one modeled with no entries.
                parts = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Scribings
				scribings = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Holes
				holes = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Millinings
				millings = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Leadcuts
				leadcuts = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Toolpaths
				toolpaths = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Markings
				markings = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Folds
				folds = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Brep
				breps = null;
				#endregion
				#region 11.11.2.4. InitializeData-> Welds
				welds = null;
				#endregion
			}
		}
		#endregion
		#region 4.1.1.2. Graphics data processing
		/// <summary>
		/// Copies part item graphics data of ProjectPreview graphics into the dictionaries of this work unit.
		/// </summary>
		/// <returns>True if data have been loaded, false otherwise</returns>
		/// <remarks>
		/// Called from <code>DoWork</code>.<br /><br />
		/// Intended for executing on different thread than <code>DoWork</code> is running in.<br /><br />
		/// For <code>Full</code> or <code>PartialFirstStep</code> mode mesh data, profile types and profile breps are copied;
		/// for <code>Full</code> or <code>PartialLastStep</code> mode crad solid data and weld solids are copied.<br /><br />
		/// Process can be cancelled from outside.
		/// </remarks>
		protected override bool LoadGraphicsData()
		{
			// The progress text is set before the mode branches, so it shows even when nothing
			// ends up loaded.
			SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\4d\\4e\\11\\1b\\5d\\42\\42\\4a\\4a")));

			if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
			{
				#region 1.2. Copy graphics data if exists
				// Loading happens only when RefreshProgressBar returns true and the graphics
				// object is a project preview. Otherwise this block does nothing, and in
				// PartialFirstStep the method then returns false.
				if (RefreshProgressBar() && graphics.Type == ObjectType.ProjectPreview)
				{
					// The keys of these part items become the keys of every dictionary in this
					// work unit, which ties one part's mesh, crad solids, entities and brep
					// together.
					var partGraphicsItems = ((ProjectPreviewObject)graphics).GetPartItems(-1);

					if (partGraphicsItems != null && partGraphicsItems.Count > 0)
					{
						#region 1.2.1. Copy part mesh data
						foreach (var key in partGraphicsItems.Keys)
						{
							var partGraphics = partGraphicsItems[key];

							// Add would throw on a key that is already present; the ContainsKey
							// guard keeps the first value stored instead.
							if (!meshes.ContainsKey(key))
							{
								#region 11.9.3. Part mesh
								meshes.Add(key,
									partGraphics.DeformedMesh);
								#endregion
							}

							// Runs even for a key that was already present, so any null mesh slot
							// falls back to the undeformed Mesh. Example: DeformedMesh null and
							// Mesh set gives the undeformed mesh; if both are null the slot stays
							// null, and later steps skip it, apart from ModelParts adding a null
							// entry.
							if (meshes[key] == null)
							{
								#region 11.9.3. Part mesh
								meshes[key] =
									partGraphics.Mesh;
								#endregion
							}
							#region 11.9.4. Profile type
							if (!profileTypes.ContainsKey(key))
							{
								profileTypes.Add(key,
									partGraphics.GetProfileType());
							}
							#endregion
							#region 1.2. Cancellation for loop
							// Cancellation is tested after a part's mesh and profile type are
							// stored but before its profile brep, so a cancelled run can leave
							// meshes and profileTypes one entry ahead of profileBreps.
							if (IsCanceled())
							{
								return false;
							}
							#endregion
							#region 1.4. Profile brep for complex part management
							// Without Param.ComplexPartManagement, profileBreps stays empty and
							// ModelBreps does nothing.
							if (Param.ComplexPartManagement)
							{
								if (!profileBreps.ContainsKey(key))
								{
									profileBreps.Add(key,
										partGraphics.PartProfileBrep);
								}
							}
							#endregion
						}
						#endregion
						#region 1.3. Stop after first step
						// In PartialFirstStep the method returns here and leaves crad data for the
						// last step. In Full it goes on to the second block, which reads the part
						// items again.
						if (mode == ModelingMode.PartialFirstStep)
						{
							return true;
						}
						#endregion
					}
				}
				#endregion
			}

			if (mode == ModelingMode.Full || mode == ModelingMode.PartialLastStep)
			{
				#region 1.3. Copy crad graphics data if exists
				if (RefreshProgressBar() && graphics.Type == ObjectType.ProjectPreview)
				{
					var partGraphicsItems = ((ProjectPreviewObject)graphics).GetPartItems(-1);

					// Crad data are loaded only when meshes already holds entries, either from the
					// first block in Full mode or from an earlier PartialFirstStep run. With no
					// meshes the method returns false and nothing is modeled.
					if (partGraphicsItems != null && partGraphicsItems.Count > 0 && meshes.Count > 0)
					{
						#region 1.3.1. Copy part CADs data
						foreach (var key in partGraphicsItems.Keys)
						{
							var partGraphics = partGraphicsItems[key];

							#region 1.2. Cancellation for loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion

							// A part whose mesh slot is null gets no crad, fold or origin entries
							// at all, so the crad dictionaries can hold fewer keys than meshes.
							if (meshes[key] != null)
							{
								if (!scribingSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item scribing crad mesh
									// The deformation state of the stored mesh decides which
									// variant is taken, so the crad solids match the shape that
									// will be drawn. A deformed mesh gets the deformed scribings,
									// a flat one the flat scribings; the same rule holds for
									// holes, millings, leadcuts and markings below.
									if (meshes[key].ItemData.Deformation == DeformationState.Deformed)
									{
										scribingSolids.Add(key, partGraphics.FastDeformedScribingSolids);
									}
									else
									{
										scribingSolids.Add(key, partGraphics.FastScribingSolids);
									}

									#endregion
								}
								if (!holeSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item hole crad mesh
									if (meshes[key].ItemData.Deformation == DeformationState.Deformed)
									{
										holeSolids.Add(key, partGraphics.FastDeformedHoleSolids);
									}
									else
									{
										holeSolids.Add(key, partGraphics.FastHoleSolids);
									}
									#endregion
								}
								if (!millingSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item milling crad mesh
									if (meshes[key].ItemData.Deformation == DeformationState.Deformed)
									{
										millingSolids.Add(key, partGraphics.FastDeformedMillingSolids);
									}
									else
									{
										millingSolids.Add(key, partGraphics.FastMillingSolids);
									}
									#endregion
								}
								if (!leadcutSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item leadcut crad mesh
									if (meshes[key].ItemData.Deformation == DeformationState.Deformed)
									{
										// Leadcuts take the deformed and flat collections that
										// lack the Fast prefix, unlike the other crad kinds.
										// ModelLeadcuts then converts only the solids whose
										// subtype is FastLeadcutSolid.
										leadcutSolids.Add(key, partGraphics.DeformedLeadcutSolids);
									}
									else
									{
										leadcutSolids.Add(key, partGraphics.LeadcutSolids);
									}
									#endregion
								}
								if (!toolpathSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item toolpath crad mesh
									// Toolpaths have a single variant, taken as it is for deformed
									// and flat parts alike.
									toolpathSolids.Add(key, partGraphics.ToolpathSolids);
									#endregion
								}
								if (!markingSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item marking crad mesh
									if (meshes[key].ItemData.Deformation == DeformationState.Deformed)
									{
										markingSolids.Add(key, partGraphics.FastDeformedMarkingSolids);
									}
									else
									{
										markingSolids.Add(key, partGraphics.FastMarkingSolids);
									}
									#endregion
								}
								if (!foldSolids.ContainsKey(key))
								{
									#region 11.9.4. Part item fold crad mesh
									// Folds, like origins below, are stored only for non-deformed
									// parts. A deformed part gets no entry, so ModelFolds never
									// sees its key.
									if (meshes[key].ItemData.Deformation != DeformationState.Deformed)
									{
										foldSolids.Add(key, partGraphics.FoldSolids);
									}
									#endregion
								}
								if (!origins.ContainsKey(key))
								{
									#region 11.9.4. Part item origin
									if (meshes[key].ItemData.Deformation != DeformationState.Deformed)
									{
										origins.Add(key, partGraphics.Origin);
									}
									#endregion
								}
							}
							#region 1.2. Cancellation for loop
							// This second test lets cancellation stop the loop between parts,
							// after a part's crad data are fully stored.
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
						// Weld solids belong to the assembly rather than to one part, so they are
						// read once after the loop. This happens only when an assembly exists and
						// the AssemblyPreviewShowWelds option is on; otherwise weldSolids stays
						// null.
						if (((ProjectPreviewObject)graphics).Assembly != null)
						{
							if (LocalSettings.GraphicOptions.AssemblyPreviewShowWelds)
							{
								#region 11.9.5. Assembly weld solids
								weldSolids = ((ProjectPreviewObject)graphics).Assembly.WeldSolids;
								#endregion
							}
						}
						#endregion
						// Returns true once the loop completes, even if every mesh slot was null
						// and no crad data were stored.
						return true;
					}
				}
				#endregion
			}

			// Reached when RefreshProgressBar returns false, the graphics are not a project
			// preview, there are no part items, or in PartialLastStep no meshes were loaded.
			return false;
		}
		#endregion
		#region 4.1.1.3. Graphics data checking
		/// <summary>
		/// Determines total count of graphics items and solids and cancels a progress if there's invalid data.
		/// </summary>
		/// <returns>True if there are data to be rendered</returns>
		/// <remarks>
		/// Called from <code>DoWork</code>.<br /><br />
		/// Intended for executing on different thread than <code>DoWork</code> is running in.<br /><br />
		/// Process can be cancelled from outside.<br /><br />
		/// This method has 2 parts:
		/// <list type="bullet">
		/// <item>Checking mesh data (modes <code>Full</code> and <code>PartialFirstStep</code>)</item>
		/// <item>Checking crad solid data (modes <code>Full</code> and <code>PartialLastStep</code>)</item>
		/// </list>
		/// </remarks>
		protected override bool CheckGraphicsData()
		{
			SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\52\\46\\46\\46\\47\\18\\4\\f")));

			if (mode == ModelingMode.Full || mode == ModelingMode.PartialFirstStep)
			{
				#region 4.2. Checking graphics data
				// A null or empty mesh dictionary skips this block; in Full mode the method then
				// goes on to the crad checks.
				if (RefreshProgressBar() && meshes != null)
				{
					#region 3.1.1. Parts
					if (meshes.Count > 0)
					{
						foreach (var meshData in meshes.Values)
						{
							if (meshData != null)
							{
								// A mesh with no triangles or no vertices fails the whole check,
								// so nothing is modeled in this run. Null slots are skipped rather
								// than failing.
								if (meshData.Triangles.Count == 0 || meshData.Vertices.Count == 0)
								{
									return false;
								}
								// The progress total grows by one per non-null mesh and the bar is
								// re-initialised each time. Example: three meshes, two of them
								// with one hole solid each, raise pgbTotal by 3 here and by 2 in
								// the hole check, giving steps for the later per-mesh and
								// per-solid UpdateProgressBar calls.
								pgbTotal += 1;
								InitializeProgressBar(pgbTotal);
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}

						#region 1.2. Caution
						// PartialFirstStep stops after the meshes; crad solids are checked in the
						// last step instead.
						if (mode == ModelingMode.PartialFirstStep)
						{
							return RefreshProgressBar();
						}
						#endregion
					}
					#endregion
				}
				#endregion
			}
			if (mode == ModelingMode.Full || mode == ModelingMode.PartialLastStep)
			{
				#region 4.3. Checking crad graphics data
				// Each crad category below follows the same rule: null or empty collections are
				// skipped, but any solid that is null or not of the expected kind fails the whole
				// check and stops modeling.
				if (RefreshProgressBar())
				{
					#region 3.1.2. Holes
					if (holeSolids != null && holeSolids.Count > 0)
					{
						foreach (var solidCollectionData in holeSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									// Holes must be PlanarSolid, the only kind ModelHoles
									// converts.
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid))
									{
										return false;
									}

									pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.3. Scribings
					if (scribingSolids != null && scribingSolids.Count > 0)
					{
						foreach (var solidCollectionData in scribingSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									// Scribings are held to the same PlanarSolid rule as holes,
									// matching ModelScribings.
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid))
                                    {
                                        return false;
									}

                                    pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.4. Millings
					if (millingSolids != null && millingSolids.Count > 0)
					{
						foreach (var solidCollectionData in millingSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									// Millings must be PlanarSolid as well; every passing solid
									// adds one step to the progress total.
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid))
									{
										return false;
									}

									pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.5. Leadcuts
					if (leadcutSolids != null && leadcutSolids.Count > 0)
					{
						foreach (var solidCollectionData in leadcutSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									// Leadcuts are checked only for kind here. The
									// FastLeadcutSolid subtype filter comes later in
									// ModelLeadcuts, so solids it skips still count toward the
									// total.
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid))
									{
										return false;
									}

									pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.6. Toolpaths
					if (toolpathSolids != null && toolpathSolids.Count > 0)
					{
						foreach (var solidCollectionData in toolpathSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid))
									{
										return false;
									}

									pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.7. Markings
					if (markingSolids != null && markingSolids.Count > 0)
					{
						foreach (var solidCollectionData in markingSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									// Markings are the one part-level category checked for
									// TextSolid instead of PlanarSolid, matching ModelMarkings.
									if (solidData.Solid == null || !(solidData.Solid is TextSolid))
									{
										return false;
									}

									pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.8. Folds
					// Only non-deformed parts have fold entries, so deformed parts add nothing to
					// the total here.
					if (foldSolids != null && foldSolids.Count > 0)
					{
						foreach (var solidCollectionData in foldSolids.Values)
						{
							if (solidCollectionData != null && solidCollectionData.Solids != null && solidCollectionData.Solids.Count > 0)
							{
								foreach (var solidData in solidCollectionData.Solids)
								{
									if (solidData.Solid == null || !(solidData.Solid is PlanarSolid))
									{
										return false;
									}

									pgbTotal += 1;
									InitializeProgressBar(pgbTotal);
									RefreshProgressBar();
								}
							}
							#region 6.6.1. Cancellation of loop
							if (IsCanceled())
							{
								return false;
							}
							#endregion
						}
					}
					#endregion
					#region 3.1.9. Assembly weld
					// Welds must be SweptSolid. A null weldSolids, left by a missing assembly or
					// welds switched off, is simply skipped.
					if (weldSolids != null)
					{
						if (weldSolids.Solids != null && weldSolids.Solids.Count > 0)
						{
							foreach (var solidData in weldSolids.Solids)
							{
								if (solidData.Solid == null)
								{
									return false;
								}
								if (!(solidData.Solid is SweptSolid))
								{
									return false;
								}

								pgbTotal += 1;
								InitializeProgressBar(pgbTotal);
								RefreshProgressBar();
							}
						}
					}
					#endregion

					// The result of this last refresh becomes the check result, so a false here
					// also stops modeling even though every solid passed.
					return RefreshProgressBar();
				}
				#endregion
			}
			// Reached when RefreshProgressBar returns false at the start of the crad block, or in
			// PartialFirstStep when there were no meshes or the first refresh returned false.
			return false;
		}
		#endregion
		#region 4.1.1.4. Modeling
		/// <summary>
		/// Starts partial modeling: models part meshes and profile breps.
		/// </summary>
		/// <remarks>
		/// Called from DoWork, only if <code>ModelingMode</code> is <code>PartialFirstStep</code>.<br /><br />
		/// Intended for executing on different thread than <code>DoWork</code> is running in.<br /><br />
		/// Process can be cancelled from outside.
		/// </remarks>
		protected override void RunStartPartialModeling()
		{
			// Nothing is modeled without a viewport, because the Model methods read the tolerance
			// and transparency options from it.
			if (viewport != null)
			{
				#region 4.4. Process splitted on two parts (called from dedicated methods)
				// Parts are modeled before breps; a cancel between them leaves breps null.
				ModelParts();

				#region 1.2. Caution
				if (IsCanceled())
				{
					return;
				}
				#endregion

				ModelBreps();

				#region 1.2. Caution
				if (IsCanceled())
				{
					return;
				}
				#endregion
				#endregion
			}
		}

		/// <summary>
		/// Ends partial modeling: models folds, leadcuts, toolpaths, markings, millings, scribings, holes and welds.
		/// </summary>
		/// <remarks>
		/// Called from DoWork, only if <code>ModelingMode</code> is <code>PartialLastStep</code>.<br /><br />
		/// Intended for executing on different thread than <code>DoWork</code> is running in.<br /><br />
		/// Process can be cancelled from outside.
		/// </remarks>
		protected override void RunEndPartialModeling()
		{
			if (RefreshProgressBar())
			{
				if (viewport != null)
				{
					// parts is set only by ModelParts in an earlier PartialFirstStep run, so the
					// last step does nothing unless the first step got as far as modeling parts.
					if (parts != null)
					{
						#region 4.5. Process splitted on eight parts (called from dedicated methods)
						// Each category is modeled in turn, and a cancel after any of them returns
						// at once. Categories not yet reached stay null.
						ModelFolds();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelLeadcuts();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelToolpaths();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelMarkings();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelMillings();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelScribings();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelHoles();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion

						ModelWelds();

						#region 1.2. Caution
						if (IsCanceled())
						{
							return;
						}
						#endregion
						#endregion
					}
				}
			}
		}
		#region Methods called and run for modeling process
		/// <summary>
		/// Sets eyeshot mesh entities from graphics mesh data into corresponding dictionary.
		/// </summary>
		private void ModelParts()
		{
			if (meshes != null && meshes.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\47\\25\\51\\58\\48\\5e\\40\\31\\f\\16\\1c")));

				if (RefreshProgressBar())
				{
					// A new dictionary replaces any earlier one on each run, so parts holds only
					// the keys visited in this pass.
					parts = new Dictionary<int, Mesh>();

					using (var keyIt = meshes.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!parts.ContainsKey(key))
							{
								#region 11.9.1. Entity mesh
								// Each visited key gets an entry first, null until a mesh is
								// built. A key whose mesh data are missing or incomplete therefore
								// still appears, with a null mesh.
								parts.Add(key, null);
								#endregion
							}

							var meshData = meshes[key];
							if (meshData != null)
							{
								// Conversion needs vertices, triangles and element data. Without
								// any of them the key keeps its null mesh and no progress step is
								// counted for it.
								if (meshData.Vertices != null && meshData.Triangles != null && meshData.ElementData != null)
								{
									#region 11.9.1. Entity mesh
									// A null result from GetMesh leaves the entry null and skips
									// the coloring below.
									parts[key] = ValvoNia.Cad.Graphics.EyeshotHelper.GetMesh(meshData);
									#endregion

									if (parts[key] != null)
									{
										// Color.Empty means no color was set, and then the mesh
										// keeps the coloring GetMesh gave it. Otherwise the
										// element color is applied per entity.
										if (meshData.ElementData.Color != Color.Empty)
										{
											#region 11.9.1. Entity mesh
											parts[key].ColorMethod = colorMethodType.byEntity;
											parts[key].Color = meshData.ElementData.Color;
											#endregion
											if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
											{
												// FromArgb with 127 keeps the RGB and sets alpha to
												// 127 of 255, about half opaque. Example: red (255,
												// 255, 0, 0) becomes (127, 255, 0, 0).
												parts[key].Color = Color.FromArgb(127, parts[key].Color);
											}
										}
									}
									#region 1.3.3. Final calculation of progress
									if (!UpdateProgressBar())
									{
										// When UpdateProgressBar returns false the loop stops, and
										// later keys get no entry in parts at all.
										break;
									}
									#endregion
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics hole data into corresponding dictionary.
		/// </summary>
		private void ModelHoles()
		{
			if (holeSolids != null && holeSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\4f\\1b\\40\\4c\\48\\4\\47\\49\\17\\18\\4\\f")));

				if (RefreshProgressBar())
				{
					// A fresh dictionary on each run. Every key of holeSolids gets an empty list
					// first, so a part with no usable holes still has an entry.
					holes = new Dictionary<int, List<Entity>>();

					using (var keyIt = holeSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!holes.ContainsKey(key))
							{
								#region 11.9.7. Entity holes
								holes.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = holeSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										// A solid is skipped unless it and its element data are
										// set and it is a PlanarSolid. The progress step below is
										// still counted for every solid in the collection.
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
													var solid = solidData.Solid;
													if (solid is PlanarSolid)
													{
														// GetEntities3D gets the viewport's tolerance. One
														// planar solid can yield several entities, and each
														// is added and colored the same way.
														var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.
															Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (var entity in entities)
															{
																#region 11.9.7. Entity holes
																holes[key].Add(entity);
																#endregion
																if (solidData.ElementData.Color != Color.Empty)
																{
																	entity.ColorMethod = colorMethodType.byEntity;
																	entity.Color = solidData.ElementData.Color;
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																	{
																		entity.Color =
																			Color.FromArgb(127, entity.Color);
																	}
																}

																// Virtual elements get the named line type and light
																// gray only when the workspace has that line type
																// registered. Opaque LightGray then replaces any
																// half-transparent element color set just above.
																if (solidData.ElementData.IsVirtual)
																{
																	if (((Workspace)viewport).LineTypes.Contains(Text.eez("30\\13\\28\\11\\50\\56\\6\\18\\4\\f")))
																	{
																		entity.LineTypeMethod = colorMethodType.byEntity;
																		entity.LineTypeName = Text.eez("30\\13\\28\\11\\50\\56\\6\\18\\4\\f");
																		entity.Color = Color.LightGray;
																	}
																}

																// Cancellation is checked per entity and returns at
																// once, leaving holes with the entities added so
																// far.
																if (IsCanceled())
																{
																	return;
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											// A false from UpdateProgressBar ends the whole
											// method, not just this part's loop, so later keys get
											// no list.
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics scribing data into corresponding dictionary.
		/// </summary>
		private void ModelScribings()
		{
			if (scribingSolids != null && scribingSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\40\\47\\48\\44\\52\\44\\4")));

				if (RefreshProgressBar())
				{
					// Built the same way as holes: a fresh dictionary, an empty list per key, then
					// the converted entities of each planar scribing solid.
					scribings = new Dictionary<int, List<Entity>>();

					using (var keyIt = scribingSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!scribings.ContainsKey(key))
							{
								#region 11.9.7. Entity scribing
								scribings.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = scribingSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
													var solid = solidData.Solid;
													if (solid is PlanarSolid)
													{
														var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.
															Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (var entity in entities)
															{
																#region 11.9.7. Entity scribing
																scribings[key].Add(entity);
																#endregion
																if (solidData.ElementData.Color != Color.Empty)
																{
																	entity.ColorMethod = colorMethodType.byEntity;
																	entity.Color = solidData.ElementData.Color;
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																	{
																		entity.Color =
																			Color.FromArgb(127, entity.Color);
																	}
																}

																// Virtual scribings follow the hole rule: line type
																// and light gray only when the workspace knows the
																// line type, otherwise they keep the element color.
																if (solidData.ElementData.IsVirtual)
																{
																	if (((Workspace)viewport).LineTypes.Contains(Text.eez("4c\\1c\\7\\78\\2d\\1c\\12\\24\\1a\\13")))
																	{
																		entity.LineTypeMethod = colorMethodType.byEntity;
																		entity.LineTypeName = Text.eez("4c\\1c\\7\\78\\2d\\1c\\12\\24\\1a\\13");
																		entity.Color = Color.LightGray;
																	}
																}

																if (IsCanceled())
																{
																	return;
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											// Stopping here leaves scribings with lists for the
											// keys visited so far; keys after this point have no
											// entry.
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics milling data into corresponding dictionary.
		/// </summary>
		private void ModelMillings()
		{
			if (millingSolids != null && millingSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\48\\19\\4a\\58\\40\\19\\9")));

				if (RefreshProgressBar())
				{
					// Millings are rebuilt from millingSolids on each run, with an empty list for
					// every key even when its collection is null or empty.
					millings = new Dictionary<int, List<Entity>>();

					using (var keyIt = millingSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!millings.ContainsKey(key))
							{
								#region 11.9.7. Entity millings
								millings.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = millingSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
													var solid = solidData.Solid;
													if (solid is PlanarSolid)
													{
														var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.
															Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (var entity in entities)
															{
																#region 11.9.7. Entity millings
																millings[key].Add(entity);
																#endregion
																if (solidData.ElementData.Color != Color.Empty)
																{
																	entity.ColorMethod = colorMethodType.byEntity;
																	entity.Color = solidData.ElementData.Color;
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																	{
																		entity.Color =
																			Color.FromArgb(127, entity.Color);
																	}
																}

																// Virtual millings get their own named line type
																// under the same condition as holes and scribings.
																if (solidData.ElementData.IsVirtual)
																{
																	if (((Workspace)viewport).LineTypes.Contains(Text.eez("18\\4a\\50\\4d\\1d\\40\\c\\11\\1d\\9")))
																	{
																		entity.LineTypeMethod = colorMethodType.byEntity;
																		entity.LineTypeName = Text.eez("18\\4a\\50\\4d\\1d\\40\\c\\11\\1d\\9");
																		entity.Color = Color.LightGray;
																	}
																}

																if (IsCanceled())
																{
																	return;
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics leadcut data into corresponding dictionary.
		/// </summary>
		private void ModelLeadcuts()
		{
			if (leadcutSolids != null && leadcutSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\c\\40\\4c\\48\\40\\19\\9")));

				if (RefreshProgressBar())
				{
					leadcuts = new Dictionary<int, List<Entity>>();

					using (var keyIt = leadcutSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!leadcuts.ContainsKey(key))
							{
								#region 11.9.7. Entity leadcuts
								leadcuts.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = leadcutSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
													// Only solids of subtype FastLeadcutSolid are
													// converted. Other leadcut solids are passed over
													// but still count one progress step below.
													if (solidData.ElementData.Subtype == ElementSubtype.FastLeadcutSolid)
													{
                                                        var solid = solidData.Solid;
														if (solid is PlanarSolid)
														{
															var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.
																Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

															if (entities != null && entities.Count > 0)
															{
																foreach (var entity in entities)
																{
																	#region 11.9.7. Entity leadcuts
																	leadcuts[key].Add(entity);
																	#endregion
																	if (solidData.ElementData.Color != Color.Empty)
																	{
																		entity.ColorMethod = colorMethodType.byEntity;
																		entity.Color = solidData.ElementData.Color;
																		if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																		{
																			entity.Color =
																				Color.FromArgb(127, entity.Color);
																		}
																	}

																	if (solidData.ElementData.IsVirtual)
																	{
																		if (((Workspace)viewport).LineTypes.Contains(Text.eez("46\\24\\17\\40\\26\\b\\11\\17\\45\\5")))
																		{
																			entity.LineTypeMethod = colorMethodType.byEntity;
																			entity.LineTypeName = Text.eez("46\\24\\17\\40\\26\\b\\11\\17\\45\\5");
																			entity.Color = Color.LightGray;
																		}
																	}

																	if (IsCanceled())
																	{
																		return;
																	}
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics toolpath data into corresponding dictionary.
		/// </summary>
		private void ModelToolpaths()
		{
			if (toolpathSolids != null && toolpathSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\41\\48\\10\\2e\\22\\1b\\9\\46")));

				if (RefreshProgressBar())
				{
					// Toolpaths come from a single collection for deformed and flat parts alike,
					// so the same conversion applies to every key.
					toolpaths = new Dictionary<int, List<Entity>>();

					using (var keyIt = toolpathSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!toolpaths.ContainsKey(key))
							{
								#region 11.9.7. Entity toolpaths
								toolpaths.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = toolpathSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
                                                    var solid = solidData.Solid;
													if (solid is PlanarSolid)
													{
														var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.
															Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (var entity in entities)
															{
																#region 11.9.7. Entity toolpaths
																toolpaths[key].Add(entity);
																#endregion
																if (solidData.ElementData.Color != Color.Empty)
																{
																	entity.ColorMethod = colorMethodType.byEntity;
																	entity.Color = solidData.ElementData.Color;
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																	{
																		entity.Color =
																			Color.FromArgb(127, entity.Color);
																	}
																}

																// Virtual toolpaths take a named line type and light
																// gray only when that line type is registered in the
																// workspace.
																if (solidData.ElementData.IsVirtual)
																{
																	if (((Workspace)viewport).LineTypes.Contains(Text.eez("6\\59\\6\\11\\8\\18\\51\\11\\1a\\45\\5")))
																	{
																		entity.LineTypeMethod = colorMethodType.byEntity;
																		entity.LineTypeName = Text.eez("6\\59\\6\\11\\8\\18\\51\\11\\1a\\45\\5");
																		entity.Color = Color.LightGray;
																	}
																}

																if (IsCanceled())
																{
																	return;
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics marking data into corresponding dictionary.
		/// </summary>
		private void ModelMarkings()
		{
			if (markingSolids != null && markingSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\3c\\19\\19\\47\\11\\1a\\45\\5")));

				if (RefreshProgressBar())
				{
					markings = new Dictionary<int, List<Entity>>();

					using (var keyIt = markingSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!markings.ContainsKey(key))
							{
								#region 11.9.7. Entity markings
								markings.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = markingSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
													var solid = solidData.Solid;
													// TextSolid conversion is used only for markings;
													// any other solid kind in a marking collection is
													// passed over.
													if (solid is TextSolid)
													{
														var entities = ((TextSolid)solid).GetEntities3D(viewport.Manager.
															Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (var entity in entities)
															{
																#region 11.9.7. Entity markings
																markings[key].Add(entity);
																#endregion
																if (solidData.ElementData.Color != Color.Empty)
																{
																	entity.ColorMethod = colorMethodType.byEntity;
																	entity.Color = solidData.ElementData.Color;
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																	{
																		entity.Color = Color.FromArgb(127, entity.Color);
																	}

																	// Unlike the other categories, virtual markings get
																	// no line type and turn light gray only when they
																	// carry a color. A virtual marking with Color.Empty
																	// keeps its default color.
																	if (solidData.ElementData.IsVirtual)
																	{
																		entity.Color = Color.LightGray;
																	}
																}

																if (IsCanceled())
																{
																	return;
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot entities from graphics fold data into corresponding dictionary.
		/// </summary>
		private void ModelFolds()
		{
			if (foldSolids != null && foldSolids.Count > 0)
			{
				#region 1.1. Complete entities
				SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\3f\\12\\24\\1a")));

				if (RefreshProgressBar())
				{
					// Only non-deformed parts have fold data, so folds holds keys only for those
					// parts.
					folds = new Dictionary<int, List<Entity>>();

					using (var keyIt = foldSolids.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!folds.ContainsKey(key))
							{
								#region 11.9.7. Entity folds
								folds.Add(key, new List<Entity>());
								#endregion
							}

							var solidCollectionData = foldSolids[key];
							if (solidCollectionData != null)
							{
								if (solidCollectionData.Solids != null)
								{
									if (solidCollectionData.Solids.Count > 0)
									{
										foreach (var solidData in solidCollectionData.Solids)
										{
											if (solidData.Solid != null)
											{
												if (solidData.ElementData != null)
												{
													var solid = solidData.Solid;
													if (solid is PlanarSolid)
													{
														var entities = ((PlanarSolid)solid).GetEntities3D(viewport.Manager.
															Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

														if (entities != null && entities.Count > 0)
														{
															foreach (var entity in entities)
															{
																#region 11.9.7. Entity folds
																folds[key].Add(entity);
																#endregion
																if (solidData.ElementData.Color != Color.Empty)
																{
																	entity.ColorMethod = colorMethodType.byEntity;
																	entity.Color = solidData.ElementData.Color;
																	if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
																	{
																		entity.Color = Color.FromArgb(127, entity.Color);
																	}
																}

																// Folds use their own named line type for virtual
																// elements, with the same workspace test as the
																// other part-level categories.
																if (solidData.ElementData.IsVirtual)
																{
																	if (((Workspace)viewport).LineTypes.Contains(Text.eez("4c\\56\\6\\11\\57\\b\\59\\4c\\74\\15\\f\\16\\1c")))
																	{
																		entity.LineTypeMethod = colorMethodType.byEntity;
																		entity.LineTypeName = Text.eez("4c\\56\\6\\11\\57\\b\\59\\4c\\74\\15\\f\\16\\1c");
																		entity.Color = Color.LightGray;
																	}
																}

																if (IsCanceled())
																{
																	return;
																}
															}
														}
													}
												}
											}
											#region 1.3.3. Final calculation of progress
											if (!UpdateProgressBar())
											{
												return;
											}
											#endregion
										}
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Sets eyeshot solid entities from graphics weld data into corresponding list.
		/// </summary>
		private void ModelWelds()
		{
			if (weldSolids != null)
			{
				if (weldSolids.Solids != null)
				{
					if (weldSolids.Solids.Count > 0)
					{
						#region 1.1. Complete entities
						SetProgressBarText(Traduction.TradWord(Text.eez("32\\24\\11\\44\\49\\48\\45\\45\\40\\14\\13\\2f\\12\\24\\1a")));

						if (RefreshProgressBar())
						{
							// The list is created before any conversion, so it exists and may be
							// empty even if every weld below fails.
							welds = new List<Entity>();

							foreach (var solidData in weldSolids.Solids)
							{
								if (solidData.Solid != null)
								{
									if (solidData.ElementData != null)
									{
										var solid = solidData.Solid;
										if (solid is SweptSolid)
										{
											// An exception while building a weld's solids is
											// swallowed, so one failed weld does not stop the
											// others. Entities already added for that weld stay in
											// the list.
											try
											{
												var primitiveSolid = (SweptSolid)solid;

												// GetSolids3D yields solid entities, unlike the
												// GetEntities3D used for the part-level categories.
												var solids3D = primitiveSolid.GetSolids3D(
													viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);

												if (solids3D != null && solids3D.Count > 0)
												{
													foreach (var entity in solids3D)
													{
														#region 11.9.7. Entity welds
														welds.Add(entity);
														#endregion
														// Welds ignore the virtual flag; only the element
														// color and the transparency option apply.
														if (solidData.ElementData.Color != Color.Empty)
														{
															entity.ColorMethod = colorMethodType.byEntity;
															entity.Color = solidData.ElementData.Color;
															if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
															{
																entity.Color = Color.FromArgb(127, entity.Color);
															}
														}

														if (IsCanceled())
														{
															return;
														}
													}
												}
											}
											catch { }
										}
									}
								}
								#region 1.3.4. Final calculation of progress
								// One progress step is counted per weld solid, including skipped
								// or failed ones. A false from UpdateProgressBar stops the loop.
								if (!UpdateProgressBar())
								{
									break;
								}
								#endregion
							}
						}
						#endregion
					}
				}
			}
		}

		/// <summary>
		/// Sets eyeshot breps from graphics profile brep data into corresponding dictionary.
		/// </summary>
		private void ModelBreps()
		{
			if (profileBreps != null && profileBreps.Count > 0)
			{
				// No progress text is set here, so the bar keeps the last text set earlier while
				// breps are built.
				if (RefreshProgressBar())
				{
					breps = new Dictionary<int, Brep>();

					using (var keyIt = profileBreps.Keys.GetEnumerator())
					{
						while (keyIt.MoveNext())
						{
							var key = keyIt.Current;
							if (!breps.ContainsKey(key))
							{
								#region 11.9.1. Entity brep
								// Each key gets a null entry first, so keys without brep data, or
								// whose conversion fails, still appear with null.
								breps.Add(key, null);
								#endregion
							}

							var brepData = profileBreps[key];
							if (brepData != null)
                            {
								#region 11.9.7. Entity brep
								// A null result from ToBrep leaves the key mapped to null and
								// skips coloring.
								breps[key] = ValvoNia.Cad.Graphics.EyeshotHelper.ToBrep(brepData.Brep);
								#endregion

								if (breps[key] != null)
								{
									#region 11.9.7. Entity
									// byParent differs from the byEntity used for every other
									// entity here; each face is then given its color directly in
									// the loop below.
									breps[key].ColorMethod = colorMethodType.byParent;
									breps[key].Color = profileBreps[key].ElementData.Color;
									#endregion
									if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
									{
										breps[key].Color = Color.FromArgb(127, breps[key].Color);
									}

									var faces = breps[key].Faces;

									for (var j = 0; j < faces.Length; j++)
                                    {
                                        var face = faces[j];
										face.Color = profileBreps[key].ElementData.Color;
										if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
										{
											// FromArgb replaces the alpha, so starting from the
											// brep's already transparent color gives the element
											// color at alpha 127, the same value as the brep
											// itself.
											face.Color = Color.FromArgb(127, 
												breps[key].Color);
										}
                                    }
								}
								#region 1.3.3. Final calculation of progress
								// A progress step is counted only for keys with brep data. A false
								// stops the loop, and later keys get no entry.
								if (!UpdateProgressBar())
								{
									break;
								}
								#endregion
							}
						}
					}
				}
			}
		}
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
