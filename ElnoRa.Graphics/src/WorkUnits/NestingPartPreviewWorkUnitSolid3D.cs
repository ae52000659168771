/*
 * Runs a 3D preview of a nesting part on a background worker and exposes the entity lists, legend
 * items and brep built by that run to internal callers. DoWork registers the worker thread, calls
 * the base work, then runs SetMode, InitializeData, LoadGraphicsData and CheckGraphicsData in that
 * order and picks a modeling routine from the mode. Failures are stored in a field rather than
 * thrown. InitializeData clears the per-run state only for a full run or a first partial step, so
 * a last partial step builds on what the first one left.
 */
namespace ElnoRa.Graphics.WorkUnits
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using ValvoNia.Base;
  using ValvoNia.Base.Enums;
  using ValvoNia.Base.Threading;
  using ValvoNia.Cad;
  using Jalvavel.Graphics;
  using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
  using Jalvavel.Graphics.GraphicsData;
  using ElnoRa.Graphics.Drafter;
  using ElnoRa.Graphics.Viewports;
  using devDept.Eyeshot;
  using devDept.Eyeshot.Entities;
  using devDept.Eyeshot.Translators;
  using DevComponents.DotNetBar;

  /// <summary>
  /// Work unit for 3D preview on NestingProfile
  /// </summary>
  public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
  {
    #region Private Fields
    
    /// <summary>
    /// Reset to ProfileType.Unknown at the start of each full or first partial run.
    /// </summary>
    private ProfileType profileType;
    private bool drawProgramStart;
    /// <summary>
    /// Per-category solid collections; InitializeData sets each one to null at the start of a full
    /// or first partial run.
    /// </summary>
    private SolidCollectionData perimeterCollection;
    private SolidCollectionData partGrainCollection;
    private SolidCollectionData cutsCollection;
    private SolidCollectionData tagReferenceCollection;
    private SolidCollectionData inlinesCollection;
    private SolidCollectionData outlinesCollection;
    private SolidCollectionData macrosCollection;
    private SolidCollectionData chamfersCollection;
    private SolidCollectionData scribingsCollection;
    private SolidCollectionData holesCollection;
    private SolidCollectionData millingsCollection;
    private SolidCollectionData leadcutCollection;
    private SolidCollectionData toolpathCollection;
    private SolidCollectionData markingCollection;    
    private SolidCollectionData foldCollection;    
    private LegendCollectionData legendsCollection;
    private BrepData brep;
    /// <summary>
    /// Entity lists exposed through the internal properties below; they are null after
    /// InitializeData resets them.
    /// </summary>
    private List<Solid> parts;
    private List<Entity> cuts;
    private List<Entity> outlines;
    private List<Entity> inlines;
    private List<Entity> macros;
    private List<Entity> chamfers;
    private List<Entity> scribings;
    private List<Entity> holes;
    private List<Entity> millings;
    private List<Entity> leadcuts;
    private List<Entity> toolpaths;
    private List<Entity> markings;
    private List<Entity> folds;
    private List<GraphicLegendItem> holeLegends;

    /// <summary>
    /// Returned by the Brep property, which does not return the separate brep field.
    /// </summary>
    private Brep tagReferenceBrep;

    
    #endregion Private Fields
    
    #region Internal Properties

    /// <summary>
    /// Each property returns the field's list reference, so callers share the list with this work
    /// unit and see null after a reset.
    /// </summary>
    internal List<Solid> Parts
    {
      get
      {
        return this.parts;
      }
    }

    internal List<Entity> Cuts
    {
      get
      {
        return this.cuts;
      }
    }

    internal List<Entity> Outlines
    {
      get
      {
        return this.outlines;
      }
    }

    internal List<Entity> Inlines
    {
      get
      {
        return this.inlines;
      }
    }

    internal List<Entity> Macros
    {
      get
      {
        return this.macros;
      }
    }

    internal List<Entity> Chamfers
    {
      get
      {
        return this.chamfers;
      }
    }

    internal List<Entity> Scribings
    {
      get
      {
        return this.scribings;
      }
    }

    internal List<Entity> Holes
    {
      get
      {
        return this.holes;
      }
    }

    internal List<Entity> Millings
    {
      get
      {
        return this.millings;
      }
    }

    internal List<Entity> Leadcuts
    {
      get
      {
        return this.leadcuts;
      }
    }

    internal List<Entity> Toolpaths
    {
      get
      {
        return this.toolpaths;
      }
    }

    internal List<Entity> Markings
    {
      get
      {
        return this.markings;
      }
    }

    internal List<Entity> Folds
    {
      get
      {
        return this.folds;
      }
    }

    internal List<GraphicLegendItem> HoleLegends
    {
      get
      {
        return this.holeLegends;
      }
    }

    /// <summary>
    /// Despite its name, this gives tagReferenceBrep, not this.brep.
    /// </summary>
    internal Brep Brep
    {
      get
      {
        return this.tagReferenceBrep;
      }
    }
		#endregion Internal Properties 

		#region Public Constructors 

    /// <summary>
    /// Constructor from viewport
    /// </summary>
    /// <param name="viewport">3D Viewport</param>
    public NestingPartPreviewWorkUnitSolid3D(ViewportEyeshot3D viewport)
      : base(viewport)
    {
    }
    
		#endregion Public Constructors 
    
    #region Public Methods
    
    /// <summary>
    /// Starting the 3D preview/simulation work
    /// </summary>
    /// <param name="worker">Background worker</param>
    /// <param name="doWorkEventArgs">Work arguments</param>
    public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
    {
      // Names and registers the thread as a graphics thread only if it has no name yet and the
      // pool's thread list exists; any error is swallowed so registration cannot stop the preview.
      try { if (string.IsNullOrEmpty(System.Threading.Thread.CurrentThread.Name) && ThreadPool.ThreadList != null) { System.Threading.Thread.CurrentThread.Name = "graph"; ThreadPool.AddThread(System.Threading.Thread.CurrentThread, ThreadType.Graphics); } } catch { }
      
      base.DoWork(worker, doWorkEventArgs);
      
      try
      {
        // SetMode must come first because InitializeData reads this.mode to decide what to clear.
        this.SetMode();
        this.InitializeData();
        // A false result from either loading or checking ends in the same loading-timeout
        // GraphicException, which the catch below stores.
        if (this.LoadGraphicsData())
        {
          if (this.CheckGraphicsData())
          {
              // A mode other than these three runs no modeling but still reaches the Completed
              // progress text.
              switch (this.mode)
              {
                case ModelingMode.Full:
                  this.RunModeling();
                  break;
                case ModelingMode.PartialFirstStep:
                  this.RunStartPartialModeling();
                  // Marks the view as partial so the later last step can finish it; the last step
                  // clears the flag again.
                  this.partialView = true;
                  break;
                case ModelingMode.PartialLastStep:
                  this.RunEndPartialModeling();
                  this.partialView = false;
                  break;
              }
          }
          else
          {
            this.partialView = false;
            throw new GraphicException(EntityErrorType.InvalidData, R.TXT_GRAPHIC_LOADING_TIMEOUT);
          }
        }
        else
        {
          this.partialView = false;
          throw new GraphicException(EntityErrorType.InvalidData, R.TXT_GRAPHIC_LOADING_TIMEOUT);
        }

        this.SetProgressBarText(Traduction.TradWord("Completed"));
        this.RefreshProgressBar();
      }
      catch (Exception ex)
      {
        // DoWork never rethrows; the failure is kept in this.exception, and the progress bar is
        // not set to Completed.
        this.exception = ex;
      }
      finally
      {
        // Unregisters only a thread carrying the name given at the start of DoWork.
        if (System.Threading.Thread.CurrentThread.Name == "graph") { ThreadPool.RemoveThread(System.Threading.Thread.CurrentThread); }
      }
    }
    
    /// <summary>
    /// Reports a change when the base check does, or when both the current and the new graphics are
    /// NestingPartObject and != finds them different.
    /// </summary>
    protected internal override bool GraphicsChanged(GraphicsObject graphics)
    {
      bool result = base.GraphicsChanged(graphics);
      if (!result)
      {
        if (this.graphics is NestingPartObject && graphics is NestingPartObject)
        {
          NestingPartObject oldTagReference = (NestingPartObject)this.graphics;
          NestingPartObject newTagReference = (NestingPartObject)graphics;
          // This uses reference inequality unless NestingPartObject overloads the != operator.
          return (oldTagReference != newTagReference);
        }
        else
          return false;
      }
      else
        return result;
    }

    protected internal override void InitializeData()
    {
      base.InitializeData();
      // For PartialLastStep only base.InitializeData runs. Example: after a PartialFirstStep fills
      // cuts and holes, a PartialLastStep keeps those lists, and profileType stays as the first
      // step left it.
      if (this.mode == ModelingMode.Full || this.mode == ModelingMode.PartialFirstStep)
      {
        this.profileType = ProfileType.Unknown;
        // Cleared here, so any earlier run's setting does not carry over into the new run.
        this.drawProgramStart = false;

        this.perimeterCollection = null;
        this.partGrainCollection = null;
        this.cutsCollection = null;
        this.tagReferenceCollection = null;
        this.inlinesCollection = null;
        this.outlinesCollection = null;
        this.macrosCollection = null;
        this.chamfersCollection = null;
        this.scribingsCollection = null;
        this.holesCollection = null;
        this.millingsCollection = null;
        this.leadcutCollection = null;
        this.toolpathCollection = null;
        this.markingCollection = null;
        this.foldCollection = null;

        // The legend collection and the brep field are cleared together with the solid
        // collections.
        this.legendsCollection = null;
        this.brep = null;

        this.parts = null;
        this.cuts = null;
        this.outlines = null;
        this.inlines = null;
        this.macros = null;
        this.chamfers = null;
        this.scribings = null;
        this.holes = null;
        this.millings = null;
        this.leadcuts = null;
        this.toolpaths = null;
        this.markings = null;
        this.folds = null;

        // Hole legend items are cleared so the Holes and HoleLegends properties stay in step until
        // the new run fills them.
        this.holeLegends = null;

        this.tagReferenceBrep = null;

      }
    }    
    #endregion Public Methods
  }
}
