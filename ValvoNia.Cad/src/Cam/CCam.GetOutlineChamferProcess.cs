/*
 * Reads and updates the reference choices of a CAM part's machining operations, grouped by level
 * (AME, AILE_SUP, AILE_INF, AME_ARRIERE). The getters scan the holes, scribing paths and chamfered
 * outline segments and report one shared value per group, or Null when the members disagree.
 * SetPercageRef writes hole references and then passes the same choices on, by enum member name,
 * to SetScribingRef and SetMacroRef, so one call updates holes, scribing and macros together. Each
 * setter then rebuilds the derived bloc input for the collection it changed.
 */
using Xbim.Ifc2x3.Kernel;
using System;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        #region Methodes

        #region Interface CAM

        /// <summary>
        /// Reports whether any outline segment has a chamfer and, if so, the process those
        /// chamfered segments share. Segments without a chamfer are ignored. With no chamfered
        /// segment the results stay Null and false.
        /// </summary>
        public void GetOutlineChamferProcess(out ContourProcess process, out bool chamferPresent)
        {
            // The first chamfered segment seeds the process; each later one only checks it against
            // that value.
            bool first = true;
            process = ContourProcess.Null;
            chamferPresent = false;
            for (int i = 0; i < Outline.Count; i++)
            {
                if (Outline[i].HasChamfer())
                {
                    chamferPresent = true;
                    if (first)
                    {
                        process = Outline[i].Process;
                        first = false;
                    }
                    // A mismatch resets the result to Null, and every later segment then differs
                    // from Null and keeps it there. For example, processes A, A, B give A, then A,
                    // then Null; a fourth segment with A still leaves Null.
                    if (process != Outline[i].Process)
                    {
                        process = ContourProcess.Null;
                    }
                }
            }
        }

        /// <summary>
        /// Works out, for each of the four levels, whether any hole or scribing path exists on it
        /// and the reference they all share. A level's reference is Null when its items disagree,
        /// and also when it has no items.
        /// </summary>
        public void GetPercageReference(out PercageRef ameRef, out PercageRef aileSupRef, out PercageRef aileInfRef, out PercageRef ameArriereRef, out bool ameHolePresent, out bool aileSupHolePresent, out bool aileInfHolePresent, out bool ameArriereHolePresent)

        {
            // There is one first-seen flag per level, and both loops below use them, so scribing
            // paths are checked against the value the holes already set rather than starting
            // again.
            bool first = true, first1 = true, first2 = true, first3 = true; Niveau niv;
            ameRef = PercageRef.Null;
            aileSupRef = PercageRef.Null;
            aileInfRef = PercageRef.Null;
            ameArriereRef = PercageRef.Null;
            ameHolePresent = false;
            aileSupHolePresent = false;
            aileInfHolePresent = false;
            ameArriereHolePresent = false;
            foreach (CamHole hole in Hole)
            {
                // Holes on any level other than the four listed fall to the default branch. They
                // neither set a presence flag nor affect a reference.
                PercageRef percageRef = hole.Ref; niv = hole.niv;
                switch (niv)
                {
                    case Niveau.AME:
                        ameHolePresent = true;
                        if (first)
                        {
                            first = false;
                            ameRef = percageRef;
                        }
                        // This uses the same disagree-means-Null rule as the outline method: once
                        // a level holds Null, any later non-Null reference keeps it Null.
                        if (ameRef != percageRef)
                        {
                            ameRef = PercageRef.Null;
                        }
                        break;

                    case Niveau.AILE_SUP:
                        aileSupHolePresent = true;
                        if (first1)
                        {
                            first1 = false;
                            aileSupRef = percageRef;
                        }
                        if (aileSupRef != percageRef)
                        {
                            aileSupRef = PercageRef.Null;
                        }
                        break;

                    case Niveau.AILE_INF:
                        aileInfHolePresent = true;
                        if (first2)
                        {
                            first2 = false;
                            aileInfRef = percageRef;
                        }
                        if (aileInfRef != percageRef)
                        {
                            aileInfRef = PercageRef.Null;
                        }
                        break;

                    case Niveau.AME_ARRIERE:
                        ameArriereHolePresent = true;
                        if (first3)
                        {
                            first3 = false;
                            ameArriereRef = percageRef;
                        }
                        if (ameArriereRef != percageRef)
                        {
                            ameArriereRef = PercageRef.Null;
                        }
                        break;

                    default:
                        break;
                }
            }

            // The scribing paths are folded into the same per-level results, so a level with holes
            // set to one reference and a scribing path set to another ends up Null.
            for (int i = 0; i < Scribing.Count; i++)
            {
                // The probe is converted by member name, not by numeric value. If the probe's name
                // has no PercageRef member of the same name, Enum.Parse throws ArgumentException.
                PercageRef percageRef = (PercageRef)Enum.Parse(typeof(PercageRef), Scribing[i].Probe.ToString());
                niv = Scribing[i].niv;
                switch (niv)
                {
                    case Niveau.AME:
                        ameHolePresent = true;
                        if (first)
                        {
                            first = false;
                            ameRef = percageRef;
                        }
                        if (ameRef != percageRef)
                        {
                            ameRef = PercageRef.Null;
                        }
                        break;

                    case Niveau.AILE_SUP:
                        aileSupHolePresent = true;
                        if (first1)
                        {
                            first1 = false;
                            aileSupRef = percageRef;
                        }
                        if (aileSupRef != percageRef)
                        {
                            aileSupRef = PercageRef.Null;
                        }
                        break;

                    case Niveau.AILE_INF:
                        aileInfHolePresent = true;
                        if (first2)
                        {
                            first2 = false;
                            aileInfRef = percageRef;
                        }
                        if (aileInfRef != percageRef)
                        {
                            aileInfRef = PercageRef.Null;
                        }
                        break;

                    case Niveau.AME_ARRIERE:
                        ameArriereHolePresent = true;
                        if (first3)
                        {
                            first3 = false;
                            ameArriereRef = percageRef;
                        }
                        if (ameArriereRef != percageRef)
                        {
                            ameArriereRef = PercageRef.Null;
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Applies one reference per level to every hole on that level. It then pushes the same
        /// choices to the scribing paths and macros.
        /// </summary>
        public void SetPercageRef(PercageRef ameRef, PercageRef aileSupRef, PercageRef aileInfRef, PercageRef ameArriereRef)
        {
            for (int i = 0; i < Hole.Count; i++)
            {
                Niveau niv = Hole[i].niv;
                switch (niv)
                {
                    case Niveau.AME:
                        // Passing Null for a level leaves that level's holes as they are, so a
                        // caller can change only some levels.
                        if (ameRef != PercageRef.Null)
                        {
                            Hole[i].Ref = ameRef;
                        }
                        break;
                    case Niveau.AILE_SUP:
                        if (aileSupRef != PercageRef.Null)
                        {
                            Hole[i].Ref = aileSupRef;
                        }
                        break;
                    case Niveau.AILE_INF:
                        if (aileInfRef != PercageRef.Null)
                        {
                            Hole[i].Ref = aileInfRef;
                        }
                        break;
                    case Niveau.AME_ARRIERE:
                        if (ameArriereRef != PercageRef.Null)
                        {
                            Hole[i].Ref = ameArriereRef;
                        }
                        break;
                    default:
                        break;
                }
            }
            // The hole bloc input is regenerated after the references are assigned. This lets the
            // regenerated input see the new values.
            CamHelper.RegenereHoleBlocInput(this);
            // Each PercageRef is mapped by member name onto PathProbe and MacroRef, so every
            // member passed in must also exist, with the same name, in both enums, or Enum.Parse
            // throws. A Null argument becomes the member named Null in the target enum, and
            // SetScribingRef treats that as "leave unchanged".
            SetScribingRef((PathProbe)Enum.Parse(typeof(PathProbe), ameRef.ToString()),
                           (PathProbe)Enum.Parse(typeof(PathProbe), aileSupRef.ToString()),
                           (PathProbe)Enum.Parse(typeof(PathProbe), aileInfRef.ToString()),
                           (PathProbe)Enum.Parse(typeof(PathProbe), ameArriereRef.ToString()));
            SetMacroRef((MacroRef)Enum.Parse(typeof(MacroRef), ameRef.ToString()),
                        (MacroRef)Enum.Parse(typeof(MacroRef), aileSupRef.ToString()),
                        (MacroRef)Enum.Parse(typeof(MacroRef), aileInfRef.ToString()),
                        (MacroRef)Enum.Parse(typeof(MacroRef), ameArriereRef.ToString()));
        }

        /// <summary>
        /// Sets the probe of each scribing path on each level, with Null meaning leave that level
        /// unchanged. A null or empty scribing list makes the whole call do nothing, including the
        /// rebuild.
        /// </summary>
        public void SetScribingRef(PathProbe ameRef, PathProbe aileSupRef, PathProbe aileInfRef, PathProbe ameArriereRef)
        {
            if (this.Scribing != null && this.Scribing.Count > 0)
            {
                for (int i = 0; i < this.Scribing.Count; i++)
                {
                    Niveau niv = this.Scribing[i].niv;
                    switch (niv)
                    {
                        case Niveau.AME:
                            if (ameRef != PathProbe.Null)
                            {
                                this.Scribing[i].Probe = ameRef;
                            }
                            break;
                        case Niveau.AILE_SUP:
                            if (aileSupRef != PathProbe.Null)
                            {
                                this.Scribing[i].Probe = aileSupRef;
                            }
                            break;
                        case Niveau.AILE_INF:
                            if (aileInfRef != PathProbe.Null)
                            {
                                this.Scribing[i].Probe = aileInfRef;
                            }
                            break;
                        case Niveau.AME_ARRIERE:
                            if (ameArriereRef != PathProbe.Null)
                            {
                                this.Scribing[i].Probe = ameArriereRef;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // The rebuild runs once, after all probes are updated, not once per path.
                RebuildScribingBlocInput(null, ScribingType.Undefined, true);
            }
        }

        /// <summary>
        /// Applies references to macro operations chosen by their trimmed, upper-cased name. Names
        /// that match none of the compared strings are left untouched, and only ameRef, aileSupRef
        /// and aileInfRef are ever written. Unlike the other setters, there is no Null check here:
        /// the integer value of the given reference is stored as it is.
        /// </summary>
        public void SetMacroRef(MacroRef ameRef, MacroRef aileSupRef, MacroRef aileInfRef, MacroRef ameArriereRef)
        {
            if (this.Macro != null && this.Macro.Count > 0)
            {
                foreach (CamMacro macroOperation in this.Macro)
                {
                    string text = macroOperation.nom.ToTrim().ToUpperInvariant();
                    if (text != null)
                    {
                        int length = text.Length;
                        char c;
                        // The name's length and then one character narrow the candidates before
                        // any full string comparison. Names of any length other than 6 or 7 are
                        // skipped.
                        switch (length)
                        {
                            case 6:
                                // For six-character names, the last character chooses which field
                                // gets ameRef: e when it is '1', f when it is '3'. Each still
                                // needs an exact match on the full name.
                                c = text[5];
                                if (c == '1')
                                {
                                    if (text == jm.fwd(62639))
                                    {
                                        macroOperation.e = (int)ameRef;
                                    }
                                }
                                else if (c == '3')
                                {
                                    if (text == jm.fwd(62630))
                                    {
                                        macroOperation.f = (int)ameRef;
                                    }
                                }
                                continue;
                            case 7:
                                // For seven-character names, the fourth character picks the level:
                                // 'A' leads to four candidate names that set f to aileSupRef. A
                                // different fourth character writes nothing.
                                c = text[3];
                                switch (c)
                                {
                                    case 'A':
                                        if (!(text == jm.fwd(62653)) && !(text == jm.fwd(62658)))
                                        {
                                            if (!(text == jm.fwd(62682)) && !(text == jm.fwd(62698)))
                                            {
                                                continue;
                                            }
                                            macroOperation.f = (int)aileSupRef;
                                            continue;
                                        }
                                        else
                                        {
                                            macroOperation.f = (int)aileSupRef;
                                            continue;
                                        }
                                    // 'B' works the same way, with its own four candidate names
                                    // setting f to aileInfRef.
                                    case 'B':
                                        if (!(text == jm.fwd(62690)) && !(text == jm.fwd(62714)))
                                        {
                                            if (!(text == jm.fwd(62706)) && !(text == jm.fwd(62474)))
                                            {
                                                continue;
                                            }
                                            macroOperation.f = (int)aileInfRef;
                                            continue;
                                        }
                                        else
                                        {
                                            macroOperation.f = (int)aileInfRef;
                                            continue;
                                        }
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first input, in list order, whose Match accepts the mark, or null when none
        /// does. A null mark is rejected with ArgumentNullException instead of being passed to
        /// Match.
        /// </summary>
        public CamInput FindInput(CamMark mark)
        {
            if (mark == null)
            {
                throw new System.ArgumentNullException(jm.fwd(62545));
            }
            foreach (CamInput input in this.Input)
            {
                if (input.Match(mark))
                {
                    return input;
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the hole inputs with fresh ones built from the current holes. The new inputs
        /// are appended after whatever inputs remain.
        /// </summary>
        public void RebuildHoleBlocInput()
        {
            // When the input list is empty, nothing is rebuilt, so holes gain no inputs through
            // this method in that case.
            if (Input.Count > 0)
            {
                // Existing hole inputs are removed first, so the rebuild does not leave duplicates
                // next to the new ones.
                RemoveHoleInput();

                // One new input is created per hole, in Hole order. Each is made by the hole
                // itself with this part as context.
                for (int i = 0; i < Hole.Count; i++)
                {
                    CamInput item = Hole[i].GetNewInput(this);
                    Input.Add(item);
                }
            }
        }
        #endregion

        #endregion
    }
}
