/*
 * Loads the first part of a Cam3D project and draws its planar geometry, plane by plane, into a 2D
 * Eyeshot viewport, with hole colours, a drilling legend, coordinate labels and macro name labels.
 * RunLoading builds and updates the part's beam graphics manager, then runs Initialize,
 * ComputeTotal and ComputeDrillingsColors, which read the manager's curve lists and the part's
 * toolings into fields. RunModelling only draws when AddBlocks succeeds, then adds each kind of
 * geometry. Outlines must come first because they fill bboxByPlane and pointsByPlane, which the
 * macro and coordinate labels read; holes fill holeX and holeY for the drilling coordinates. Each
 * step checks for cancellation, and ZoomFit is marshalled through multiThreading at the end.
 */
#region using

using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Managers;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BlockItemType = ValvoNia.Cad.Graphics.BlockItemType;
// chosen: the hole centres are read from Eyeshot entities, so Point2D is the devDept one.
using Point2D = devDept.Geometry.Point2D;
// chosen: the label offsets go to Eyeshot's LeaderAndText, so Vector2D is the devDept one; Math.Abs/Round are System's.
using Vector2D = devDept.Geometry.Vector2D;
using Math = System.Math;

#endregion // using

namespace ValvoNia.UI.Cad.WorkUnits
{
    // ValvoNia.UI (052) holds a Traduction of its own that would hide the one this file calls.
    using Traduction = ValvoNia.Base.Traduction;
    using PlanarEntity = ValvoNia.Cad.Graphics.Entities.PlanarEntity;

  /// <summary>
  /// The Cam3D 2D part preview work unit class.
  /// </summary>
  public class Cam3DPartPreviewWorkUnit2D : Cam3DWorkUnit2D
  {
    #region fields

    /// <summary>
    /// The part to preview.
    /// </summary>
    protected Part part;

    /// <summary>
    /// The part manager.
    /// </summary>
    protected GraphicsManager partManager;

    #region part planar geometry
    /// <summary>
    /// The part outlines.
    /// </summary>
    protected List<PlanarEntity> outlines;

    /// <summary>
    /// The part holes.
    /// </summary>
    protected List<PlanarEntity> holes;

    /// <summary>
    /// The part scribings.
    /// </summary>
    protected List<PlanarEntity> scribings;

    /// <summary>
    /// The part leadcuts.
    /// </summary>
    protected List<PlanarEntity> leadcuts;

    /// <summary>
    /// The part millings.
    /// </summary>
    protected List<PlanarEntity> millings;

    /// <summary>
    /// The part folds.
    /// </summary>
    protected List<PlanarEntity> folds;

    /// <summary>
    /// The part markings.
    /// </summary>
    protected List<PlanarTextEntity> markings;
    #endregion // part planar geometry

    #region part toolings
    /// <summary>
    /// The part macros.
    /// </summary>
    protected List<PartMacro> macros;
    #endregion // part toolings

    /// <summary>
    /// Maps a hole tooling id to the colour of its property group, filled by ComputeDrillingsColors
    /// and read by AddPartHoles; an id that isn't present leaves its hole red.
    /// </summary>
    protected Dictionary<int, Color> holeLegendsColors;

    /// <summary>
    /// Per plane, the X of every circular hole's box centre, collected in AddPartHoles and turned
    /// into bottom-edge labels by AddRawDrillingCoordinatesToHoles.
    /// </summary>
    private Dictionary<PartPlane, List<double>> holeX;

    /// <summary>
    /// Per plane, each circular hole's rounded centre paired with its rounded BoxMax.X; the
    /// centre's Y gives the label text and the paired X places the label just right of that hole.
    /// </summary>
    private Dictionary<PartPlane, List<Tuple<Point2D,double>>> holeY; 
    #endregion // fields

    #region methods

    #region window methods
    /// <summary>   
    /// Initializes a new instance of the <see cref="Cam3DPartPreviewWorkUnit2D"/> class.
    /// </summary>
    /// <param name="viewport">
    /// The viewport.
    /// </param>
    public Cam3DPartPreviewWorkUnit2D(ViewportEyeshot2D viewport) : base(viewport)
    {
      this.processName = "CAM_3D_PART_PREVIEW";
    }
    #endregion // window methods

    #region manager and items methods
    #region manager getters 
    /// <summary>
    /// Gets the part graphics manager.
    /// </summary>
    /// <returns> The part graphics manager. </returns>
    public PartGraphicsManager PartManager
    {
      // Returns the stored manager only when it is, or derives from, PartGraphicsManager, and null
      // otherwise, including when no manager is loaded; the two getters below give the same
      // instance seen as the beam or plate type.
      get
      {
        if ((this.partManager != null) && (this.partManager is PartGraphicsManager))
        {
          return this.partManager as PartGraphicsManager;
        }
        return null;
      }
    }

