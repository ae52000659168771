/*
 * Holds a 3D part preview's geometry, sorted into lists of solids, cuts, outlines, holes,
 * toolpaths and other categories, each paired with its own graphics data, and builds it on a
 * background worker. DoWork registers its thread, runs the base work, then calls SetMode,
 * InitializeData, LoadGraphicsData and CheckGraphicsData in that order before choosing a modeling
 * step by mode. InitializeData clears the cached lists only for the default mode or the first
 * partial step, so a last partial step reuses what the first step loaded. Internal read-only
 * properties expose the lists.
 */
using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Viewports;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Properties;
using System;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Threading;
using Jalvavel.Graphics.GraphicsData;
using Thread = System.Threading.Thread;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Graphics.WorkUnits
{
	public partial class PartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
	{
		protected List<Solid> parts;

		private List<Entity> cuts;

		private List<Entity> outlines;

		private List<Entity> inlines;

		private List<Entity> macros;

		private List<Entity> chamfers;

		protected List<Entity> scribings;

		private List<Entity> holes;

		private List<Entity> millings;

		protected List<Entity> leadcuts;

		private List<Entity> toolpaths;

		private List<Entity> markings;

		private List<Entity> folds;

		protected Brep brep;

		private List<GraphicLegendItem> holeLegends;

		private ProfileType profileType;

		private bool profileDefined;

		/// <summary>
		/// Each graphics field below pairs with the entity list of the same category above; all of
		/// them are cleared together in InitializeData.
		/// </summary>
		private SolidCollectionData partGraphics;

		private SolidCollectionData cutGraphics;

		private SolidCollectionData outlineGraphics;

		private SolidCollectionData inlineGraphics;

		private SolidCollectionData macroGraphics;

		private SolidCollectionData chamferGraphics;

		protected SolidCollectionData scribingGraphics;

		private SolidCollectionData holeGraphics;

		private SolidCollectionData millingGraphics;

		protected SolidCollectionData leadcutGraphics;

		private SolidCollectionData toolpathGraphics;

		private SolidCollectionData markingGraphics;

		private SolidCollectionData foldGraphics;

		private BrepData brepGraphics;

		private LegendCollectionData legendGraphics;

		// The other-version pieces (.LoadGraphicsData to .LoadGraphics) name the private fields as below; each forwards to its declaration above.
		private List<Entity> alc { get => cuts; set => cuts = value; }
		private List<Entity> ald { get => outlines; set => outlines = value; }
		private List<Entity> ale { get => inlines; set => inlines = value; }
		private List<Entity> alf { get => macros; set => macros = value; }

		/// <summary>
		/// These accessors hand out the list references themselves, so they can be null until data
		/// has been loaded.
		/// </summary>
		internal List<Solid> Parts => parts;

		internal List<Entity> Cuts => cuts;

		internal List<Entity> Outlines => outlines;

		internal List<Entity> Inlines => inlines;

		internal List<Entity> Macros => macros;

		internal List<Entity> Chamfers => chamfers;

		internal List<Entity> Scribings => scribings;

		internal List<Entity> Holes => holes;

		internal List<Entity> Millings => millings;

		internal List<Entity> Leadcuts => leadcuts;

		internal List<Entity> Toolpaths => toolpaths;

		internal List<Entity> Markings => markings;

		internal List<Entity> Folds => folds;

		internal Brep Brep => brep;

		internal List<GraphicLegendItem> HoleLegends => holeLegends;

		public PartPreviewWorkUnitSolid3D(ViewportEyeshot3D viewport)
			: base(viewport)
		{
		}

		public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
		{
			try
			{
				// Only a thread with no name yet is named and registered, and only when the pool's
				// list exists; any failure here is swallowed so registration never stops the
				// preview.
				if (string.IsNullOrEmpty(Thread.CurrentThread.Name) && ThreadPool.ThreadList != null)
				{
					Thread.CurrentThread.Name = "partspreview";
					ThreadPool.AddThread(Thread.CurrentThread, ThreadType.Preview);
				}
			}
			catch
			{
			}
			// Base work must run before SetMode and InitializeData, which read the mode it leaves
			// behind.
			base.DoWork(worker, doWorkEventArgs);
			try
			{
				SetMode();
				InitializeData();
				// Both validation failures reset partialView before throwing, so the view is not
				// left marked as part-way through a partial run; the throw is caught below.
				if (!LoadGraphicsData())
				{
					partialView = false;
					throw new GraphicException(EntityErrorType.InvalidData, "");
				}
				if (!CheckGraphicsData())
				{
					partialView = false;
					throw new GraphicException(EntityErrorType.InvalidData, "Error Data Validity");
				}
				// A first partial step leaves partialView true and a last step sets it false; any
				// mode not listed runs no modeling at all.
				switch (mode)
				{
				case ModelingMode.Full:
					RunModeling();
					break;
				case ModelingMode.PartialFirstStep:
					RunStartPartialModeling();
					partialView = true;
					break;
				case ModelingMode.PartialLastStep:
					RunEndPartialModeling();
					partialView = false;
					break;
				}
				SetProgressBarText(Traduction.TradWord("partsPreview"));
				RefreshProgressBar();
			}
			catch (Exception ex)
			{
				// The exception is stored rather than rethrown, because this runs on the worker
				// thread and the caller reads it afterwards.
				exception = ex;
			}
			finally
			{
				// Removal depends on the thread's name, so a pooled thread that already had
				// another name is left registered.
				if (Thread.CurrentThread.Name == "partspreview")
				{
					ThreadPool.RemoveThread(Thread.CurrentThread);
				}
			}
		}

		protected internal override bool GraphicsChanged(GraphicsObject graphics)
		{
			bool changed = base.GraphicsChanged(graphics);
			// When the base sees no change but both objects are parts, PartObject's != decides, so
			// a different part still counts as changed.
			if (!changed && this.graphics is PartObject currentPart && graphics is PartObject newPart)
			{
				return currentPart != newPart;
			}
			return changed;
		}

		protected internal override void InitializeData()
		{
			base.InitializeData();
			// For example, in PartialLastStep nothing is cleared, so the lists and graphics built
			// in PartialFirstStep carry over into the end step.
			if (mode == default(ModelingMode) || mode == ModelingMode.PartialFirstStep)
			{
				parts = null;
				cuts = null;
				outlines = null;
				inlines = null;
				macros = null;
				chamfers = null;
				scribings = null;
				holes = null;
				millings = null;
				leadcuts = null;
				toolpaths = null;
				markings = null;
				folds = null;
				brep = null;
				holeLegends = null;
				profileType = default(ProfileType);
				profileDefined = false;
				partGraphics = null;
				cutGraphics = null;
				outlineGraphics = null;
				inlineGraphics = null;
				macroGraphics = null;
				chamferGraphics = null;
				scribingGraphics = null;
				holeGraphics = null;
				millingGraphics = null;
				leadcutGraphics = null;
				toolpathGraphics = null;
				markingGraphics = null;
				foldGraphics = null;
				brepGraphics = null;
				legendGraphics = null;
			}
		}
	}
}
