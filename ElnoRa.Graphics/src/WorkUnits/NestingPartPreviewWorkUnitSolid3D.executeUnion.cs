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
        /// Builds rr from the base solids, taking one solid per SolidData. The later steps read
        /// rr[0] or loop over rr, so this must run first and put at least one solid in rr.
        /// </summary>
        private void executeUnion()
        {
            var flag = (this.rb != null && this.rb.Solids != null && this.rb.Solids.Count > 0);
            if (flag)
            {
                foreach (SolidData solidData in this.rb.Solids)
                {
                    if (solidData.Solid != null)
                    {
                        // Only the first solid returned for each SolidData is used. Any further
                        // solids in the result are dropped.
                        var Solids3D = solidData.Solid.GetSolids3D(this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, null);
                        bool flag2 = Solids3D != null && Solids3D.Count > 0;
                        if (flag2)
                        {
                            bool flag4 = Solids3D[0] != null;
                            if (flag4)
                            {
                                // An element without a colour keeps whatever colour and colour
                                // method the conversion gave it.
                                bool flag6 = solidData.ElementData.Color != Color.Empty;
                                if (flag6)
                                {
                                    Solids3D[0].Color = solidData.ElementData.Color;
                                    
                                    bool showTransparency = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency;
                                    if (showTransparency)
                                    {
                                        // Alpha 127 out of 255 gives about half opacity while
                                        // keeping the RGB of the element colour.
                                        Solids3D[0].Color = Color.FromArgb(127, Solids3D[0].Color);
                                    }
                                    // Per-entity colouring is set so the colour assigned here is
                                    // used instead of the layer colour.
                                    Solids3D[0].ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                                }
                            }
                            // rr is created on first use and never cleared here, so a second run
                            // appends to the solids of the first.
                            bool flag7 = this.rr == null;
                            if (flag7)
                            {
                                this.rr = new List<Solid>();
                            }
                            this.rr.Add(Solids3D[0]);
                        }
                        // A false result from UpdateProgressBar stops the loop but keeps the
                        // solids already collected.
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
        /// Trims the first merged solid by cutting and building outlines taken from rd. It expects
        /// rr to hold at least one solid.
        /// </summary>
        private void executeCutOut()
        {
            bool flag = this.rd != null;
            if (flag)
            {
                bool flag2 = this.rd.Solids != null && this.rd.Solids.Count > 0;
                if (flag2)
                {
                    this.SetProgressBarText(Traduction.TradWord("Cutting out objects"));
                    bool flag3 = this.RefreshProgressBar();
                    if (flag3)
                    {
                        // rt and list are rebuilt on every run, so the building-to-cutting pairing
                        // always starts at index zero.
                        this.rt = new List<Entity>();
                        List<Solid> list = new List<Solid>();
                        foreach (SolidData d in this.rd.Solids)
                        {
                            bool flag4 = d.Solid != null;
                            if (flag4)
                            {
                                bool flag5 = d.ElementData != null;
                                if (flag5)
                                {
                                    // A SolidData is skipped only when ShowMachinedSolids is on
                                    // and its element is virtual. With the option off, every
                                    // extruded solid is processed.
                                    bool flag6 = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                    bool flag7 = false;
                                    if (flag6)
                                    {
                                        bool showMachinedSolids = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMachinedSolids;
                                        flag7 = !showMachinedSolids || d.ElementData.IsVirtual;
                                    }
                                    // Only extruded solids are processed. Other solid types are
                                    // passed over but still advance the progress bar.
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
                                                foreach (Solid item in Solids3D)
                                                {
                                                    Solid solid = null;
                                                    bool flag11 = d.ElementData.Subtype == ElementSubtype.Cutting;
                                                    if (flag11)
                                                    {
                                                        // A cutting shape is reduced to its overlap with the
                                                        // first merged solid. The result is always stored in
                                                        // list, even when it is null, so list indexes stay
                                                        // one-to-one with the cutting items.
                                                        solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByIntersection(this.rr[0], item, false);
                                                        list.Add(solid);
                                                    }
                                                    else
                                                    {
                                                        bool flag12 = d.ElementData.Subtype == ElementSubtype.Building;
                                                        if (flag12)
                                                        {
                                                            bool flag13 = !this.ra;
                                                            if (flag13)
                                                            {
                                                                // When ra is not set, the building outline itself
                                                                // becomes the preview solid and no difference is
                                                                // computed.
                                                                solid = item;
                                                            }
                                                            else
                                                            {
                                                                bool flag14 = list.Count > 0;
                                                                if (flag14)
                                                                {
                                                                    int count = this.rt.Count;
                                                                    bool flag15 = count < list.Count;
                                                                    if (flag15)
                                                                    {
                                                                        // The Nth building solid is paired with the Nth
                                                                        // cutting intersection, because rt.Count counts the
                                                                        // building solids already handled. This relies on
                                                                        // the cutting elements coming before the building
                                                                        // elements in rd.Solids. A building solid without a
                                                                        // matching cutting solid leaves solid null and rr[0]
                                                                        // unchanged. Example: with two intersections in list
                                                                        // and one building solid already in rt, count is 1,
                                                                        // so list[1] is used.
                                                                        Solid inLine = list[count];
                                                                        solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemoveDifference(this.rr[0], inLine, item, false);
                                                                    }
                                                                }
                                                            }
                                                            // The building solid is added after the pairing
                                                            // lookup, so the index used above counts only
                                                            // earlier buildings. It is added even when no
                                                            // difference was produced, which keeps later
                                                            // buildings aligned with their cutting solids.
                                                            this.rt.Add(item);
                                                        }
                                                    }
                                                    bool flag17 = solid != null;
                                                    if (flag17)
                                                    {
                                                        // When ra is set, cutting intersections are only
                                                        // kept in list as inputs for the building step and
                                                        // do not replace the preview solid. Otherwise every
                                                        // produced solid replaces rr[0].
                                                        bool flag18 = !this.ra || d.ElementData.Subtype != ElementSubtype.Cutting;
                                                        if (flag18)
                                                        {
                                                            // The new solid takes the colour and colour method
                                                            // of the solid it replaces, so trimming does not
                                                            // change how the part looks.
                                                            solid.Color = this.rr[0].Color;
                                                            solid.ColorMethod = this.rr[0].ColorMethod;
                                                            this.rr[0] = solid;
                                                        }
                                                        bool showOutlines = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowOutlines;
                                                        if (showOutlines)
                                                        {
                                                            this.multiThreading.InvokeMethod(new MethodInvoker(delegate ()
                                                            {
                                                            }));
                                                        }
                                                    }
                                                    // Cancellation returns at once, so no further
                                                    // progress update happens. This differs from the
                                                    // break used when the progress bar reports failure.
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
                            // The progress bar advances once per SolidData, whether or not it
                            // produced any solids.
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
        /// Subtracts each final-cut shape from every solid in rr. It expects rr to be non-null, so
        /// executeUnion must have run.
        /// </summary>
        private void executeCut()
        {
            bool flag = this.rc != null;
            if (flag)
            {
                bool flag2 = this.rc.Solids != null && this.rc.Solids.Count > 0;
                if (flag2)
                {
                    this.SetProgressBarText(Traduction.TradWord("Applying the final cut"));
                    bool flag3 = !this.RefreshProgressBar();
                    if (!flag3)
                    {
                        // rs collects every cut shape, whether or not a subtraction succeeded, so
                        // the cut shapes can be shown apart from the result.
                        this.rs = new List<Entity>();
                        foreach (SolidData d in this.rc.Solids)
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
                                        flag7 = !showMachinedSolids || d.ElementData.IsVirtual;
                                    }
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
                                                foreach (Solid item in Solids3D)
                                                {
                                                    this.rs.Add(item);
                                                    // The colour is applied to the cut shape itself, not
                                                    // to the solids it is removed from.
                                                    bool flag11 = d.ElementData.Color != Color.Empty;
                                                    if (flag11)
                                                    {
                                                        item.ColorMethod = colorMethodType.byEntity;
                                                        item.Color = d.ElementData.Color;
                                                        bool showTransparency = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency;
                                                        if (showTransparency)
                                                        {
                                                            item.Color = Color.FromArgb(127, item.Color);
                                                        }
                                                    }
                                                    for (int j = 0; j < this.rr.Count; j++)
                                                    {
                                                        // Each solid in rr is cut in place, so later cut
                                                        // shapes act on the already-cut result. The
                                                        // ShowColors option is passed to the removal so it
                                                        // can take colours into account.
                                                        Solid solid = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(this.rr[j], item, this.Viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
                                                        // A null result leaves the previous solid in place,
                                                        // so a failed subtraction never removes a part from
                                                        // rr.
                                                        bool flag12 = solid != null;
                                                        if (flag12)
                                                        {
                                                            this.rr[j] = solid;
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
                                                    // leave rr partly cut.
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
        /// Subtracts inline shapes from every solid in rr, in the same way as the final cut but
        /// without colouring the inline shapes.
        /// </summary>
        private void executeInline()
        {
            bool flag = this.re != null;
            if (flag)
            {
                bool flag2 = this.re.Solids != null && this.re.Solids.Count > 0;
                if (flag2)
                {
                    this.SetProgressBarText(Traduction.TradWord("Cutting inlines"));
                    bool flag3 = !this.RefreshProgressBar();
                    if (!flag3)
                    {
                        // ru keeps every inline shape, including those whose subtraction produced
                        // nothing.
                        this.ru = new List<Entity>();
                        foreach (SolidData solidData in this.re.Solids)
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
                                        flag7 = !showMachinedSolids || solidData.ElementData.IsVirtual;
                                    }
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
                                                    this.ru.Add(inlineToRemove);
                                                    int i = 0;
                                                    while (i < this.rr.Count)
                                                    {
                                                        // The inline colour flag is always false here,
                                                        // unlike in the final cut, which passes the
                                                        // ShowColors option.
                                                        Solid value = ValvoNia.Cad.Graphics.EyeshotHelper.GetSolidByRemove(this.rr[i], inlineToRemove, false);
                                                        bool flag12 = value != null;
                                                        // A null result keeps the current solid, so rr never
                                                        // gains a null entry from this step.
                                                        if (flag12)
                                                        {
                                                            this.rr[i] = value;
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
                                                    // has been subtracted from all solids in rr.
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
                            // Progress advances once per SolidData. A false result stops the loop
                            // and keeps the solids already cut.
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