    /// <summary>
    /// Gets the part beam graphics manager.
    /// </summary>
    /// <returns> The part beam graphics manager. </returns>
    public PartBeamGraphicsManager PartBeamManager
    {
      get
      {
        if ((this.partManager != null) && (this.partManager is PartBeamGraphicsManager))
        {
          return this.partManager as PartBeamGraphicsManager;
        }
        return null;
      }
    }

    /// <summary>
    /// Gets the part plate graphics manager.
    /// </summary>
    /// <returns> The part plate graphics manager. </returns>
    public PartPlateGraphicsManager PartPlateManager
    {
      get
      {
        if ((this.partManager != null) && (this.partManager is PartPlateGraphicsManager))
        {
          return this.partManager as PartPlateGraphicsManager;
        }
        return null;
      }
    }
    #endregion // manager getters
    #endregion // manager and items methods

    #region loading methods
    /// <inheritdoc/>
    public override void RunLoading()
    {
      // A false result from RefreshProgressBar ends loading before any base work runs.
      this.SetProgressBarText(Traduction.TradWord("Chargement du dessin tridimensionnel du profilé..."));
      if (!this.RefreshProgressBar())
      {
        return;
      }

      // The base loading runs before cam3D is read; a cancel raised there stops here.
      base.RunLoading();
      if (this.IsCanceled())
      {
        return;
      }

      // loading drawing data
      if (this.cam3D != null)
      {
        // Only the first part of the project structure is previewed; with no part, the fields
        // below stay as they were.
        this.part = this.cam3D.ProjectStructure.Parts.GetFirst();
        if (this.part != null)
        {
          if (this.IsCanceled())
          {
            return;
          }

          // Both the profile item and the profile must be non-null, otherwise loading ends without
          // a graphics manager or model.
          this.profileItem = this.part.GetPartProfileItem();
          this.profile = this.part.GetProfile();
          if (this.profile != null)
          {
            if (this.profileItem != null)
            {
              if (this.IsCanceled())
              {
                return;
              }

              // The manager comes from the part and is kept untyped; the properties above give it
              // back as the part, beam or plate type.
              this.partManager = this.part.GetGraphicsManager();
              if (this.PartManager != null)
              {
                if (this.IsCanceled())
                {
                  return;
                }

                // The display mode and negative-view setting are set before Update, so the full
                // rebuild at the next line uses them.
                this.PartBeamManager.DisplayType = EntityDisplayType.Lines_Arcs;
                this.PartBeamManager.ReverseNegativeView = false;
                this.partManager.Update(UpdateMode.All, RepresentationLevel.Full, this.Data);

                // The model is read after the full update, since AddBlocks later walks its
                // Objects.
                this.model = this.partManager.Model;

                // Initialize needs the part assigned above, because it clears the part's
                // transformations and adds the origin.
                this.Initialize();

                if (this.IsCanceled())
                {
                  return;
                }

                // ComputeTotal reads the curve lists produced by the update above and sets the
                // progress total used by every Add method.
                this.ComputeTotal();
                if (this.IsCanceled())
                {
                  return;
                }

                // Runs after Initialize, which created the empty holeLegendsColors this method
                // fills.
                this.ComputeDrillingsColors();

                // The result is unused because this is the last loading step.
                this.IsCanceled();
              }
            }
          }
        }
      }
    }

    #region initialization methods
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    protected override void Initialize()
    {
      // The base initialization runs first; then every per-part list is nulled so nothing from an
      // earlier load survives until ComputeTotal refills them.
      base.Initialize();

      // part initialization
      this.outlines = null;
      this.holes = null;
      this.scribings = null;
      this.leadcuts = null;
      this.millings = null;
      this.folds = null;
      this.markings = null;
      // Clearing before adding the origin leaves the origin as the part's only transformation at
      // this point.
      this.part.ClearAllTransformations();
      this.part.AddOrigin(this.origin);

      // Created fresh on each load, so ids from a previous part never leak into the hole colours.
      this.holeLegendsColors = new Dictionary<int, Color>();

      this.macros = null;

      // The hole coordinate dictionaries start empty per load; AddPartHoles adds a list for each
      // visible plane it meets.
      this.holeX = new Dictionary<PartPlane, List<double>>();
      this.holeY = new Dictionary<PartPlane, List<Tuple<Point2D, double>>>();
    }

