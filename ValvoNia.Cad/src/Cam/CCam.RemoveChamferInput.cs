/*
 * Keeps the process values of a CCam's elements and its Input entries in step. The setters write a
 * process onto each Scribing, Mark, Inline or Outline element. They then copy it into the matching
 * Input entry through FillInputMarkProcess (located with FindInput) or FillInputChamferProcess
 * (located with Match), or, for scribing, call RebuildScribingBlocInput. The getters report
 * whether elements exist and the process they share, falling back to Null when they differ.
 * RemoveChamferInput zeroes the chamfer values of line and arc inputs whose Plan value is 1.
 */
using System;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// Keeps every Input entry in the list and only resets values in place: Chamfer and V0 to
        /// V7 go to zero for line and arc entries whose Plan value is 1. Null entries, other input
        /// types and entries whose GetProperties returns null are skipped.
        /// </summary>
        public void RemoveChamferInput()
        {
            if (Input.Count > 0)
            {
                for(int i = Input.Count - 1; i >= 0; i--)
                {
                    if (Input[i] != null)
                    {
                        if (Input[i].InputType == CamInputType.IN_ARC || Input[i].InputType == CamInputType.IN_LINE)
                        {
                            switch (Input[i].InputType)
                            {
                                case CamInputType.IN_ARC:
                                    {
                                        CamInputArcProperties properties = Input[i].GetProperties<CamInputArcProperties>();
                                        if (properties != null)
                                        {
                                            // Only entries with Plan value 1 are reset; an arc
                                            // with any other Plan value keeps its chamfer data.
                                            if (properties.Plan.Value == 1)
                                            {
                                                properties.Chamfer = 0;
                                                properties.V0 = 0.0;
                                                properties.V1 = 0.0;
                                                properties.V2 = 0.0;
                                                properties.V3 = 0.0;
                                                properties.V4 = 0.0;
                                                properties.V5 = 0.0;
                                                properties.V6 = 0.0;
                                                properties.V7 = 0.0;
                                            }
                                        }
                                    }
                                    break;

                                case CamInputType.IN_LINE:
                                    {
                                        CamInputLineProperties properties = Input[i].GetProperties<CamInputLineProperties>();
                                        if (properties != null)
                                        {
                                            if (properties.Plan.Value == 1)
                                            {
                                                properties.Chamfer = 0;
                                                properties.V0 = 0.0;
                                                properties.V1 = 0.0;
                                                properties.V2 = 0.0;
                                                properties.V3 = 0.0;
                                                properties.V4 = 0.0;
                                                properties.V5 = 0.0;
                                                properties.V6 = 0.0;
                                                properties.V7 = 0.0;
                                            }
                                        }
                                    }
                                    break;
                            }

                        }

                    }

                }
            }
        }
        /// <summary>
        /// Scans Input in order and stops at the first line or arc entry whose Match accepts the
        /// contour pair. It copies that contour's Process, cast to int, into the entry's properties
        /// and returns true. It returns false when no entry matches or Input is empty.
        /// </summary>
        private bool FillInputChamferProcess(CamContour contour1, CamContour contour2)
        {
            CamContour contour;
            for (int i = 0; i < this.Input.Count; i++)
            {
                // This is the CamInput method that returns a CamInputType, not object.GetType; it
                // is read once so the same value picks both the case and the properties class.
                CamInputType type = this.Input[i].GetType();
                switch (type)
                {
                    case CamInputType.IN_LINE:
                    case CamInputType.IN_ARC:
                        {
                            // Match returns the matched contour or null; a null result moves the
                            // loop on to the next entry.
                            contour = this.Input[i].Match(contour1, contour2);
                            if (contour != null)
                            {
                                if (type == CamInputType.IN_LINE)
                                {
                                    CamInputLineProperties properties = this.Input[i].GetProperties<CamInputLineProperties>();
                                    properties.Process = (int)contour.Process;
                                }
                                else if (type == CamInputType.IN_ARC)
                                {
                                    CamInputArcProperties properties = this.Input[i].GetProperties<CamInputArcProperties>();
                                    properties.Process = (int)contour.Process;
                                }
                                return true;
                            }
                            break;
                        }
                }
            }
            return false;
        }
        /// <summary>
        /// Copies a mark's Process into the mark properties of its Input entry. It returns false
        /// when FindInput finds no entry and throws on a null mark.
        /// </summary>
        private bool FillInputMarkProcess(CamMark mark)
        {
            if (mark == null)
            {
                throw new ArgumentNullException(nameof(mark));
            }
            CamInput input = this.FindInput(mark);
            if (input != null)
            {
                CamInputMarkProperties properties = input.GetProperties<CamInputMarkProperties>();
                properties.Process = mark.Process;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing for ScribingProcess.Null. Only elements whose process differs are
        /// rewritten, and the Input rebuild runs only if at least one changed, so calling it again
        /// with the same process costs no rebuild.
        /// </summary>
        public void SetScribingProcess(ScribingProcess process)
        {
            int i;
            bool finded = false;
            if (process != ScribingProcess.Null)
            {
                for (i = 0; i < this.Scribing.Count; i++)
                {
                    if (Scribing[i].ScribingProcess != process)
                    {
                        this.Scribing[i].ScribingProcess = process;
                        finded = true;
                    }
                }
            }
            if(finded)
            {
                RebuildScribingBlocInput(null, ScribingType.Undefined, true);
            }
        }
        /// <summary>
        /// The flag is overwritten on each pass, so only the last mark's FillInputMarkProcess
        /// result decides what happens after the loop.
        /// </summary>
        public void SetMarkProcess(MarkProcess process)
        {
            int i;
            bool finded = false;
            if (process != MarkProcess.Null)
            {
                for (i = 0; i < this.Mark.Count; i++)
                {
                    this.Mark[i].Process = process;
                    finded = this.FillInputMarkProcess(this.Mark[i]);
                }
            }
            if(finded == false)
            {
                // Reached when process is Null, when there are no marks, or when the last mark has
                // no Input entry; in each of these cases every Input entry is removed, not only
                // mark entries.
                this.Input.Clear();
            }
        }

        /// <summary>
        /// Only chamfered contours are updated, and each is matched together with the next contour
        /// in the list.
        /// </summary>
        public void SetInlineChamferProcess(ContourProcess process)
        {
            int i;
            bool finded = false;
            for (i = 0; i < this.Inline.Count; i++)
            {
                if (this.Inline[i].HasChamfer() && (process != ContourProcess.Null))
                {
                    this.Inline[i].Process = process;
                    // The modulo wraps the last contour onto the first: with 3 contours, i = 2
                    // pairs with index 0. Only the last chamfered contour's result is kept in
                    // finded.
                    finded = this.FillInputChamferProcess(this.Inline[i], this.Inline[(i + 1) % this.Inline.Count]);
                }
            }
            if(finded == false)
            {
                // Clears all Input entries, including when process is Null or no contour has a
                // chamfer, because finded then stays false.
                this.Input.Clear();
            }
        }
        /// <summary>
        /// Same pairing as SetInlineChamferProcess, but it reports the last match result to the
        /// caller and never clears Input.
        /// </summary>
        public bool SetOutlineChamferProcess(ContourProcess process)
        {
            int i;
            bool value = false;
            for (i = 0; i < this.Outline.Count; i++)
            {
                if (this.Outline[i].HasChamfer() && (process != ContourProcess.Null))
                {
                    this.Outline[i].Process = process;
                    value = this.FillInputChamferProcess(this.Outline[i], this.Outline[(i + 1) % this.Outline.Count]);
                }
            }
            return value;
        }

        /// <summary>
        ///-le processus de tracage
        ///-si des bloc de tracage sont présent 
        ///-si les tracés sont indentiques
        /// </summary>
        public void GetScribingProcess(out ScribingProcess process, out bool scribingPresent)
        {
            int i;
            // The outputs start as Null and false, so an empty Scribing list reports no scribing
            // and a Null process.
            process = ScribingProcess.Null;
            scribingPresent = false;
            for (i = 0; i < this.Scribing.Count; i++)
            {
                scribingPresent = true;
                // The first element sets the reference process. A later mismatch turns it to Null,
                // and it stays Null because any later element also differs from Null: A, B, A
                // gives Null.
                if (i == 0)
                    process = this.Scribing[i].ScribingProcess;
                if (process != this.Scribing[i].ScribingProcess)
                {
                    // les processus sont différents
                    process = ScribingProcess.Null;
                }
            }
        }
        /// <summary>
        ///-le processus de mark
        ///-si des mark sont présent 
        ///-si les mark sont indentiques
        /// </summary>
        public void GetMarkProcess(out MarkProcess process, out bool markPresent)
        {
            int i;
            process = MarkProcess.Null;
            markPresent = false;
            for (i = 0; i < this.Mark.Count; i++)
            {
                markPresent = true;
                // Same rule as for scribing: the first mark's process is the reference, and one
                // differing mark leaves Null.
                if (i == 0)
                    process = this.Mark[i].Process;
                if (process != this.Mark[i].Process)
                {
                    process = MarkProcess.Null;
                }
            }
        }
        /// <summary>
        ///-le processus de macro
        ///-si des macro sont présent 
        ///-si les macro sont indentiques
        /// </summary>
        public void GetMacroProcess(out MacroType process, out bool macroPresent)
        {
            int i;
            process = MacroType.Null;
            macroPresent = false;
            for (i = 0; i < this.Macro.Count; i++)
            {
                macroPresent = true;
                // Compares the macros' type field, so identical types give that type and mixed
                // types give MacroType.Null.
                if (i == 0)
                    process = this.Macro[i].type;
                if (process != this.Macro[i].type)
                {
                    process = MacroType.Null;
                }
            }
        }

        /// <summary>
        /// -le processus de chanfrein
        /// -si des chanfrein sont présent 
        /// -si les chanfrein sont indentiques
        /// </summary>
        public void GetInlineChamferProcess(out ContourProcess process, out bool chamferPresent)
        {
            int i;
            // isFirst lets the first chamfered contour set the reference even when it is not at
            // index 0; contours without a chamfer are ignored both for the reference and for the
            // comparison.
            bool isFirst = true;
            process = ContourProcess.Null;
            chamferPresent = false;
            for (i = 0; i < this.Inline.Count; i++)
            {
                if (this.Inline[i].HasChamfer())
                {
                    if (isFirst)
                    {
                        process = this.Inline[i].Process;
                        isFirst = false;
                        chamferPresent = true;
                    }

                    // A contour whose process differs from the reference sets the result to Null,
                    // and it stays Null for the rest of the list.
                    if (process != this.Inline[i].Process)
                    {
                        process = ContourProcess.Null;
                    }
                }
            }
        }
    }
}
