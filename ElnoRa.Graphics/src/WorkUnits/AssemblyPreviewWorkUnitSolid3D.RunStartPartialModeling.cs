/*
 * Builds the 3D preview model in two halves, each a fixed chain of steps that stops at the first
 * check where base.IsCanceled reports true. The first half builds one Eyeshot solid per key of
 * profileSolids into the parts dictionary, applies the machinings in bottomCutSolids to those
 * solids, then runs the inline, cut and macro solid steps and InitSolids3D. The second half checks
 * that parts exists and then runs the fold, lead-cut, toolpath, marking, milling, scribing, lx and
 * weld steps. parts, outlines and partFlags are shared by key across these methods, so the first
 * half has to run before the second.
 */
namespace ElnoRa.Graphics.WorkUnits
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Metadata;
    using Jalvavel.Graphics.Solids;
    using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;

    public sealed partial class AssemblyPreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        /// <summary>
        /// Runs the first half of modeling. The order matters because machinings read the solids in
        /// parts that CreateSolids fills. Each step is skipped once the user cancels. RefreshSolidsDisplay runs here
        /// only in the first partial step. In Full and PartialLastStep modes it runs at the end
        /// instead.
        /// </summary>
        protected override void RunStartPartialModeling()
        {
            // A null viewport skips the whole first half, because CreateSolids and
            // ProcessMachinings read the tolerance and display options through it; parts then
            // keeps whatever it held before.
            if (this.viewport != null)
            {
                this.CreateSolids();
                if (!base.IsCanceled())
                {
                    // Must follow CreateSolids, because ProcessMachinings looks up parts[key] for
                    // every machined key and overwrites those entries with the cut results.
                    this.ProcessMachinings();
                    if (!base.IsCanceled())
                    {
                        this.CreateInlineSolid();
                        if (!base.IsCanceled())
                        {
                            this.CreateCutSolid();
                            if (!base.IsCanceled())
                            {
                                this.CreateMacroSolid();
                                if (!base.IsCanceled())
                                {
                                    this.InitSolids3D();
                                    if (!base.IsCanceled() && (base.Mode == ModelingMode.PartialFirstStep))
                                    {
                                        this.RefreshSolidsDisplay();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the second half of modeling. It does nothing if the progress bar refresh fails or
        /// no solids were created, since every later step uses parts. ClearViewportEntities is invoked only on the last
        /// partial step, before the remaining steps run.
        /// </summary>
        protected override void RunEndPartialModeling()
        {
            // A false result from RefreshProgressBar stops this half before anything runs, the
            // same way it stops the loops in the methods below.
            if (!this.RefreshProgressBar())
            {
                return;
            }
            // parts is still null when CreateSolids never assigned it, for example when
            // profileSolids was null or empty on the first run or the progress bar refresh failed
            // before the dictionary was built.
            if ((this.viewport == null) || (this.parts == null))
            {
                return;
            }
            if (base.Mode == ModelingMode.PartialLastStep)
            {
                // ClearViewportEntities goes through multiThreading.InvokeMethod rather than being
                // called directly, the same route AddOutline takes in ProcessMachinings.
                base.multiThreading.InvokeMethod(new MethodInvoker(ClearViewportEntities));
            }
            this.InitFolds3D();
            if (!base.IsCanceled())
            {
                this.GenerateLeadCutSolids();
                if (!base.IsCanceled())
                {
                    this.ToolpathsSolidCall3D();
                    if (!base.IsCanceled())
                    {
                        this.MarkingsSolidCall3D();
                        if (!base.IsCanceled())
                        {
                            this.GenerateMillingSolids();
                            if (!base.IsCanceled())
                            {
                                this.InitScribings3D();
                                if (!base.IsCanceled())
                                {
                                    this.lx();
                                    if (!base.IsCanceled())
                                    {
                                        this.InitWelds3D();
                                        if (!base.IsCanceled() && ((base.Mode == ModelingMode.Full) || (base.Mode == ModelingMode.PartialLastStep)))
                                        {
                                            this.RefreshSolidsDisplay();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one Eyeshot solid per entry of profileSolids into parts under the same key. Every key gets an
        /// entry, null when the data is incomplete or generates nothing, so later lookups by key do
        /// not throw. Only the first generated solid is kept.
        /// </summary>
        private void CreateSolids()
        {
            // With no profile solids the method leaves parts untouched, so the dictionary from a
            // previous run, or null, is what the later steps see.
            if ((this.profileSolids != null) && (this.profileSolids.Count > 0))
            {
                // This early return also happens before parts is rebuilt, with the same effect as
                // having no profile solids.
                if (!this.RefreshProgressBar())
                {
                    return;
                }
                // parts is rebuilt on each run, so solids from a previous run are dropped.
                this.parts = new Dictionary<int, devDept.Eyeshot.Entities.Solid>();
                foreach (int key in this.profileSolids.Keys)
                {
                    // The keys of one dictionary are distinct, so each key is added once here,
                    // holding null until a built solid replaces it.
                    if (!this.parts.ContainsKey(key))
                    {
                        this.parts.Add(key, null);
                    }
                    SolidData data = this.profileSolids[key];
                    // Entries with missing data, solid or element data keep the null placeholder,
                    // and the loop still advances the progress bar for them.
                    if ((data != null) && (data.Solid != null) && (data.ElementData != null))
                    {
                        PrimitiveSolid solid = data.Solid;
                        // Only ExtrudedSolid and SweptSolid are handled; any other PrimitiveSolid
                        // subtype also leaves the entry null.
                        if (solid is ExtrudedSolid)
                        {
                            List<devDept.Eyeshot.Entities.Solid> extrudedSolids = ((ExtrudedSolid)solid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                            // A null or empty result list leaves the null placeholder and skips
                            // the cancel check for this key.
                            if ((extrudedSolids != null) && (extrudedSolids.Count > 0))
                            {
                                this.parts[key] = extrudedSolids[0];
                                if (this.parts[key] != null)
                                {
                                    // Color.Empty means no element colour was set, so the entity
                                    // keeps the colour method it came with instead of being
                                    // coloured by entity.
                                    if (data.ElementData.Color != System.Drawing.Color.Empty)
                                    {
                                        ((devDept.Eyeshot.Entities.Entity)this.parts[key]).ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                        ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color = data.ElementData.Color;
                                        // With transparency on, FromArgb(0x7f, colour) keeps the
                                        // red, green and blue of the element colour and sets alpha
                                        // to 127 of 255, so an opaque red becomes a roughly
                                        // half-transparent red.
                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                        {
                                            ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color = System.Drawing.Color.FromArgb(0x7f, ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color);
                                        }
                                    }
                                }
                                // Cancel is checked only after a solid was produced, and returning
                                // here leaves the profile keys not yet visited without any entry
                                // in parts.
                                if (base.IsCanceled())
                                {
                                    return;
                                }
                            }
                        }
                        else if (solid is SweptSolid)
                        {
                            // Same steps as the extruded branch, applied to a swept profile: first
                            // solid kept, element colour and optional transparency applied, then
                            // the cancel check.
                            List<devDept.Eyeshot.Entities.Solid> sweptSolids = ((SweptSolid)solid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                            if ((sweptSolids != null) && (sweptSolids.Count > 0))
                            {
                                this.parts[key] = sweptSolids[0];
                                if (this.parts[key] != null)
                                {
                                    if (data.ElementData.Color != System.Drawing.Color.Empty)
                                    {
                                        ((devDept.Eyeshot.Entities.Entity)this.parts[key]).ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                        ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color = data.ElementData.Color;
                                        if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                                        {
                                            ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color = System.Drawing.Color.FromArgb(0x7f, ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color);
                                        }
                                    }
                                }
                                if (base.IsCanceled())
                                {
                                    return;
                                }
                            }
                        }
                    }
                    // The progress bar advances once per profile key whether or not a solid was
                    // built; a false result ends the loop with later keys absent from parts.
                    if (!this.UpdateProgressBar())
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Turns each element's machinings into cutting results. An Area subtype intersects the
        /// element solid with the outline and queues the result. A Planar subtype either replaces
        /// the solid with the outline or, when partFlags[key] is set, subtracts against the queued
        /// intersection. Expects parts to be filled by CreateSolids first for every key in bottomCutSolids.
        /// </summary>
        private void ProcessMachinings()
        {
            // Without machinings the outlines field is not rebuilt and parts is left exactly as
            // CreateSolids built it.
            if ((this.bottomCutSolids != null) && (this.bottomCutSolids.Count > 0))
            {
                if (!this.RefreshProgressBar())
                {
                    return;
                }
                // outlines is rebuilt on each run and gets an empty list for every machined key;
                // its per-key Count also serves as the index into the queued intersections below.
                this.outlines = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();
                foreach (int key in this.bottomCutSolids.Keys)
                {
                    if (!this.outlines.ContainsKey(key))
                    {
                        this.outlines.Add(key, new List<devDept.Eyeshot.Entities.Entity>());
                    }
                    SolidCollectionData data = this.bottomCutSolids[key];
                    if ((data != null) && (data.Solids != null) && (data.Solids.Count > 0))
                    {
                        // The progress text is set once for each element that has machinings,
                        // before the refresh that may stop the method.
                        base.SetProgressBarText(ValvoNia.Base.Traduction.TradWord("Traitement des enlèvements"));
                        if (!this.RefreshProgressBar())
                        {
                            return;
                        }
                        // intersections is local to one element, so Area results queued here are
                        // only ever paired with Planar machinings of the same key.
                        List<devDept.Eyeshot.Entities.Solid> intersections = new List<devDept.Eyeshot.Entities.Solid>();
                        foreach (SolidData machiningData in data.Solids)
                        {
                            // Machinings lacking a solid or element data are skipped but still
                            // advance the progress bar.
                            if ((machiningData.Solid != null) && (machiningData.ElementData != null))
                            {
                                // When the ShowMachinedSolids option is on, virtual machinings are
                                // not applied to the element at all and only advance the progress
                                // bar.
                                bool skip = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids && machiningData.ElementData.IsVirtual;
                                PrimitiveSolid machiningSolid = machiningData.Solid;
                                // Only extruded machinings are processed; other solid types change
                                // nothing.
                                if (!skip && (machiningSolid is ExtrudedSolid))
                                {
                                    // This local list is separate from the outlines field, which
                                    // the code reaches through this.outlines; each solid in it is
                                    // handled as its own outline.
                                    List<devDept.Eyeshot.Entities.Solid> outlines = ((ExtrudedSolid)machiningSolid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                    if ((outlines != null) && (outlines.Count > 0))
                                    {
                                        foreach (devDept.Eyeshot.Entities.Solid current in outlines)
                                        {
                                            devDept.Eyeshot.Entities.Solid outline = current;
                                            devDept.Eyeshot.Entities.Solid v = null;
                                            // Subtypes other than Area and Planar leave v null, so
                                            // they neither change the element solid nor draw an
                                            // outline.
                                            if (machiningData.ElementData.Subtype == ElementSubtype.Area)
                                            {
                                                // parts[key] may be null here if the element had no
                                                // usable solid, and it is passed on as is.
                                                v = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByIntersection(this.parts[key], outline, false);
                                                intersections.Add(v);
                                            }
                                            else if (machiningData.ElementData.Subtype == ElementSubtype.Planar)
                                            {
                                                // partFlags is indexed without a ContainsKey check,
                                                // so it must hold every machined key; without the
                                                // flag the outline itself becomes the new element
                                                // solid.
                                                if (!this.partFlags[key])
                                                {
                                                    v = outline;
                                                }
                                                else if (intersections.Count > 0)
                                                {
                                                    // The n-th Planar outline of an element pairs with
                                                    // the n-th queued intersection, counting Planar
                                                    // outlines already recorded: with two Area results
                                                    // queued, the first Planar uses intersections[0],
                                                    // the second uses intersections[1], and a third
                                                    // finds index 2 not below Count 2 and leaves v null.
                                                    int index = this.outlines[key].Count;
                                                    if (index < intersections.Count)
                                                    {
                                                        devDept.Eyeshot.Entities.Solid intersection = intersections[index];
                                                        v = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemoveDifference(this.parts[key], intersection, outline, false);
                                                    }
                                                }
                                                // The outline is recorded whether or not a result
                                                // was computed, so the pairing index advances for
                                                // every Planar outline, including those of elements
                                                // without the flag.
                                                this.outlines[key].Add(outline);
                                            }
                                            if (v != null)
                                            {
                                                // When partFlags[key] is set, an Area result is only kept
                                                // as an intersection for later subtraction and does
                                                // not replace the element solid. Every other
                                                // non-null result becomes the new element solid. It
                                                // inherits the original colour and colour method so
                                                // the preview stays consistent.
                                                if (!this.partFlags[key] || (machiningData.ElementData.Subtype != ElementSubtype.Area))
                                                {
                                                    if (this.parts[key] != null)
                                                    {
                                                        v.Color = ((devDept.Eyeshot.Entities.Entity)this.parts[key]).Color;
                                                        v.ColorMethod = ((devDept.Eyeshot.Entities.Entity)this.parts[key]).ColorMethod;
                                                    }
                                                    this.parts[key] = v;
                                                }
                                                if (this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowOutlines)
                                                {
                                                    // AddOutline is routed through
                                                    // multiThreading.InvokeMethod and receives the
                                                    // outline solid captured by the lambda, and it runs
                                                    // only for machinings that produced a non-null
                                                    // result.
                                                    base.multiThreading.InvokeMethod(new MethodInvoker(() => this.AddOutline(outline)));
                                                }
                                            }
                                            // Cancelling in the middle of an element leaves
                                            // parts[key] holding the last result applied so far.
                                            if (base.IsCanceled())
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            // The progress bar advances once per machining, including skipped and
                            // virtual ones, and a false result ends the whole method.
                            if (!this.UpdateProgressBar())
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