    /// <summary>
    /// Computes the final total before adding some geometry.
    /// </summary>
    private void ComputeTotal()
    {
      // pgbTotal becomes the sum of the sizes of every non-null list, one unit per item each Add
      // method later steps through; for example 4 outlines, 6 holes and 2 macros give 12, and a
      // null list adds nothing.
      this.pgbCurrent = 0;
      this.pgbTotal = 0;

      // loading part geometry data
      this.outlines = this.PartBeamManager.PartContoursPlanarGeometryCurves;
      if (this.outlines != null)
      {
        this.pgbTotal += this.outlines.Count;
      }

      this.holes = this.PartBeamManager.PartHolesPlanarGeometryCurves;
      if (this.holes != null)
      {
        this.pgbTotal += this.holes.Count;
      }

      this.scribings = this.PartBeamManager.PartScribingsWithOptionsPlanarGeometryCurves;
      if (this.scribings != null)
      {
        this.pgbTotal += this.scribings.Count;
      }

      this.leadcuts = this.PartBeamManager.PartLeadcutsWithOptionsPlanarGeometryCurves;
      if (this.leadcuts != null)
      {
        this.pgbTotal += this.leadcuts.Count;
      }

      this.millings = this.PartBeamManager.PartMillingsWithOptionsPlanarGeometryCurves;
      if (this.millings != null)
      {
        this.pgbTotal += this.millings.Count;
      }

      this.folds = this.PartBeamManager.PartFoldsPlanarGeometryCurves;
      if (this.folds != null)
      {
        this.pgbTotal += this.folds.Count;
      }

      this.markings = this.PartBeamManager.PartMarkingsPlanarGeometryCurves;
      if (this.markings != null)
      {
        this.pgbTotal += this.markings.Count;
      }

      // loading part toolings data
      this.macros = this.part.GetToolings().Macros;
      // Macros come from the part's toolings, not from the graphics manager like the curve lists
      // above.
      if (this.macros != null)
      {
        this.pgbTotal += this.macros.Count;
      }
    }

    /// <summary>
    /// Adds the part geometry on block.
    /// </summary>
    /// <returns> true if its successful, false otherwise </returns>
    protected bool AddBlocks()
    {
      // An empty or missing model makes this return false, and RunModelling then draws nothing.
      if ((this.model != null) && (this.model.Objects != null) && (this.model.Objects.Count > 0))
      {
        // The block map is rebuilt on each call.
        this.blocks = new Dictionary<BlockItemType, Block>();
        // When the viewport's first block isn't named "Global_Block", that block is registered as
        // the Origin block.
        if ((this.viewport.Blocks != null) && (this.viewport.Blocks.Count > 0))
        {
          if (this.viewport.Blocks[0].Name != "Global_Block")
          {
            if(!this.blocks.ContainsKey(ValvoNia.Cad.Graphics.BlockItemType.Origin))
            {
              this.blocks.Add(ValvoNia.Cad.Graphics.BlockItemType.Origin, this.viewport.Blocks[0]);
            }
          }
        }
        // Only the first model object is examined, and only instance, component-instance and
        // composite objects have a parent block looked up.
        GraphicsObject obj = this.model.Objects[0];
        GraphicsBlock parentGraphicsBlock = null;
        if ((obj.Type == ObjectType.Instance) || (obj.Type == ObjectType.ComponentInstance) || (obj.Type == ObjectType.Composite))
        {
          parentGraphicsBlock = obj.GetParentBlock();
        }

        // The parent must be a standard block whose item type is Part; other objects make the
        // method return false.
        if ((parentGraphicsBlock != null) && (parentGraphicsBlock.Type == BlockType.Standard) && (parentGraphicsBlock.ItemType == BlockItemType.Part))
        {
          // An Eyeshot block with the same name is created and added to the viewport through
          // multiThreading.InvokeMethod; it stays in the viewport even if a later check returns
          // false.
          var block = new Block(parentGraphicsBlock.Name);
          if(!this.blocks.ContainsKey(BlockItemType.Part))
          {
            this.blocks.Add(BlockItemType.Part, block);
          }

          if (this.viewport != null)
          {
            this.multiThreading.InvokeMethod((MethodInvoker)delegate { this.viewport.Blocks.Add(block); });
          }

          // The part block's own parent must be a standard Sketch block with at least one item.
          var childGraphicsBlock = parentGraphicsBlock.GetParentBlock();
          if ((childGraphicsBlock != null) && (childGraphicsBlock.Type == BlockType.Standard) && (childGraphicsBlock.ItemType == BlockItemType.Sketch))
          {
            if ((childGraphicsBlock != null) && (childGraphicsBlock.Items != null) && (childGraphicsBlock.Items.Count > 0))
            {
              // The loop body returns on its first pass, so at most one block reference is added:
              // from the first item, and only if that item is an instance.
              var b = childGraphicsBlock.Items[0];
              while (b.Type == BlockItemType.Instance) // always a five axis instance
              {
                // The reference carries the item's matrix converted to an Eyeshot transformation
                // and points at the block by the part block's name.
                var blockRef = new BlockReference(EyeshotHelper.ToTransformation(b.Matrix), parentGraphicsBlock.Name);
                if (this.viewport != null)
                {
                  this.multiThreading.InvokeMethod((MethodInvoker)delegate { this.viewport.Entities.Add(blockRef); });
                }

                return true;
              }
            }
          }
        }
      }

      // Every path that didn't add a block reference ends here with false.
      return false;
    }
    #endregion // initialization methods

