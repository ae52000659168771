/*
 * Holds every machining operation (tooling) of one part and offers typed, filtered access to it.
 * Each typed getter walks the collection, keeps the items whose ToolingType matches, casts them to
 * their concrete class, and returns null instead of an empty list when nothing matches. The Clear
 * and Remove methods walk backwards and delete in place, while Check runs the per-tooling checks
 * that the global Param switches allow and copies any errors onto the owning part found through
 * partId. UpdateStatus maps one exact Usinage value onto a subset of toolings and sets their
 * status. GetView keeps one cached PartToolingsView, which Dispose releases.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// The debugger line shows the id, item type, element count, owning part id and a second count
    /// taken from Toolings, which builds a new list each time it is read.
    /// </summary>
    [DebuggerDisplay("ID={id} | {itemType} [Count={Count}, PartId={partId}, Toolings={Toolings.Count}]")]
    public class PartToolings : Cam3DList<PartTooling>,
        ICam3DListView<PartToolingsView, PartToolingView>,
        ICam3DItem,
        ICloneable,
        IDisposable
    {
        #region private

        /// <summary>
        /// Id of the owning part, where -1 means no part is attached; GetPart returns null for any
        /// value of -1 or below, so Check then does nothing.
        /// </summary>
        private int partId = -1;

        /// <summary>
        /// Cached view handed out by GetView; it stays null until first asked for, is replaced when
        /// the requested filter differs, and is disposed and cleared in Dispose.
        /// </summary>
        private PartToolingsView view;

        #endregion private

        #region constructor

        /// <summary>
        /// Creates an empty list of kind PartTooling that is not yet tied to a part, so GetPart
        /// returns null until PartId is set.
        /// </summary>
        public PartToolings() : base(ValvoNia.Cad.Cam3D.ItemType.PartTooling)
        {
            this.partId = -1;
        }

        /// <summary>
        /// Runs the parameterless constructor first, which also sets partId to -1, and then
        /// overwrites it with the given part id.
        /// </summary>
        public PartToolings(int partId) : this()
        {
            this.partId = partId;
        }

        /// <summary>
        /// Copy constructor used by Clone: it takes the part id and adds a separate copy of each
        /// source tooling, so later changes to the copy's elements leave the source's elements
        /// alone.
        /// </summary>
        public PartToolings(PartToolings clone) : base(clone)
        {
            this.partId = clone.PartId;
            for (int i = 0; i < clone.Count; i++)
            {
                // Each element is copied through its own Clone, and the cast assumes that method
                // returns a PartTooling; any other type throws InvalidCastException.
                var t = (PartTooling)clone[i].Clone();
                // The source Id is written back onto the copy, so the new element carries the same
                // Id as the one it came from whatever its Clone set.
                t.Id = clone[i].Id;
                this.Add(t);
            }
        }

        /// <summary>
        /// Returns a copy built by the copy constructor, so the part id and a clone of each tooling
        /// come with it.
        /// </summary>
        public override object Clone()
        {
            return new PartToolings(this);
        }

        /// <summary>
        /// The view is disposed first and then set to null, so a later GetView builds a new one
        /// instead of handing out a disposed object.
        /// </summary>
        public override void Dispose()
        {
            if (this.view != null)
            {
                this.view.Dispose();
            }

            this.view = null;
            base.Dispose();
        }

        #endregion constructor

        #region Get Items

        /// <summary>
        /// Returns a new list each time: adding to or removing from it leaves this collection
        /// unchanged, though its elements are the same objects as those stored here.
        /// </summary>
        public override List<PartTooling> Items
        {
            get
            {
                return new List<PartTooling>(this);
            }
        }

        /// <summary>
        /// Setting PartId does not check the value; only values of 0 and above let GetPart look up
        /// a part.
        /// </summary>
        public int PartId { get => this.partId; set => this.partId = value; }

        /// <summary>
        /// Same snapshot as Items: a fresh list holding the same tooling objects in their stored
        /// order.
        /// </summary>
        public List<PartTooling> Toolings
        {
            get
            {
                return new List<PartTooling>(this);
            }
        }
        /// <summary>
        /// Breaks
        /// </summary>
        public List<PartBreak> Breaks
        {
            get
            {
                // The filter goes by the ToolingType tag, not by the runtime class, so an item
                // tagged Break that is not a PartBreak makes the cast throw InvalidCastException.
                var result = new List<PartBreak>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Break)
                    {
                        PartBreak elem = (PartBreak)item;
                        result.Add(elem);
                    }
                }
                // No matching item gives null rather than an empty list, so callers must check for
                // null before using Count or foreach.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Holes
        /// </summary>
        public List<PartHole> Holes
        {
            get
            {
                // Holes in stored order; HaveHoles reads this getter twice, and each read builds a
                // new list.
                var result = new List<PartHole>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Hole)
                    {
                        PartHole elem = (PartHole)item;
                        result.Add(elem);
                    }
                }
                // Same null-on-empty rule as the other typed getters: a part without holes yields
                // null.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Marking
        /// </summary>
        public List<PartMarking> Markings
        {
            get
            {
                // Markings are picked by their ToolingType tag and cast to PartMarking; the list
                // is rebuilt on every read.
                var result = new List<PartMarking>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Marking)
                    {
                        PartMarking elem = (PartMarking)item;
                        result.Add(elem);
                    }
                }
                // An empty result turns into null.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Scribings
        /// </summary>
        public List<PartScribing> Scribings
        {
            get
            {
                // Scribings are collected in stored order and cast by their tag.
                var result = new List<PartScribing>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Scribing)
                    {
                        PartScribing elem = (PartScribing)item;
                        result.Add(elem);
                    }
                }
                // An empty result turns into null, not an empty list.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Macros
        /// </summary>
        public List<PartMacro> Macros
        {
            get
            {
                // Macros are the source for HaveNotch, HaveMillingMacro and HaveCopingMacro, which
                // each read this getter twice.
                var result = new List<PartMacro>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Macro)
                    {
                        PartMacro elem = (PartMacro)item;
                        result.Add(elem);
                    }
                }
                // null when the part has no macro; the Have methods check for that before they
                // loop.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Leadcuts
        /// </summary>
        public List<PartLeadcut> Leadcuts
        {
            get
            {
                // Leadcuts are filtered by tag; UpdateStatus changes their status only for the
                // Haunch and Sp | Profile requests.
                var result = new List<PartLeadcut>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Leadcut)
                    {
                        PartLeadcut elem = (PartLeadcut)item;
                        result.Add(elem);
                    }
                }
                // Null when no leadcut is present.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// ToolPaths
        /// </summary>
        public List<PartToolPath> ToolPaths
        {
            get
            {
                // Tool paths are filtered by tag and cast to PartToolPath.
                var result = new List<PartToolPath>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.ToolPath)
                    {
                        PartToolPath elem = (PartToolPath)item;
                        result.Add(elem);
                    }
                }
                // Null rather than an empty list when there are none.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Chamfers
        /// </summary>
        public List<PartChamfer> Chamfers
        {
            get
            {
                // Chamfers are collected by tag; the list is rebuilt on each read.
                var result = new List<PartChamfer>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Chamfer)
                    {
                        PartChamfer elem = (PartChamfer)item;
                        result.Add(elem);
                    }
                }
                // An empty result becomes null.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Contours
        /// </summary>
        public List<PartContour> Contours
        {
            get
            {
                // Contours are picked by their Contour tag; UpdateStatus inspects the curves of
                // these same objects.
                var result = new List<PartContour>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Contour)
                    {
                        PartContour elem = (PartContour)item;
                        result.Add(elem);
                    }
                }
                // Null when the part has no contour.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Folds
        /// </summary>
        public List<PartFold> Folds
        {
            get
            {
                // Folds are collected by tag and cast to PartFold.
                var result = new List<PartFold>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Fold)
                    {
                        PartFold elem = (PartFold)item;
                        result.Add(elem);
                    }
                }
                // An empty result becomes null.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Cambers
        /// </summary>
        public List<PartCambering> Cambers
        {
            get
            {
                // Items tagged Cambering are cast to PartCambering; the property name differs from
                // the tag but the filter uses the tag.
                var result = new List<PartCambering>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Cambering)
                    {
                        PartCambering elem = (PartCambering)item;
                        result.Add(elem);
                    }
                }
                // Null when nothing matches.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Shortenings
        /// </summary>
        public List<PartShortening> Shortenings
        {
            get
            {
                // Shortenings are filtered by tag in stored order.
                var result = new List<PartShortening>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Shortening)
                    {
                        PartShortening elem = (PartShortening)item;
                        result.Add(elem);
                    }
                }
                // An empty result becomes null.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Millings
        /// </summary>
        public List<PartMilling> Millings
        {
            get
            {
                // Only items tagged Milling are kept; milling macros are tagged Macro and do not
                // appear here.
                var result = new List<PartMilling>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Milling)
                    {
                        PartMilling elem = (PartMilling)item;
                        result.Add(elem);
                    }
                }
                // Null rather than an empty list.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Drafts
        /// </summary>
        public List<PartDraft> Drafts
        {
            get
            {
                // Drafts are collected by tag and cast to PartDraft.
                var result = new List<PartDraft>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Draft)
                    {
                        PartDraft elem = (PartDraft)item;
                        result.Add(elem);
                    }
                }
                // An empty result becomes null.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }
        /// <summary>
        /// Unmapped Toolings
        /// </summary>
        public List<PartUnmappedTooling> UnmappedToolings
        {
            get
            {

                // Items tagged Unmapped are cast to PartUnmappedTooling; a tooling of any other
                // class carrying that tag makes the cast throw.
                var result = new List<PartUnmappedTooling>();
                foreach (var item in this)
                {
                    if (item.ToolingType == ToolingType.Unmapped)
                    {
                        PartUnmappedTooling elem = (PartUnmappedTooling)item;
                        result.Add(elem);
                    }
                }
                // Null when every tooling has a mapped type.
                if (result.Count > 0)
                {
                    return result;
                }
                return null;
            }
        }

        #endregion Get Items

        #region Class Function

        /// <summary>
        /// Compares each stored item with the argument using ==, so the result is either the first
        /// stored match or null; with reference equality that match is the argument itself, which
        /// makes this a check of whether that object is in the list.
        /// </summary>
        public PartTooling FindItem(PartTooling tooling)
        {
            foreach (var item in this)
            {
                if (item == tooling)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks from the last index down to 0, so removing index i leaves the indices still to be
        /// visited unchanged; a forward loop over three items that removed index 1 would shift the
        /// third into slot 1 and skip it.
        /// </summary>
        public void ClearToolings(ToolingOrigin origin)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].Origin == origin)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward walk, but the test is the tooling type; an empty list skips the loop,
        /// since Count - 1 is -1.
        /// </summary>
        public void ClearToolings(ToolingType type)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].ToolingType == type)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Removes every item through RemoveAt, one at a time from the end, rather than through a
        /// single Clear call.
        /// </summary>
        public void ClearToolings()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                this.RemoveAt(i);
            }
        }

        /// <summary>
        /// Backward walk as in ClearToolings; the &amp;&amp; stops before the cast unless the item
        /// is tagged Scribing, so other toolings never reach the PartScribing cast.
        /// </summary>
        public void RemoveScribings(PartScribingType type)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                var tooling = this[i];
                if ((tooling.ToolingType == ToolingType.Scribing) && ((PartScribing)tooling).Type == type)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same pattern for markings: only items tagged Marking whose PartMarking.Type equals the
        /// argument are removed.
        /// </summary>
        public void RemoveMarkings(PartMarkingType type)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                var tooling = this[i];
                if ((tooling.ToolingType == ToolingType.Marking) && ((PartMarking)tooling).Type == type)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// True as soon as one notch macro qualifies; with statusNormalOnly set, notch macros whose
        /// Status is not Normal are skipped, so a part whose only notches are in another status
        /// gives false.
        /// </summary>
        public bool HaveNotch(bool statusNormalOnly = false)
        {
            // Macros is null when the part has no macro, and the getter runs again for the
            // foreach, so two separate lists are built.
            if (this.Macros != null)
            {
                foreach (var macro in this.Macros)
                {
                    if (macro.Type == PartMacroType.Notch)
                    {
                        if (statusNormalOnly && macro.Status != ToolingStatus.Normal)
                            continue;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search as HaveNotch, looking for macros of type Milling; toolings tagged Milling
        /// outside macros are not counted.
        /// </summary>
        public bool HaveMillingMacro(bool statusNormalOnly = false)
        {
            if (this.Macros != null)
            {
                foreach (var macro in this.Macros)
                {
                    if (macro.Type == PartMacroType.Milling)
                    {
                        if (statusNormalOnly && macro.Status != ToolingStatus.Normal)
                            continue;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search for Coping macros; statusNormalOnly limits the match to macros whose Status
        /// is Normal.
        /// </summary>
        public bool HaveCopingMacro(bool statusNormalOnly = false)
        {
            if (this.Macros != null)
            {
                foreach (var macro in this.Macros)
                {
                    if (macro.Type == PartMacroType.Coping)
                    {
                        if (statusNormalOnly && macro.Status != ToolingStatus.Normal)
                            continue;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Holes is null when there are none, so the null check must come first; the &amp;&amp;
        /// stops before Count is read on null.
        /// </summary>
        public bool HaveHoles()
        {
            return this.Holes != null && this.Holes.Count > 0 ;
        }


        /// <summary>
        /// Looks the part up by id in the project structure reached through ItemCam3D; it needs
        /// partId of 0 or more and a non-null ItemCam3D, and otherwise returns null.
        /// </summary>
        public ValvoNia.Cad.Cam3D.ProjectStructure.Part GetPart()
        {
            if (this.partId > -1)
            {
                if (this.ItemCam3D != null)
                {
                    return this.ItemCam3D.ProjectStructure.Parts.GetItemById(this.partId);
                }
            }
            return null;
        }

        /// <summary>
        /// Check tout les usinages d'une piéce
        /// </summary>
        public bool Check()
        {
            // Starts true and stays true when there is no ItemCam3D or no part, so "nothing could
            // be checked" and "no errors" give the same result.
            bool result = true;
            if (this.ItemCam3D != null)
            {
                var part = this.GetPart();
                if (part != null)
                {
                    foreach (PartTooling tooling in this)
                    {
                        // A tooling is checked only when its type is one of five and the matching
                        // global Param switch is on; any other type, such as Break or Contour, is
                        // skipped whatever the switches say.
                        bool checkTooling = false;
                        //Marking
                        if (tooling.ToolingType == ToolingType.Marking
                            && ValvoNia.Base.Param.CheckMarking)
                        {
                            checkTooling = true;
                        }
                        //Scribing
                        if (tooling.ToolingType == ToolingType.Scribing
                            && ValvoNia.Base.Param.CheckScribing)
                        {
                            checkTooling = true;
                        }
                        //Hole
                        if (tooling.ToolingType == ToolingType.Hole
                            && ValvoNia.Base.Param.CheckHoles)
                        {
                            checkTooling = true;
                        }
                        //Milling
                        if (tooling.ToolingType == ToolingType.Milling
                            && ValvoNia.Base.Param.CheckMilling)
                        {
                            checkTooling = true;
                        }
                        //Macro
                        if (tooling.ToolingType == ToolingType.Macro)
                        {
                            // Every tooling tagged Macro is checked under the CheckHaunch switch,
                            // whatever its macro type.
                            if (ValvoNia.Base.Param.CheckHaunch)
                            {
                                checkTooling = true;
                            }
                        }
                        // A tooling that no switch enables is skipped here, before its own Check
                        // runs.
                        if (!checkTooling)
                        {
                            continue;
                        }
                        // The tooling returns its own error list; both null and an empty list
                        // count as no error.
                        var errors = tooling.Check();
                        if (errors != null && errors.Count > 0)
                        {
                            // Once false, the result stays false; the loop goes on, so every
                            // enabled tooling is still checked.
                            if(result == true)
                            {
                                result = false;
                            }

                            // Each error is added to the owning part, so the part collects the
                            // errors of all failing toolings in one pass.
                            foreach (PartData.PartError item in errors)
                            {
                                part.AddError(item);
                            }
                        }
                    }
                }
            }
            return result;
        }

        #region Update Usinage Status

        /// <summary>
        /// The machining requests UpdateStatus takes: one bit each, combined with | to pick a subset
        /// (Hole | Tapping ...). BreakMorePower and HoleMorePower are single values of their own.
        /// </summary>
        [Flags]
        public enum Usinage
        {
            /// <summary>
            /// Each value is its own bit, so a combination is the sum of its parts: Hole | Tapping
            /// is 1 + 64 = 65, while BreakMorePower is 8 and stands apart from Break | MorePower,
            /// which is 2 + 4 = 6.
            /// </summary>
            Hole = 1 << 0, Break = 1 << 1, MorePower = 1 << 2, BreakMorePower = 1 << 3, HoleMorePower = 1 << 4,
            Deburring = 1 << 5, Tapping = 1 << 6, Drilling = 1 << 7, Slotted = 1 << 8, Round = 1 << 9,
            Punching = 1 << 10, Pointing = 1 << 11, Rectangle = 1 << 12, Notch = 1 << 13, Counterbore = 1 << 14,
            Special = 1 << 15, Haunch = 1 << 16, Coping = 1 << 17, Macro = 1 << 18, LongHole = 1 << 19,
            Milling = 1 << 20, Sp = 1 << 21, Profile = 1 << 22, Marking = 1 << 23, Chamfer = 1 << 24,
            Contour = 1 << 25, Outline = 1 << 26, Inline = 1 << 27, Scribing = 1 << 28, Fold = 1 << 29
        }

        /// <summary>
        /// The switch compares the whole usi value with each listed case, not single bits, so only
        /// the combinations written out below have any effect; Hole | Tapping | Deburring (97), for
        /// example, matches no case and changes nothing. The request is applied to every tooling in
        /// turn.
        /// </summary>
        public void UpdateStatus(ToolingStatus status, Usinage usi)
        {
            foreach (PartTooling tooling in this)
            {
                switch (usi)
                {
                    #region Break
                    // Break requests: plain Break sets every break, and the other two values
                    // narrow it down by the break's Type.
                    case Usinage.Break:
                    case Usinage.Break | Usinage.MorePower:
                    case Usinage.BreakMorePower:
                        {
                            // Toolings of other types fall through to the outer break and keep
                            // their status.
                            if (tooling.ToolingType == ToolingType.Break)
                            {
                                var elem = (PartBreak)tooling;
                                switch (usi)
                                {
                                    case Usinage.Break:
                                        {
                                            elem.Status = status;
                                            break;
                                        }
                                    // Break | MorePower (6) selects breaks whose Type is Web or
                                    // Both.
                                    case Usinage.Break | Usinage.MorePower:
                                        {
                                            if (elem.Type == PartBreakType.Web || elem.Type == PartBreakType.Both)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // BreakMorePower (8) selects breaks whose Type is Flange or
                                    // Both, so a Both break follows either request.
                                    case Usinage.BreakMorePower:
                                        {
                                            if (elem.Type == PartBreakType.Flange || elem.Type == PartBreakType.Both)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                }
                            }
                            break;
                        }

                    #endregion Break

                    #region Hole
                    // Hole requests: plain Hole sets every hole, and each other value selects
                    // holes by an option, a Process or a Geometry, as the inner cases show.
                    case Usinage.Hole:
                    case Usinage.HoleMorePower:
                    case Usinage.Hole | Usinage.Deburring:
                    case Usinage.Hole | Usinage.Tapping:
                    case Usinage.Hole | Usinage.Drilling:
                    case Usinage.Hole | Usinage.Slotted:
                    case Usinage.Hole | Usinage.Round:
                    case Usinage.Hole | Usinage.Punching:
                    case Usinage.Hole | Usinage.Pointing:
                    case Usinage.Hole | Usinage.Rectangle:
                    case Usinage.Hole | Usinage.Notch:
                    case Usinage.Hole | Usinage.Counterbore:
                    case Usinage.Hole | Usinage.Special:
                        {
                            if (tooling.ToolingType == ToolingType.Hole)
                            {
                                var elem = (PartHole)tooling;
                                switch (usi)
                                {
                                    case Usinage.Hole:
                                        {
                                            elem.Status = status;
                                            break;
                                        }
                                    // HoleMorePower sets the status when any option of the hole is
                                    // Deburring; the inner break only leaves the option loop once
                                    // a match is found.
                                    case Usinage.HoleMorePower:
                                        {
                                            if (elem.Options != null && elem.Options.Count > 0)
                                            {
                                                foreach (PartHoleOption opt in elem.Options)
                                                {
                                                    if (opt.Type == PartHoleOptionType.Deburring)
                                                    {
                                                        elem.Status = status;
                                                        break;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    // Hole | Deburring looks for a Countersink option, not a
                                    // Deburring one; Deburring options are matched by
                                    // HoleMorePower above.
                                    case Usinage.Hole | Usinage.Deburring:
                                        {
                                            if (elem.Options != null && elem.Options.Count > 0)
                                            {
                                                foreach (PartHoleOption opt in elem.Options)
                                                {
                                                    if (opt.Type == PartHoleOptionType.Countersink)
                                                    {
                                                        elem.Status = status;
                                                        break;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    // Hole | Tapping matches holes that have at least one Tapping
                                    // option; a hole without options is left alone.
                                    case Usinage.Hole | Usinage.Tapping:
                                        {
                                            if (elem.Options != null && elem.Options.Count > 0)
                                            {
                                                foreach (PartHoleOption opt in elem.Options)
                                                {
                                                    if (opt.Type == PartHoleOptionType.Tapping)
                                                    {
                                                        elem.Status = status;
                                                        break;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    // Hole | Drilling matches holes whose Process is Milling,
                                    // while drilled holes are taken by Hole | Round below.
                                    case Usinage.Hole | Usinage.Drilling:
                                        {
                                            if (elem.Process == PartHoleProcess.Milling)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Matches on Geometry rather than Process, so a slotted hole
                                    // follows this request whatever its process.
                                    case Usinage.Hole | Usinage.Slotted:
                                        {
                                            if (elem.Geometry == PartHoleGeometry.Slotted)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Hole | Round matches holes whose Process is Drilling.
                                    case Usinage.Hole | Usinage.Round:
                                        {
                                            if (elem.Process == PartHoleProcess.Drilling)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Selects holes whose Process is Punching.
                                    case Usinage.Hole | Usinage.Punching:
                                        {
                                            if (elem.Process == PartHoleProcess.Punching)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Selects holes whose Process is Pointing.
                                    case Usinage.Hole | Usinage.Pointing:
                                        {
                                            if (elem.Process == PartHoleProcess.Pointing)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Matches on Geometry, like Slotted: rectangular holes of any
                                    // process.
                                    case Usinage.Hole | Usinage.Rectangle:
                                        {
                                            if (elem.Geometry == PartHoleGeometry.Rectangle)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Selects holes whose Process is Notch; notch macros are
                                    // handled by Notch | Macro instead.
                                    case Usinage.Hole | Usinage.Notch:
                                        {
                                            if (elem.Process == PartHoleProcess.Notch)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                    // Sets the status when any option of the hole is Counterbore.
                                    case Usinage.Hole | Usinage.Counterbore:
                                        {
                                            if (elem.Options != null && elem.Options.Count > 0)
                                            {
                                                foreach (PartHoleOption opt in elem.Options)
                                                {
                                                    if (opt.Type == PartHoleOptionType.Counterbore)
                                                    {
                                                        elem.Status = status;
                                                        break;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    // Selects holes whose Process is Special.
                                    case Usinage.Hole | Usinage.Special:
                                        {
                                            if (elem.Process == PartHoleProcess.Special)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }
                                }
                            }
                            break;
                        }

                    #endregion Hole

                    #region Macro and Leadcut

                    // Macro and leadcut requests share one entry: Haunch sets every macro and
                    // every leadcut, and the other values pick macros by Type or leadcuts as shown
                    // below.
                    case Usinage.Haunch:
                    case Usinage.Coping | Usinage.Macro:
                    case Usinage.LongHole | Usinage.Macro:
                    case Usinage.Notch | Usinage.Macro:
                    case Usinage.Milling | Usinage.Macro:
                    case Usinage.Sp | Usinage.Macro:
                    case Usinage.Sp | Usinage.Profile:
                        {
                            if (tooling.ToolingType == ToolingType.Macro)
                            {
                                var elem = (PartMacro)tooling;
                                switch (usi)
                                {
                                    // Haunch applies to every macro whatever its Type.
                                    case Usinage.Haunch:
                                        {
                                            elem.Status = status;
                                            break;
                                        }

                                    // Coping | Macro and LongHole | Macro both select macros of
                                    // type Coping.
                                    case Usinage.Coping | Usinage.Macro:
                                    case Usinage.LongHole | Usinage.Macro:
                                        {
                                            if (elem.Type == PartMacroType.Coping)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }

                                    // Notch | Macro selects macros of type Notch only.
                                    case Usinage.Notch | Usinage.Macro:
                                        {
                                            if (elem.Type == PartMacroType.Notch)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }

                                    // Milling | Macro selects macros of type Milling only.
                                    case Usinage.Milling | Usinage.Macro:
                                        {
                                            if (elem.Type == PartMacroType.Milling)
                                            {
                                                elem.Status = status;
                                            }
                                            break;
                                        }

                                    // Jalvavel macros for which IsSawingMacro() is true keep their
                                    // status, so only the other Jalvavel macros follow this
                                    // request.
                                    case Usinage.Sp | Usinage.Macro:
                                        {
                                            if (elem.Type == PartMacroType.Jalvavel)
                                            {
                                                if (!elem.IsSawingMacro())
                                                {
                                                    elem.Status = status;
                                                }
                                            }
                                            break;
                                        }
                                }
                            }
                            else if (tooling.ToolingType == ToolingType.Leadcut)
                            {
                                var elem = (PartLeadcut)tooling;
                                // Leadcuts follow only Haunch and Sp | Profile; Sp | Profile has
                                // no inner macro case, so it changes leadcuts and leaves all
                                // macros unchanged.
                                if (usi == Usinage.Haunch || usi == (Usinage.Sp | Usinage.Profile))
                                {
                                    elem.Status = status;
                                }
                            }
                            break;
                        }

                    #endregion Macro and Leadcut

                    #region Marking

                    // Every tooling tagged Marking gets the new status; there is no finer
                    // selection.
                    case Usinage.Marking:
                        {
                            if (tooling.ToolingType == ToolingType.Marking)
                            {
                                var elem = (PartMarking)tooling;
                                elem.Status = status;
                            }
                            break;
                        }

                    #endregion Marking

                    #region Chamfer

                    // Every chamfer gets the new status.
                    case Usinage.Chamfer:
                        {
                            if (tooling.ToolingType == ToolingType.Chamfer)
                            {
                                var elem = (PartChamfer)tooling;
                                elem.Status = status;
                            }
                            break;
                        }

                    #endregion Chamfer

                    #region Contour

                    // Contour requests: plain Contour sets every contour, and the Outline and
                    // Inline values select by contour Type and by whether the contour has arcs.
                    case Usinage.Contour:
                    case Usinage.Outline | Usinage.Contour:
                    case Usinage.Inline | Usinage.Contour:
                    case Usinage.Outline | Usinage.Contour | Usinage.MorePower:
                    case Usinage.Inline | Usinage.Contour | Usinage.MorePower:
                        {
                            if (tooling.ToolingType == ToolingType.Contour)
                            {
                                var elem = (PartContour)tooling;
                                // Plain Contour (bit 25) takes every contour, whatever its type or
                                // curves.
                                if (usi == Usinage.Contour)
                                {
                                    elem.Status = status;
                                }
                                else
                                {
                                    // The Outline requests match only Outline contours and the
                                    // Inline requests only Inline ones; a mismatch leaves the
                                    // status as it is.
                                    if ((elem.Type == PartContourType.Outline && (usi == (Usinage.Outline | Usinage.Contour) || usi == (Usinage.Outline | Usinage.Contour | Usinage.MorePower))) ||
                                    (elem.Type == PartContourType.Inline && (usi == (Usinage.Inline | Usinage.Contour) || usi == (Usinage.Inline | Usinage.Contour | Usinage.MorePower))))
                                    {
                                        // Set true when any curve is an Arc3D or a Circle3D; the
                                        // empty branch lets the loop go on past other curves, and
                                        // the first arc or circle ends the search.
                                        bool haveArcCircle = false;
                                        foreach (ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve in elem.Contour.Curves)
                                        {
                                            if (!(curve is Cad.Geometry.Geometry3D.Arc3D) && !(curve is Cad.Geometry.Geometry3D.Circle3D))
                                            { }
                                            else
                                            {
                                                haveArcCircle = true;
                                                break;
                                            }
                                        }
                                        // Without MorePower only contours made wholly of other
                                        // curve types change, and with MorePower only contours
                                        // holding an arc or circle: an Outline contour with one
                                        // arc follows Outline | Contour | MorePower but not
                                        // Outline | Contour.
                                        if (!haveArcCircle && (usi == (Usinage.Outline | Usinage.Contour) || usi == (Usinage.Inline | Usinage.Contour)))
                                        {
                                            elem.Status = status;
                                        }
                                        else if (haveArcCircle && (usi == (Usinage.Outline | Usinage.Contour | Usinage.MorePower) || usi == (Usinage.Inline | Usinage.Contour | Usinage.MorePower)))
                                        {
                                            elem.Status = status;
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    #endregion Contour

                    #region Scribing

                    // Every scribing gets the new status.
                    case Usinage.Scribing:
                        {
                            if (tooling.ToolingType == ToolingType.Scribing)
                            {
                                var elem = (PartScribing)tooling;
                                elem.Status = status;
                            }
                            break;
                        }

                    #endregion Scribing

                    #region Fold

                    // Every fold gets the new status; a usi matching no case leaves every tooling
                    // unchanged.
                    case Usinage.Fold:
                        {
                            if (tooling.ToolingType == ToolingType.Fold)
                            {
                                var elem = (PartFold)tooling;
                                elem.Status = status;
                            }
                            break;
                        }

                    #endregion Fold
                }
            }
        }
        #endregion

        #endregion Class Function

        #region ICam3DListView

        /// <summary>
        /// Returns an unfiltered view with an empty filter string: a cached unfiltered view is
        /// reused, and a missing or filtered one is replaced by a new one.
        /// </summary>
        public PartToolingsView GetView()
        {
            if (this.view == null)
            {
                view = new PartToolingsView(this, "");
            }
            else if (this.view.IsFiltered)
            {
                view = new PartToolingsView(this, "");
            }
            return view;
        }

        /// <summary>
        /// A cached filtered view is reused only when its filter text equals the argument; a cached
        /// unfiltered view is always replaced, even when the argument is an empty string.
        /// </summary>
        public PartToolingsView GetView(string filter)
        {
            if (this.view == null)
            {
                view = new PartToolingsView(this, filter);
            }
            else if (this.view.IsFiltered)
            {
                if (!this.view.IsFiltered || this.view.Filter != filter)
                {
                    view = new PartToolingsView(this, filter);
                }
            }
            else
            {
                view = new PartToolingsView(this, filter);
            }
            return view;
        }

        /// <summary>
        /// Goes through GetView, so the item views come from the unfiltered cached view.
        /// </summary>
        public List<PartToolingView> GetViewList()
        {
            return GetView().GetViewList();
        }

        /// <summary>
        /// Goes through GetView(filter), so a change of filter builds a new view before the list is
        /// read.
        /// </summary>
        public List<PartToolingView> GetViewList(string filter)
        {
            return GetView(filter).GetViewList();
        }

        /// <summary>
        /// Stores the given view as the cache when it differs from the current one, so later
        /// GetView calls start from it.
        /// </summary>
        public void SetViewList(PartToolingsView view)
        {
            if (view != this.view)
            {
                this.view = view;
            }
        }

        public void SetViewItem(PartToolingView view)
        {
        }
        #endregion
    }
}
