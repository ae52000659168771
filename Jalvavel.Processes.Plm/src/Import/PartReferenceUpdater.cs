/*
 * Sets the probing references of a part's holes, scribings and macros from the company's probing
 * options, picked by the part's type. The constructor stores the part and reads its profile once.
 * UpdatePart turns the part's type name into a code through the part type table and uses that code
 * to index the loaded ProbingAssignOptions. It keeps the result in a field and, when one is found,
 * runs the hole, scribing and macro updaters in that order. Each updater reads that shared field
 * and writes onto the part's tooling items, and holes still Undefined get a default from the
 * profile's section type.
 */
#region NameSpaces
 

#region System NameSpaces

using System;
using System.Collections.Generic;
using System.Data;

#endregion System NameSpaces

#region Core DB NameSpaces

using NormeLin.Base.Part_Type;

#endregion Core DB NameSpaces

#region Core Cam3D NameSpaces

using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using static ValvoNia.Cad.Cam3D.Toolings.PartHoleRefPoints;
#endregion Core Cam3D NameSpaces

#region Core NameSpaces

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;

using PartPlane = ValvoNia.Cad.Cam3D.PartPlane;

#endregion Core NameSpaces

#region Mill NameSpaces

using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.PartAction.Actions;

#endregion Mill NameSpaces
 