    /// <summary>
    /// Groups hole ids by their properties, one colour per group and one legend entry per group;
    /// for example, with 3 colours and 5 groups, the groups get colours 0, 1, 2, 0, 1.
    /// </summary>
    private void ComputeDrillingsColors()
    {
      var holes = this.part.GetToolings().Holes;
      if ((holes != null) && (holes.Count > 0))
      {
        // The dictionary groups holes whose property objects compare equal as keys; each group
        // lists its hole ids in reading order.
        var grp = new Dictionary<PartHoleProperties, List<int>>();
        foreach (var hole in holes)
        {
          var props = hole.GetProperties();
          if (!grp.ContainsKey(props))
          {
            grp.Add(props, new List<int>());
          }

          grp[props].Add(hole.Id);
          if (this.IsCanceled())
          {
            return;
          }
        }

        // The groups are sorted by their key's default comparison and rebuilt into a dictionary,
        // whose keys are then walked to hand out colours.
        grp = grp.OrderBy(p => p.Key).ToDictionary(p => p.Key, p => p.Value);
        var legend = new GraphicLegend();
        var index = 0;
        foreach (var props in grp.Keys)
        {
          // The modulo makes the colour list repeat when there are more groups than colours.
          var color = Options.DrillingsColors[index % Options.DrillingsColors.Count];
          foreach (var hid in grp[props])
          {
            // A repeated hole id would make Dictionary.Add throw here.
            this.holeLegendsColors.Add(hid, color);
            if (this.IsCanceled())
            {
              return;
            }
          }

          var item = new GraphicLegendItem();
          item.Symbol = props.GetSymbol();
          item.Color = color;
          item.Label = props.GetLabel();
          legend.Items.Add(item);
          index++;
          if (this.IsCanceled())
          {
            return;
          }
        }

        // The legend is only set when at least one hole exists and no cancel stopped the loop
        // earlier.
        this.viewport.SetLegend(legend);
      }
    }

    /// <summary>
    /// Widens the plane's box to include the curve's box and adds a copy of each curve vertex to
    /// the plane's point list; both dictionaries must already hold an entry for the plane, which
    /// AddPartOutlines ensures.
    /// </summary>
    private void GetBounding(Entity curve, PartPlane plane)
    {
      // Curves without box corners are regenerated at the graphics tolerance so BoxMin and BoxMax
      // can be read.
      if (!(curve.BoxMin != null && curve.BoxMax != null))
        curve.Regen(GraphicsOptions.Tolerance);

      double curXmin = curve.BoxMin.X;
             double curYmin = curve.BoxMin.Y;
      double curXmax = curve.BoxMax.X;
             double curYmax = curve.BoxMax.Y;

      // A null entry means this is the plane's first measured curve, so its box is taken as is.
      if (this.bboxByPlane[plane] == null)
      {
        this.bboxByPlane[plane] = new BoundingBox2D(curXmin, curYmin, curXmax, curYmax);
      }
      else
      {
        // The stored and current boxes are merged by taking the smaller minimum and larger maximum
        // on each axis; for example, stored (0, 0, 100, 50) with a curve at (90, -5, 120, 40)
        // gives (0, -5, 120, 50).
        if (this.bboxByPlane[plane].Xmin < curXmin)
        {
          curXmin = this.bboxByPlane[plane].Xmin;
        }

        if (this.bboxByPlane[plane].Xmax > curXmax)
        {
          curXmax = this.bboxByPlane[plane].Xmax;
        }
        
        if (this.bboxByPlane[plane].Ymin < curYmin)
        {
                    curYmin = this.bboxByPlane[plane].Ymin;
        }

        if (this.bboxByPlane[plane].Ymax > curYmax)
        {
          curYmax = this.bboxByPlane[plane].Ymax;
        }

        this.bboxByPlane[plane] = new BoundingBox2D(curXmin, curYmin, curXmax, curYmax);
      }

      // Each vertex is cloned, so the point lists don't share objects with the drawn curve.
      var tpp = curve.Vertices;
      for (int i = 0; i < tpp.Length; i++)
      {
        var point = tpp[i];
        this.pointsByPlane[plane].Add(point.Clone() as Point3D);
      }
    }

