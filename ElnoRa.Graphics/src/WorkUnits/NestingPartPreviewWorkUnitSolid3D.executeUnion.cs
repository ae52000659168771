/*
 * Turns a nesting part's solid collections into preview solids. executeUnion fills parts with the
 * first 3D solid of each perimeter element. executeCutOut then reshapes parts[0] from cutting and
 * building outlines, while executeCut and executeInline subtract final-cut and inline shapes from
 * every solid in parts. The later three read parts and replace its entries in place, so
 * executeUnion has to run before any of them, and each also refills its own list of the shapes it
 * used. Every loop steps the progress bar, and the later three also check for cancellation after
 * each shape, so stopping early leaves parts partly processed.
 */
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Drafter;
using ValvoNia.Base;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        /// <summary>
        /// Builds parts from the base solids, taking one solid per SolidData. The later steps read
        /// parts[0] or loop over parts, so this must run first and put at least one solid in parts.
        /// </summary>
        private void executeUnion()
        {
            // When there is no perimeter collection, or it holds no solids, nothing runs and parts
            // is left as it was, so the later steps have nothing new to work on.
            var flag = (this.perimeterCollection != null && this.perimeterCollection.Solids != null && this.perimeterCollection.Solids.Count > 0);
            if (flag)
            {
                // The order of perimeterCollection.Solids sets the order of parts. When parts
                // starts out null, parts[0], the solid that executeCutOut reshapes, comes from the
                // first element that yields a solid.
                foreach (SolidData solidData in this.perimeterCollection.Solids)
                {
                    if (solidData.Solid != null)
                    {
                        // Each perimeter solid is converted with the viewport tolerance. If it
                        // yields several 3D solids, only the first is used below and the rest are
                        // dropped.
                        var Solids3D = solidData.Solid.GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                        bool flag2 = Solids3D != null && Solids3D.Count > 0;
                        if (flag2)
                        {
                            bool flag4 = Solids3D[0] != null;
                            if (flag4)
                            {
                                // Color.Empty means no colour was given. The solid then keeps
                                // whatever colour and colour method GetSolids3D gave it.
                                bool flag6 = solidData.ElementData.Color != Color.Empty;
                                if (flag6)
                                {
                                    Solids3D[0].Color = solidData.ElementData.Color;
                                    
                                    // ShowTransparency is only consulted when an element colour
                                    // has been set, so uncoloured solids are never made
                                    // transparent here.
                                    bool showTransparency = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency;
                                    if (showTransparency)
                                    {
                                        // FromArgb(127, colour) keeps the red, green and blue of
                                        // the element colour and sets alpha to 127 of 255, about
                                        // half opaque. For example, opaque red (255, 255, 0, 0)
                                        // becomes (127, 255, 0, 0).
                                        Solids3D[0].Color = Color.FromArgb(127, Solids3D[0].Color);
                                    }
                                    // byEntity makes Eyeshot draw the solid with its own Color
                                    // rather than an inherited one, so the colour just set is what
                                    // shows.
                                    Solids3D[0].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                }
                            }
                            // parts is created on first use and never cleared here, so a second run
                            // appends to the solids of the first.
                            bool flag7 = this.parts == null;
                            if (flag7)
                            {
                                this.parts = new List<Solid>();
                            }
                            // The solid is added whether or not a colour was set on it.
                            // executeCutOut later copies this solid's colour and colour method
                            // onto every solid that replaces parts[0].
                            this.parts.Add(Solids3D[0]);
                        }
                        // The progress step is only taken for perimeter elements that have a
                        // solid. When UpdateProgressBar returns false, the remaining elements are
                        // skipped and parts holds only the solids handled so far.
                        bool flag8 = !this.UpdateProgressBar();
                        if (flag8)
                        {
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Trims the first merged solid by cutting and building outlines taken from outlinesCollection. It expects
        /// parts to hold at least one solid.
        /// </summary>
        private void executeCutOut()
        {
            // A missing or empty outlines collection leaves parts[0] unchanged and leaves outlines
            // with its previous contents.
            bool flag = this.outlinesCollection != null;
            if (flag)
            {
                bool flag2 = this.outlinesCollection.Solids != null && this.outlinesCollection.Solids.Count > 0;
                if (flag2)
                {
                    this.SetProgressBarText(Traduction.TradWord("Cutting out objects"));
                    // When RefreshProgressBar returns false, the whole step is skipped and parts
                    // and outlines stay as they were.
                    bool flag3 = this.RefreshProgressBar();
                    if (flag3)
                    {
                        // outlines and list are rebuilt on every run, so the building-to-cutting pairing
                        // always starts at index zero.
                        this.outlines = new List<Entity>();
                        // list holds one entry per cutting solid, in the order produced, null
                        // results included, so its positions line up with the building solids that
                        // follow.
                        List<Solid> list = new List<Solid>();
                        foreach (SolidData d in this.outlinesCollection.Solids)
                        {
                            bool flag4 = d.Solid != null;
                            if (flag4)
                            {
                                bool flag5 = d.ElementData != null;
                                if (flag5)
                                {
                                    bool flag6 = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                    bool flag7 = false;
                                    if (flag6)
                                    {
                                        bool showMachinedSolids = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                        // flag6 and showMachinedSolids read the same option, so
                                        // flag7 works out to ShowMachinedSolids and IsVirtual. For
                                        // example, with the option on and IsVirtual false, flag7
                                        // is !true || false = false and the element is used. With
                                        // the option off, nothing is skipped.
                                        flag7 = !showMachinedSolids || d.ElementData.IsVirtual;
                                    }
                                    // Only ExtrudedSolid elements are converted. Any other solid
                                    // type in outlinesCollection is passed over apart from the
                                    // progress step.
                                    bool flag8 = !flag7 && d.Solid is ExtrudedSolid;
                                    if (flag8)
                                    {
                                        var Solids3D = ((ExtrudedSolid)d.Solid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                        bool flag9 = Solids3D != null;
                                        if (flag9)
                                        {
                                            bool flag10 = Solids3D.Count > 0;
                                            if (flag10)
                                            {
                                                // Every solid produced from the outline is handled,
                                                // not only the first as in executeUnion.
                                                foreach (Solid item in Solids3D)
                                                {
                                                    Solid solid = null;
                                                    bool flag11 = d.ElementData.Subtype == ElementSubtype.Cutting;
                                                    if (flag11)
                                                    {
                                                        // The intersection is taken with parts[0] as it
                                                        // stands at that moment. With drawProgramStart off,
                                                        // a non-null intersection then replaces parts[0], so
                                                        // a second cutting solid intersects the result of
                                                        // the first.
                                                        solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByIntersection(this.parts[0], item, false);
                                                        list.Add(solid);
                                                    }
                                                    else
                                                    {
                                                        // An element whose subtype is neither Cutting nor
                                                        // Building leaves solid null, so it changes neither
                                                        // parts[0] nor outlines.
                                                        bool flag12 = d.ElementData.Subtype == ElementSubtype.Building;
                                                        if (flag12)
                                                        {
                                                            bool flag13 = !this.drawProgramStart;
                                                            if (flag13)
                                                            {
                                                                // When drawProgramStart is not set, the building outline itself
                                                                // becomes the preview solid and no difference is
                                                                // computed.
                                                                solid = item;
                                                            }
                                                            else
                                                            {
                                                                // Before any cutting intersection has been
                                                                // collected, a building solid produces no new solid
                                                                // and is only recorded in outlines.
                                                                bool flag14 = list.Count > 0;
                                                                if (flag14)
                                                                {
                                                                    int count = this.outlines.Count;
                                                                    bool flag15 = count < list.Count;
                                                                    if (flag15)
                                                                    {
                                                                        // The Nth building solid is paired with the Nth
                                                                        // cutting intersection, because outlines.Count counts the
                                                                        // building solids already handled. This relies on
                                                                        // the cutting elements coming before the building
                                                                        // elements in outlinesCollection.Solids. A building solid without a
                                                                        // matching cutting solid leaves solid null and parts[0]
                                                                        // unchanged. Example: with two intersections in list
                                                                        // and one building solid already in outlines, count is 1,
                                                                        // so list[1] is used.
                                                                        Solid inLine = list[count];
                                                                        // The call gets the current parts[0], the paired
                                                                        // cutting intersection and the building solid. A
                                                                        // null result leaves parts[0] as it was.
                                                                        solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemoveDifference(this.parts[0], inLine, item, false);
                                                                    }
                                                                }
                                                            }
                                                            // Every building solid is recorded here, whether it
                                                            // was paired, skipped for lack of a pairing, or used
                                                            // directly with drawProgramStart off. This is what
                                                            // keeps outlines.Count in step with the building
                                                            // solids seen.
                                                            this.outlines.Add(item);
                                                        }
                                                    }
                                                    bool flag17 = solid != null;
                                                    if (flag17)
                                                    {
                                                        // When drawProgramStart is set, cutting intersections are only
                                                        // kept in list as inputs for the building step and
                                                        // do not replace the preview solid. Otherwise every
                                                        // produced solid replaces parts[0].
                                                        bool flag18 = !this.drawProgramStart || d.ElementData.Subtype != ElementSubtype.Cutting;
                                                        if (flag18)
                                                        {
                                                            // The replacement takes the colour and colour method
                                                            // of the solid it replaces, so the colouring from
                                                            // executeUnion carries through every reshaping of
                                                            // parts[0].
                                                            solid.Color = this.parts[0].Color;
                                                            solid.ColorMethod = this.parts[0].ColorMethod;
                                                            this.parts[0] = solid;
                                                        }
                                                        bool showOutlines = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowOutlines;
                                                        if (showOutlines)
                                                        {
                                                            this.multiThreading.InvokeMethod(new MethodInvoker(delegate ()
                                                            {
                                                            }));
                                                        }
                                                    }
                                                    // Cancellation returns at once after the current
                                                    // outline solid. parts[0] and outlines keep the
                                                    // state they had reached, and the progress bar is
                                                    // not stepped for that element.
                                                    bool flag22 = this.IsCanceled();
                                                    if (flag22)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The progress bar is stepped once for each entry in
                            // outlinesCollection.Solids, including entries that were skipped. A
                            // false result ends the loop, and since nothing follows it, that also
                            // ends the method.
                            bool flag23 = !this.UpdateProgressBar();
                            if (flag23)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subtracts each final-cut shape from every solid in parts. It expects parts to be non-null, so
        /// executeUnion must have run.
        /// </summary>
        private void executeCut()
        {
            // A missing or empty cuts collection leaves parts and the previous cuts list
            // unchanged.
            bool flag = this.cutsCollection != null;
            if (flag)
            {
                bool flag2 = this.cutsCollection.Solids != null && this.cutsCollection.Solids.Count > 0;
                if (flag2)
                {
                    this.SetProgressBarText(Traduction.TradWord("Applying the final cut"));
                    // flag3 is the negation of RefreshProgressBar, and the work runs only when it
                    // is false, that is when the refresh reported success.
                    bool flag3 = !this.RefreshProgressBar();
                    if (!flag3)
                    {
                        // cuts collects every cut shape, whether or not a subtraction succeeded, so
                        // the cut shapes can be shown apart from the result.
                        this.cuts = new List<Entity>();
                        foreach (SolidData d in this.cutsCollection.Solids)
                        {
                            bool flag4 = d.Solid != null;
                            if (flag4)
                            {
                                bool flag5 = d.ElementData != null;
                                if (flag5)
                                {
                                    bool flag6 = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                    bool flag7 = false;
                                    if (flag6)
                                    {
                                        bool showMachinedSolids = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                        // As in executeCutOut, flag7 reduces to ShowMachinedSolids
                                        // and IsVirtual, so virtual cut elements are left out only
                                        // while machined solids are shown.
                                        flag7 = !showMachinedSolids || d.ElementData.IsVirtual;
                                    }
                                    bool flag8 = !flag7 && d.Solid is ExtrudedSolid;
                                    if (flag8)
                                    {
                                        // Every 3D solid that an extruded cut element converts to
                                        // is used as a separate cut shape.
                                        var Solids3D = ((ExtrudedSolid)d.Solid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                        bool flag9 = Solids3D != null;
                                        if (flag9)
                                        {
                                            bool flag10 = Solids3D.Count > 0;
                                            if (flag10)
                                            {
                                                foreach (Solid item in Solids3D)
                                                {
                                                    // The shape is added to cuts before it is coloured.
                                                    // The colouring below changes this same object, so
                                                    // cuts ends up holding the coloured shape.
                                                    this.cuts.Add(item);
                                                    // With no element colour, the cut shape keeps the
                                                    // colour and colour method GetSolids3D gave it.
                                                    bool flag11 = d.ElementData.Color != Color.Empty;
                                                    if (flag11)
                                                    {
                                                        item.ColorMethod = colorMethodType.byEntity;
                                                        item.Color = d.ElementData.Color;
                                                        bool showTransparency = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency;
                                                        if (showTransparency)
                                                        {
                                                            // This is the same half transparency as for the
                                                            // perimeter solids: alpha 127, with the element's
                                                            // red, green and blue kept.
                                                            item.Color = Color.FromArgb(127, item.Color);
                                                        }
                                                    }
                                                    // Unlike executeCutOut, which only touches parts[0],
                                                    // every solid in parts is cut by every cut shape.
                                                    // With three parts and two cut shapes, that is six
                                                    // removals.
                                                    for (int j = 0; j < this.parts.Count; j++)
                                                    {
                                                        // Each solid in parts is cut in place, so later cut
                                                        // shapes act on the already-cut result. The
                                                        // ShowColors option is passed to the removal so it
                                                        // can take colours into account.
                                                        Solid solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(this.parts[j], item, this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                        // A null result leaves the previous solid in place,
                                                        // so a failed subtraction never removes a part from
                                                        // parts.
                                                        bool flag12 = solid != null;
                                                        if (flag12)
                                                        {
                                                            this.parts[j] = solid;
                                                        }
                                                    }
                                                    bool showBreaks = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowBreaks;
                                                    if (showBreaks)
                                                    {
                                                        this.multiThreading.InvokeMethod(new MethodInvoker(delegate ()
                                                        {
                                                        }));
                                                    }
                                                    // Checked after each cut shape, so cancelling can
                                                    // leave parts partly cut.
                                                    bool flag13 = this.IsCanceled();
                                                    if (flag13)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The progress bar is stepped once per cut element, even one that was
                            // skipped. A false result stops the remaining cut elements from being
                            // applied.
                            bool flag14 = !this.UpdateProgressBar();
                            if (flag14)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subtracts inline shapes from every solid in parts, in the same way as the final cut but
        /// without colouring the inline shapes.
        /// </summary>
        private void executeInline()
        {
            // A missing or empty inline collection leaves parts and the previous inlines list
            // untouched.
            bool flag = this.inlinesCollection != null;
            if (flag)
            {
                bool flag2 = this.inlinesCollection.Solids != null && this.inlinesCollection.Solids.Count > 0;
                if (flag2)
                {
                    this.SetProgressBarText(Traduction.TradWord("Cutting inlines"));
                    // As in executeCut, the inline work runs only when RefreshProgressBar returns
                    // true.
                    bool flag3 = !this.RefreshProgressBar();
                    if (!flag3)
                    {
                        // inlines keeps every inline shape, including those whose subtraction produced
                        // nothing.
                        this.inlines = new List<Entity>();
                        foreach (SolidData solidData in this.inlinesCollection.Solids)
                        {
                            bool flag4 = solidData.Solid != null;
                            if (flag4)
                            {
                                bool flag5 = solidData.ElementData != null;
                                if (flag5)
                                {
                                    bool flag6 = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                    bool flag7 = false;
                                    if (flag6)
                                    {
                                        bool showMachinedSolids = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                        // flag7 is true only when ShowMachinedSolids is on and the
                                        // element is virtual. Such inline elements are not
                                        // subtracted.
                                        flag7 = !showMachinedSolids || solidData.ElementData.IsVirtual;
                                    }
                                    // Only extruded inline elements are used, and every solid they
                                    // convert to is subtracted in turn.
                                    bool flag8 = !flag7 && solidData.Solid is ExtrudedSolid;
                                    if (flag8)
                                    {
                                        var Solids3D = ((ExtrudedSolid)solidData.Solid).GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                                        bool flag9 = Solids3D != null;
                                        if (flag9)
                                        {
                                            bool flag10 = Solids3D.Count > 0;
                                            if (flag10)
                                            {
                                                foreach (Solid item in Solids3D)
                                                {
                                                    Solid inlineToRemove = item;
                                                    this.inlines.Add(inlineToRemove);
                                                    int i = 0;
                                                    // The while loop walks parts by index, just like the
                                                    // for loop in executeCut, so each inline shape is
                                                    // removed from every solid in parts, one after
                                                    // another.
                                                    while (i < this.parts.Count)
                                                    {
                                                        // false is passed where executeCut passes the
                                                        // ShowColors option, so inline removals never
                                                        // receive that colour setting.
                                                        Solid value = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(this.parts[i], inlineToRemove, false);
                                                        bool flag12 = value != null;
                                                        // A null result keeps the current solid, so parts never
                                                        // gains a null entry from this step.
                                                        if (flag12)
                                                        {
                                                            this.parts[i] = value;
                                                        }
                                                        i++;
                                                    }
                                                    bool showInlines = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowInlines;
                                                    if (showInlines)
                                                    {
                                                        this.multiThreading.InvokeMethod(new MethodInvoker(delegate ()
                                                        {
                                                        }));
                                                    }
                                                    // Cancelling stops after the current inline shape
                                                    // has been subtracted from all solids in parts.
                                                    bool flag14 = this.IsCanceled();
                                                    if (flag14)
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The progress bar is stepped once per inline element, skipped ones
                            // included. A false result leaves the remaining inline elements
                            // unapplied.
                            bool flag15 = !this.UpdateProgressBar();
                            if (flag15)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