#endregion NameSpaces
namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// Part Updater 
    /// </summary>
    public class PartReferenceUpdater : IReferenceUpdater
    {
        #region Properties

        /// <summary>
        /// Lookup table whose rows must carry an ID and a Code column, both read by UpdatePart; a
        /// null or empty table makes UpdatePart return false without touching the part.
        /// </summary>
        public Part_Type_Table PartTypes { get; private set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Written only by UpdatePart and never set back to null, so a later call whose options
        /// fail to load keeps the assignment found by an earlier call.
        /// </summary>
        ProbingAssign probingAssign = null;
        Part part = null;
        /// <summary>
        /// Read once in the constructor and null when the part is null; the hole defaults use this
        /// copy, so a profile changed on the part afterwards is not seen.
        /// </summary>
        Profile profile = null;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// A null part is accepted here; UpdatePart then returns false and the updaters do nothing.
        /// </summary>
        public PartReferenceUpdater(Part part, Part_Type_Table partTypes)
        {
            this.part = part;
            if (this.part != null)
            {
                this.profile = this.part.GetProfile();
            }

            PartTypes = partTypes;
        }

        #endregion Ctor

        /// <summary>
        /// Returns true whenever a part and a non-empty part type table exist, even when no probing
        /// assignment is found and nothing is changed; false means one of those two was missing.
        /// </summary>
        public bool UpdatePart()
        {
            if (this.part != null)
            {
                if (this.PartTypes != null && this.PartTypes.Count > 0)
                {
                    // Each PartTypeSystem entry pairs a Value, matched against the table's ID,
                    // with a Text used as the name the part's PartType is compared to.
                    PartTypeSystemCollection partTypeCmb = PartTypeSystemCollection.GetAll();

                    // Name-to-code list: each key holds the uppercased type text as its name and
                    // the table's Code as its ID.
                    List<Base_Key> base_Keys = new List<Base_Key>();
                    foreach (PartTypeSystem partTypeRules in partTypeCmb)
                    {
                        // Rows are picked with the filter "ID=<Value>", so an entry without a
                        // table row is left out of the list.
                        DataRow[] partTypeDataRow = this.PartTypes.SelectDataRows("ID=" + partTypeRules.Value.ToString());
                        if (partTypeDataRow.Length > 0)
                        {
                            // Only the first matching row's Code is used. Example: an entry with
                            // Value 3 and Text "Beam", and a row with ID 3 and Code 2, give the
                            // key ("BEAM", 2).
                            base_Keys.Add(new Base_Key(partTypeRules.Text.ToString().ToUpper(),
                                partTypeDataRow[0]["Code"].ToInt32(),
                                null));
                        }
                    }
                    // Code 0 is the fallback used when the part has no type or its type matches no
                    // key.
                    int partTypeIndex = 0;
                    if (!string.IsNullOrWhiteSpace(this.part.PartType))
                    {
                        // Find returns the first key with an exactly equal, case-sensitive name,
                        // and names were uppercased, so "BEAM" finds code 2 while "beam" finds
                        // nothing and leaves code 0; a duplicate name resolves to the first key
                        // added.
                        Base_Key item = base_Keys.Find(i => i.NAM == part.PartType);
                        if (item != null)
                        {
                            partTypeIndex = item.ID;
                        }
                    }
                    // A negative Code from the table is clamped to 0, so the index used below is
                    // never negative.
                    if (partTypeIndex < 0)
                        partTypeIndex = 0;

                    // After the clamp this test always passes.
                    if (partTypeIndex >= 0)
                    {
                        // The options are loaded again on every call; if loading gives null, the
                        // field keeps whatever it held before.
                        ProbingAssignOptions probingAssignOptions = ProbingAssignOptions.LoadFromCurrentCompany();
                        if (probingAssignOptions != null)
                        {
                            // The type code is used directly as the index into the company's
                            // options.
                            this.probingAssign = probingAssignOptions[partTypeIndex];
                        }
                    }

                    if (this.probingAssign != null)
                    {
                        // Each updater checks the same field again, but the order here fixes the
                        // order in which holes, scribings and macros are written.
                        UpdateHolePartReferences();
                        UpdateScribingPartRefrences();
                        UpdateMacroPartReferences();
                    }
                    return true;
                }
            }
            return false;
        }

        #region Methods

        /// <summary>
        /// For each hole, copies the probing value of its plane into the hole's reference, then
        /// fills a section-based default if the result is Undefined.
        /// </summary>
        private void UpdateHolePartReferences()
        {
            if (this.part != null)
            {
                if (this.part.GetToolings() != null && this.part.GetToolings().Count > 0)
                {
                    if (this.part.GetToolings().Holes != null && this.part.GetToolings().Holes.Count > 0)
                    {
                        if (this.probingAssign != null)
                        {
                            foreach (var toolingHole in this.part.GetToolings().Holes)
                            {
                                // Holes without reference points or with plane 0 are skipped and
                                // keep their current reference.
                                if (toolingHole.RefPoints != null && toolingHole.Plane != 0)
                                {
                                    // A plane other than the four web and flange planes leaves the
                                    // reference as it was before this pass.
                                    switch (toolingHole.Plane)
                                    {
                                        case PartPlane.FrontWeb:
                                            // The probing value is converted by its integer: if
                                            // FrontWebProbing has the value 2, the reference
                                            // becomes the PartHoleReference with value 2.
                                            // Enum.ToObject does not check the value, so an
                                            // integer with no PartHoleReference member is stored
                                            // as an unnamed value.
                                            toolingHole.RefPoints.Reference = (PartHoleReference)Enum.ToObject(
                                                typeof(PartHoleReference), (int)this.probingAssign.FrontWebProbing);
                                            break;

                                        case PartPlane.BackWeb:
                                            toolingHole.RefPoints.Reference = (PartHoleReference)Enum.ToObject(
                                                typeof(PartHoleReference), (int)this.probingAssign.BackWebProbing);
                                            break;

                                        case PartPlane.TopFlange:
                                            toolingHole.RefPoints.Reference = (PartHoleReference)Enum.ToObject(
                                                typeof(PartHoleReference), (int)this.probingAssign.TopFlangeProbing);
                                            break;

                                        case PartPlane.BottomFlange:
                                            toolingHole.RefPoints.Reference = (PartHoleReference)Enum.ToObject(
                                                typeof(PartHoleReference), (int)this.probingAssign.BottomFlangeProbing);
                                            break;
                                    }

                                    // The default runs only when the result is Undefined,
                                    // including when the company's probing value itself maps to
                                    // Undefined. A hole with no profile keeps Undefined.
                                    if (toolingHole.RefPoints.Reference == PartHoleReference.Undefined)
                                    {
                                        // Without a profile no default is applied.
                                        if (this.profile != null)
                                        {
                                            switch (this.profile.Type)
                                            {
                                                case SectionType.Tube:
                                                    {
                                                        // continue moves on to the next hole, so holes on a
                                                        // tube keep Undefined.
                                                        continue;
                                                    }
                                                // For these sections, web holes default to Outer and
                                                // flange holes default to Back. The other version's
                                                // square tubes HSQTube/VSQTube are this tree's M
                                                // section (M_Profile, square or rectangular). Outer is
                                                // Top and Back is Middle here (chosen: the references
                                                // PartHole.GetDefaultReference gives a web and a flange).
                                                case SectionType.I:
                                                case SectionType.M:
                                                case SectionType.L:
                                                    {
                                                        // Only the four web and flange planes get a default;
                                                        // any other plane stays Undefined.
                                                        switch (toolingHole.Plane)
                                                        {
                                                            case PartPlane.FrontWeb:
                                                            case PartPlane.BackWeb:
                                                                toolingHole.RefPoints.Reference = PartHoleReference.Top;
                                                                break;
                                                            case PartPlane.TopFlange:
                                                            case PartPlane.BottomFlange:
                                                                toolingHole.RefPoints.Reference = PartHoleReference.Middle;
                                                                break;
                                                        }
                                                        break;
                                                    }

                                                // Z sections give Middle on both webs and flanges.
                                                case SectionType.Z:
                                                    {
                                                        switch (toolingHole.Plane)
                                                        {
                                                            case PartPlane.FrontWeb:
                                                            case PartPlane.BackWeb:
                                                                toolingHole.RefPoints.Reference = PartHoleReference.Middle;
                                                                break;

                                                            case PartPlane.TopFlange:
                                                            case PartPlane.BottomFlange:
                                                                toolingHole.RefPoints.Reference = PartHoleReference.Middle;
                                                                break;
                                                        }
                                                        break;
                                                    }
                                                case SectionType.Channel:
                                                case SectionType.Purlin:
                                                case SectionType.Purlin4Rails:
                                                case SectionType.Purlin5Rails:
                                                case SectionType.PurlinOpen:
                                                case SectionType.PurlinClosed:
                                                // Any section type not listed above, as well as the
                                                // channel and purlin types, gives Top on both webs
                                                // and flanges.
                                                default:
                                                    {
                                                        switch (toolingHole.Plane)
                                                        {
                                                            case PartPlane.FrontWeb:
                                                            case PartPlane.BackWeb:
                                                                toolingHole.RefPoints.Reference = PartHoleReference.Top;
                                                                break;

                                                            case PartPlane.TopFlange:
                                                            case PartPlane.BottomFlange:
                                                                toolingHole.RefPoints.Reference = PartHoleReference.Top;
                                                                break;
                                                        }
                                                        break;
                                                    }
                                            }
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
        /// Copies the probing value of each scribing's plane into its reference. Unlike holes,
        /// there is no reference-point check and no default when the result is Undefined.
        /// </summary>
        private void UpdateScribingPartRefrences()
        {
            if (this.part != null)
            {
                if (this.part.GetToolings() != null && this.part.GetToolings().Count > 0)
                {
                    if (this.part.GetToolings().Scribings != null && this.part.GetToolings().Scribings.Count > 0)
                    {
                        if (this.probingAssign != null)
                        {
                            foreach (var scribingItem in this.part.GetToolings().Scribings)
                            {
                                // Scribings with plane 0 are skipped, and planes other than the
                                // four web and flange planes keep their reference.
                                if (scribingItem.Plane != 0)
                                {
                                    switch (scribingItem.Plane)
                                    {
                                        case PartPlane.FrontWeb:
                                            // Converted by integer value in the same way as for
                                            // holes, here into PartScribingReference.
                                            scribingItem.Reference = (PartScribingReference)Enum.ToObject(
                                                typeof(PartScribingReference), (int)this.probingAssign.FrontWebProbing);
                                            break;

                                        case PartPlane.BackWeb:
                                            scribingItem.Reference = (PartScribingReference)Enum.ToObject(
                                                typeof(PartScribingReference), (int)this.probingAssign.BackWebProbing);
                                            break;

                                        case PartPlane.TopFlange:
                                            scribingItem.Reference = (PartScribingReference)Enum.ToObject(
                                                typeof(PartScribingReference), (int)this.probingAssign.TopFlangeProbing);
                                            break;

                                        case PartPlane.BottomFlange:
                                            scribingItem.Reference = (PartScribingReference)Enum.ToObject(
                                                typeof(PartScribingReference), (int)this.probingAssign.BottomFlangeProbing);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a probing value into one parameter of each macro whose name is in a fixed list;
        /// every other macro is left unchanged.
        /// </summary>
        private void UpdateMacroPartReferences()
        {
            if (this.part != null)
            {
                if (this.part.GetToolings() != null && this.part.GetToolings().Count > 0)
                {
                    if (this.part.GetToolings().Macros != null && this.part.GetToolings().Macros.Count > 0)
                    {
                        if (this.probingAssign != null)
                        {
                            foreach (var macroItem in this.part.GetToolings().Macros)
                            {
                                // Macros with a null or empty name are skipped.
                                if (!(string.IsNullOrEmpty(macroItem.Name)))
                                {
                                    // The name is trimmed and uppercased without culture rules, so
                                    // " purml3a " matches "PURML3A".
                                    string itemName = macroItem.Name.ToTrim().ToUpperInvariant();
                                    switch (itemName)
                                    {
                                        case "L01":
                                            // The parameter receives the integer value of the
                                            // probing setting as a double: L01 takes the front web
                                            // value in P25.
                                            macroItem.Parameters["P25"] = (double)this.probingAssign.FrontWebProbing;
                                            break;
                                        // Plain PURML3 takes the front web value in P65, while its
                                        // A and B forms below take the top flange value.
                                        case "PURML3":
                                            macroItem.Parameters["P65"] = (double)this.probingAssign.FrontWebProbing;
                                            break;
                                        case "PURML3A":
                                        case "PURML3AR":
                                        case "PURML3B":
                                        case "PURML3BR":
                                            macroItem.Parameters["P65"] = (double)this.probingAssign.TopFlangeProbing;
                                            break;
                                        // The PURML5 A and B forms also take the top flange value
                                        // in P65.
                                        case "PURML5A":
                                        case "PURML5AR":
                                        case "PURML5B":
                                        case "PURML5BR":
                                            macroItem.Parameters["P65"] = (double)this.probingAssign.TopFlangeProbing;
                                            break;
                                        // Names outside the list, including PURML5 without a
                                        // suffix, get no parameter change.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Methods
    }
}