    /// <summary>
    /// Labels the distinct X values of the collected outline vertices along the bottom of each
    /// plane's box and the distinct Y values along its right side, in the part's unit with no
    /// decimals.
    /// </summary>
    private void AddCoordinatesToHoles()
    {
      if ((this.pointsByPlane != null) && (this.bboxByPlane != null))
      {
        var font = new Font(Options.FontType, 9, FontStyle.Bold);
        var un = new UnitConverter();
        un.SP_Unite = this.part.Unit;
        un.SP_Nb_Decimale = 0;
        // Two X values closer than 5% of the profile item's length, or two Y values closer than
        // 10% of the profile's height, share one label.
        var epsilon = this.part.GetProfileItem().Length * 0.05;
        var epsH = this.part.GetProfile().GetHeight() * 0.1; // Height is width 
            foreach (var plan in this.pointsByPlane.Keys)
            {
                // Only planes that have both collected points and a box entry are labelled;
                // AddPartOutlines always creates the two entries together.
                if (this.bboxByPlane.ContainsKey(plan))
                {
                    var listX = this.pointsByPlane[plan].Select(p => p.X).ToList();
                    var listY = this.pointsByPlane[plan].Select(p => p.Y).ToList();

                    //Remove geometry double to have only one text
                    listX.Sort();
                    // After sorting, each value is compared with the next one still in the list; a
                    // close follower is removed and the same index is checked again, so followers
                    // are measured against the kept value, not chained. For example, with epsilon
                    // 50 the list 0, 30, 60, 200 becomes 0, 60, 200.
                    listY.Sort();
                    for (int i = 0; i < listX.Count - 1; i++)
                    {
                        if (Math.Abs(listX[i] - listX[i + 1]) < epsilon)
                        {
                            // For the last pair the lower value is removed instead, so 0, 200, 230
                            // keeps 0 and 230.
                            if (i == (listX.Count - 2))
                            {
                                listX.RemoveAt(i);
                            }
                            else
                            {
                                listX.RemoveAt(i + 1);
                                i--;
                            }
                        }
                    }
                    for (int i = 0; i < listY.Count - 1; i++)
                    {
                        if (Math.Abs(listY[i] - listY[i + 1]) < epsH)
                        {
                            if (i == (listY.Count - 2))
                            {
                                listY.RemoveAt(i);
                            }
                            else
                            {
                                listY.RemoveAt(i + 1);
                                i--;
                            }
                        }
                    }

                    // X labels sit at the box's bottom edge with their leader pointing down and
                    // the text centred beneath.
                    foreach (var x in listX)
                    {
                        var y = this.bboxByPlane[plan].Ymin;
                        string text = un.SetVal(x);
                        var label = new LeaderAndText(new Point3D(Math.Round(x, 0), y, 0),
                    text, font, Options.TextColor, new Vector2D(0, -8));
                        label.Alignment = System.Drawing.ContentAlignment.TopCenter;
                        this.AddLabel(label, plan);
                    }

                    // Y labels sit at the box's right edge with the leader pointing right and the
                    // text left-aligned after it.
                    foreach (var y in listY)
                    {
                        var x = this.bboxByPlane[plan].Xmax;
                        var text = un.SetVal(y);
                        var label = new LeaderAndText(new Point3D(x, Math.Round(y, 0), 0),
                    text, font, Options.TextColor, new Vector2D(8, 0));
                        label.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                        this.AddLabel(label, plan);
                    }
                }
            }
        }
    }

        /// <summary>
        /// Labels the hole centres collected by AddPartHoles: X values along the bottom of the
        /// plane's box and Y values beside each hole, using the same tolerances as
        /// AddCoordinatesToHoles.
        /// </summary>
        private void AddRawDrillingCoordinatesToHoles()
        {
            var font = new Font(Options.FontType, 9, FontStyle.Bold);
            var un = new UnitConverter();
            un.SP_Unite = this.part.Unit;
            un.SP_Nb_Decimale = 0;
            var epsilon = this.part.GetProfileItem().Length * 0.05;
            var epsH = this.part.GetProfile().GetHeight() * 0.1; // Height is width 

            // Every plane in holeX also needs a box from the outlines, since bboxByPlane is read
            // below with no fallback.
            foreach (var plan in this.holeX.Keys)
            {
                if (this.holeX[plan] != null)
                {
                    var list = this.holeX[plan];
                    // Merging works like AddCoordinatesToHoles, except that a removal in the
                    // middle resets i to -1, so the scan restarts from the first value.
                    list.Sort();
                    for (int i = 0; i < list.Count - 1; i++)
                    {
                        if (Math.Abs(list[i] - list[i + 1]) < epsilon)
                        {
                            if (i == (list.Count - 2))
                            {
                                list.RemoveAt(i);
                            }
                            else
                            {
                                list.RemoveAt(i + 1);
                                i = -1;
                            }
                        }
                    }

                    foreach (var x in list)
                    {
                        var y = this.bboxByPlane[plan].Ymin;
                        string text = un.SetVal(x);
                        var label = new LeaderAndText(new Point3D(Math.Round(x, 0), y, 0),
                    text, font, Options.TextColor, new Vector2D(0, -8));
                        label.Alignment = System.Drawing.ContentAlignment.TopCenter;

                        this.AddLabel(label, plan);
                    }
                }
            }

            foreach (var plan in this.holeY.Keys)
            {
                if (this.holeY != null)
                {
                    // The Y tuples are sorted by centre Y, then by descending centre X within the
                    // same Y.
                    var list = this.holeY[plan];
                    var SortList = list.OrderBy(p => p.Item1.Y).ThenByDescending(p=>p.Item1.X).ToList();
                    if (SortList.Count>1)
                    {
                        var previousPosition = SortList[0].Item1;
                        for (int i = 1; i<SortList.Count; i++)
                        {
                            var previousRoundY = Math.Round(previousPosition.Y,0);
                            var currentRoundedY= Math.Round(SortList[i].Item1.Y,0);
                            // A hole is dropped when its rounded Y is within epsH of the previous
                            // hole and its rounded X is within epsilon; the previous position then
                            // moves to the dropped hole, so a run of close holes collapses into
                            // its first one. For example, with epsH 10 and epsilon 50, centres
                            // (300, 20) and (290, 24) keep only (300, 20).
                            if (Math.Abs(previousRoundY - currentRoundedY) < epsH)
                            {
                                double X1 = Math.Round(SortList[i].Item1.X, 0);
                                double X2 = Math.Round(previousPosition.X, 0);
                                double diffX = Math.Abs(X1 - X2);
                                if (diffX <= epsilon)
                                {
                                    previousPosition = SortList[i].Item1;
                                    SortList.RemoveAt(i);
                                    i--;
                                    continue;
                                }
                            }
                            previousPosition = SortList[i].Item1;
                        }
                    }

                    // The label text is the centre Y, anchored at the hole's rounded right box
                    // edge, so each Y label sits beside its own hole rather than at the plane's
                    // edge.
                    foreach (var x in SortList)
                    {
                        var y = x.Item1.Y;
                        var text = un.SetVal(x.Item1.Y);
                        var label = new LeaderAndText(new Point3D(Math.Round(x.Item2, 0), y, 0),
                      text, font, Options.TextColor, new Vector2D(8, 0));
                        label.Alignment = ContentAlignment.MiddleLeft;
                        this.AddLabel(label, plan);
                    }
                }
            }
        }

    /// <summary>
    /// Fits the view to everything drawn; RunModelling calls it through multiThreading.InvokeMethod
    /// as its last step.
    /// </summary>
    private void ViewportUpdate()
    {
      this.viewport.ZoomFit();
    }
    #endregion // loading methods

    #region modelling methods
    /// <inheritdoc/>
    public override void RunModelling()
    {
      // The steps run in a fixed order, and a cancel after any step leaves the drawing partly
      // built.
      this.SetProgressBarText(Traduction.TradWord("Chargement du dessin bidimensionnel du profilé..."));
      if (!this.RefreshProgressBar())
      {
        return;
      }
      if (this.IsCanceled())
      {
        return;
      }
      // Nothing is drawn unless AddBlocks placed a block reference.
      if (this.AddBlocks())
      {
        if (this.IsCanceled())
        {
          return;
        }

        // Outlines come first because they build the per-plane boxes and points that the macro
        // labels and both coordinate passes read.
        this.AddPartOutlines();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddOriginSymbol();
        if (this.IsCanceled())
        {
          return;
        }

        // Holes must come before AddRawDrillingCoordinatesToHoles, since they fill holeX and
        // holeY.
        this.AddPartHoles();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddPartScribings();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddPartLeadcuts();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddPartMillings();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddPartFolds();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddPartMarkings();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddPartMacros();
        if (this.IsCanceled())
        {
          return;
        }

        // The outline-vertex labels come first, and the hole-centre labels follow.
        this.AddCoordinatesToHoles();
        if (this.IsCanceled())
        {
          return;
        }

        this.AddRawDrillingCoordinatesToHoles();
        if (this.IsCanceled())
        {
          return;
        }

        if (this.viewport != null)
        {
          this.multiThreading.InvokeMethod((MethodInvoker)this.ViewportUpdate);
        }
      }
    }

    #region add entities on Eyeshot viewport
    /// <summary>
    /// Adds the part outlines.
    /// </summary>
    private void AddPartOutlines()
    {
      // Draws each outline whose plane metadata parses to a visible, non-default plane, and
      // records its box and vertices for that plane.
      if (this.outlines != null)
      {
        // modelling add to entities collection current file format
        if (this.outlines.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des contours du profilé..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }

          foreach (var outline in this.outlines)
          {
            // A missing or unparsable plane leaves the default value, which is treated as no plane
            // and skipped; items on the default plane are skipped the same way.
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(outline[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)outline[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                // profileViewOptions decides per plane whether anything is drawn; hidden planes
                // get no box or points either.
                if (this.profileViewOptions[plane])
                {
                  // The box starts as null so GetBounding can tell a plane's first curve apart.
                  if (!this.bboxByPlane.ContainsKey(plane))
                  {
                    this.bboxByPlane.Add(plane, null);
                  }

                  if (!this.pointsByPlane.ContainsKey(plane))
                  {
                    this.pointsByPlane.Add(plane, new List<Point3D>());
                  }

                  // Add entities to design
                  var curve = outline.Entity.Clone() as devDept.Eyeshot.Entities.CompositeCurve;
                  // The outline entity is cloned before being coloured and drawn.
                  curve.Color = Options.ContourColor;

                  // Outlines whose raw-data metadata reads DashDot are drawn with the viewport's
                  // first line type, set on the entity.
                  if (outline[ImportExportKeyword.PlanarEntityRawDataMetadata]?.ToString() == ValvoNia.Cad.Cam3D.LineType.DashDot.ToString())
                  {
#pragma warning disable SP001 // Utiliser EyeshotHelper.LineType()
                    curve.LineTypeMethod = colorMethodType.byEntity;
                    curve.LineTypeName = this.viewport.LineTypes[0].ToString();
#pragma warning restore SP001
                  }

                  // Ellipse outlines neither widen the plane's box nor add points to it.
                  if (outline.Geometry.Type != GeometryType.Ellipse) // Arcs size computed bt eyeshot
                  {
                    this.GetBounding(curve, plane);
                  }

                  this.AddEntity(curve, plane);
                }
              }
            }

            // The progress bar advances for every outline, drawn or skipped, to match the count
            // from ComputeTotal; a false result stops the loop.
            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part holes.
    /// </summary>
    private void AddPartHoles()
    {
      if (this.holes != null)
      {
        if (this.holes.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des perçages..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }

          foreach (var hole in this.holes)
          {
            // The tooling id links the hole to its legend colour, with -1 passed as the fallback
            // value.
            int id = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(hole[ImportExportKeyword.PlanarEntityToolingIdMetaData], -1);
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(hole[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)hole[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                if (this.profileViewOptions[plane])
                {
                  // The coordinate lists for a plane are created the first time a visible hole
                  // lands on it.
                  if (!this.holeX.ContainsKey(plane))
                    {
                        this.holeX.Add(plane, new List<double>());
                    }

                  if (!this.holeY.ContainsKey(plane))
                    {
                        this.holeY.Add(plane, new List<Tuple<Point2D, double>>());
                    }

                  var entity = hole.Entity;
                  // Red is the default, replaced by the hole's group colour when
                  // ComputeDrillingsColors gave its id one.
                  entity.Color = System.Drawing.Color.Red;
                  if (this.holeLegendsColors.ContainsKey(id))
                  {
                    entity.Color = this.holeLegendsColors[id];
                  }

                    // Only circular holes are measured; the centre is the midpoint of the box
                    // diagonal. For example, a box from (10, 20) to (30, 40) gives the centre (20,
                    // 30) and a paired X of 30.
                    if (hole.Geometry.Type == GeometryType.Circle)
                    {
                        if (entity != null && entity.BoxMin != null && entity.BoxMax != null)
                        {
                            Point3D center = new Segment3D(entity.BoxMin, entity.BoxMax).MidPoint;
                            holeX[plane].Add(center.X);
                            if (center != null)
                            {
                                var midPoint = new Point2D(Math.Round(center.X, 0), Math.Round(center.Y, 0));
                                holeY[plane].Add(new Tuple<Point2D, double>(midPoint, Math.Round(entity.BoxMax.X)));
                            }
                        }
                    }

                  // Every visible hole is drawn, circular or not.
                  this.AddEntity(entity, plane);
                }
              }
            }

            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part scribings.
    /// </summary>
    private void AddPartScribings()
    {
      // Scribings are coloured with the scribing colour and drawn on their plane; they don't
      // change the plane's box.
      if (this.scribings != null)
      {
        if (this.scribings.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des traçages avec options..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }
          foreach (var scribing in this.scribings)
          {
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(scribing[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)scribing[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                if (this.profileViewOptions[plane])
                {
                  var curve = scribing.Entity;
                  curve.Color = Options.ScribingColor;
                  this.AddEntity(curve, plane);
                }
              }
            }

            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part leadcuts.
    /// </summary>
    private void AddPartLeadcuts()
    {
      // Leadcuts follow the same plane parsing and visibility checks as scribings, coloured with
      // the leadcut colour.
      if (this.leadcuts != null)
      {
        if (this.leadcuts.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des entailles avec options..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }
          foreach (var leadcut in this.leadcuts)
          {
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(leadcut[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)leadcut[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                if (this.profileViewOptions[plane])
                {
                  var curve = leadcut.Entity;
                  curve.Color = Options.LeadcutColor;
                  this.AddEntity(curve, plane);
                }
              }
            }

            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part millings.
    /// </summary>
    private void AddPartMillings()
    {
      // Millings are drawn with the pocketing colour and also leave the plane boxes unchanged.
      if (this.millings != null)
      {
        if (this.millings.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des fraisages avec options..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }
          foreach (var milling in this.millings)
          {
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(milling[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)milling[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                if (this.profileViewOptions[plane])
                {
                  var curve = milling.Entity;
                  curve.Color = Options.PocketingColor;
                  this.AddEntity(curve, plane);
                }
              }
            }

            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part folds.
    /// </summary>
    private void AddPartFolds()
    {
      // Folds are drawn with the folding colour; skipped items still advance the progress bar.
      if (this.folds != null)
      {
        if (this.folds.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des rainurages..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }
          foreach (var fold in this.folds)
          {
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(fold[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)fold[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                if (this.profileViewOptions[plane])
                {
                  var curve = fold.Entity;
                  curve.Color = Options.FoldingColor;
                  this.AddEntity(curve, plane);
                }
              }
            }

            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part markings.
    /// </summary>
    private void AddPartMarkings()
    {
      // Markings are text entities drawn with the marking colour on their visible plane.
      if (this.markings != null)
      {
        if (this.markings.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des marquages..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }
          foreach (var marking in this.markings)
          {
            var plane = default(PartPlane);
            if (!string.IsNullOrEmpty(marking[ImportExportKeyword.PlanarEntityPlaneMetaData]?.ToString()))
            {
              Enum.TryParse(((object)marking[ImportExportKeyword.PlanarEntityPlaneMetaData]).ToString(), out plane);
              if (plane != default(PartPlane))
              {
                if (this.profileViewOptions[plane])
                {
                  var entity = marking.Entity;
                  entity.Color = Options.MarkingColor;
                  this.AddEntity(entity, plane);
                }
              }
            }
            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the part macros.
    /// </summary>
    private void AddPartMacros()
    {
      // Places a name label for each macro outside the Manufacturing group, at the left or right
      // edge of its plane's box.
      if (this.macros != null)
      {
        if (this.macros.Count > 0)
        {
          this.SetProgressBarText(Traduction.TradWord("Ajout des étiquettes des macros..."));
          if (!this.RefreshProgressBar())
          {
            return;
          }

          foreach (var macro in this.macros)
          {
            // Manufacturing macros get no label but still advance the progress bar below.
            if (macro.GetGroup() != PartMacroGroup.Manufacturing)
            {
              // text properties initialization
              var fnt = new Font(Options.FontType, 10, FontStyle.Bold);
              var label = new TextOnly(new Point3D(0, 0, 0), macro.Name, fnt, System.Drawing.Color.LimeGreen);
              // The label's fill uses the active viewport's top background colour.
              label.FillColor = Viewport.ActiveViewport.Background.TopColor;

              // plane
              var plane = ((PartTooling)macro).Plane;
              // Macros without a plane are labelled on the top flange.
              if (plane == default(PartPlane))
              {
                plane = PartPlane.TopFlange;
              }

              // A macro whose plane has no box from the outlines gets no label.
              if (this.bboxByPlane != null)
              {
                if (this.bboxByPlane.ContainsKey(plane))
                {
                  // position
                  var p = new Point3D(0, (this.bboxByPlane[plane] as Rectangle2D).MidPoint.Y, 0);
                  // Left macros anchor at the box's left edge aligned MiddleLeft; all others
                  // anchor at the right edge aligned MiddleRight, at the box's vertical middle.
                  if (macro.GetPosition() == PartMacroPosition.Left)
                  {
                    p.X = this.bboxByPlane[plane].Xmin;
                    label.Alignment = ContentAlignment.MiddleLeft;
                  }
                  else
                  {
                    p.X = this.bboxByPlane[plane].Xmax;
                    label.Alignment = ContentAlignment.MiddleRight;
                  }
                  // Corner macros move to the top or bottom edge by their corner position; any
                  // other corner value keeps the middle height.
                  if (macro.GetGroup() == PartMacroGroup.Corner)
                  {
                    switch (macro.GetCornerPosition())
                    {
                      case PartMacroCornerPosition.TopLeft:
                      case PartMacroCornerPosition.TopRight:
                        p.Y = this.bboxByPlane[plane].Ymax;
                        break;
                      case PartMacroCornerPosition.BottomLeft:
                      case PartMacroCornerPosition.BottomRight:
                        p.Y = this.bboxByPlane[plane].Ymin;
                        break;
                      default:
                        break;
                    }
                  }

                  // The label takes a clone of the computed point as its anchor.
                  label.AnchorPoint = p.Clone() as Point3D;

                  this.AddLabel(label, plane);
                }
              }
            }

            if (!this.UpdateProgressBar())
            {
              return;
            }

            if (this.IsCanceled())
            {
              return;
            }
          }
        }
      }
    }
    #endregion // add entities on Eyeshot viewport
    #endregion // modelling methods

    #endregion // methods
  }
}
