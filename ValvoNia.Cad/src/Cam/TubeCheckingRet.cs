/*
 * Turns the CAM data of a tube part a quarter or half turn about its length axis, so that cuts and
 * holes land on chosen faces. UpdateTubePosition checks the input, refreshes the cut analysis, and
 * tallies holes and the largest diameter per face. It then picks a Ret from the break-cut table
 * and those tallies, and hands it to TurnCam. TurnCam moves hole, mark, outline, inline, fold,
 * milling, scribing and path entries to their new faces, mostly through GetUpdateCam. It then
 * swaps H and B, rewrites headers and break cuts, rebuilds lead cuts, shifts the outline to X = 0,
 * reanalyzes cuts and rotates the part matrices. All methods edit the passed CCam in place, and
 * GetUpdateCam reads Shape.H and Shape.B, so it must run before TurnCam swaps them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Holds no state of its own; every method reads and modifies the CCam passed in.
    /// </summary>
    public static class TubeCheckingRet
    {
        /// <summary>
        /// Turn to apply about the tube's X axis. TurnCam rotates Part matrices by +π/2, −π/2 or π
        /// for the three turns, and None leaves all geometry untouched.
        /// </summary>
        public enum Ret
        {
            None,
            /// <summary>
            /// Quarter turn moving faces along AME → AILE_SUP → AME_ARRIERE → AILE_INF → AME.
            /// </summary>
            Pos90,
            Neg90,
            /// <summary>
            /// Half turn that swaps AME with AME_ARRIERE and AILE_SUP with AILE_INF.
            /// </summary>
            Pos180

        }

        #region UpdateTubePosition()
        /// <summary>Check and update the tube position following CAM</summary>
        /// <returns>false only if the requested turn is not supported, otherwise true</returns>
        /// <exception cref="ArgumentException">Category of Shape must be Tube</exception>
        /// <exception cref="ArgumentNullException">Cam is null</exception>
        public static bool UpdateTubePosition(CCam cam)
        {
            int holeIndex;
            // Per-face tallies: holesPerNiveau counts holes and holeMaxDiaPerNiveau keeps the
            // largest diameter; both drive the choice of turn below.
            Dictionary<Niveau, int> holesPerNiveau;
            Dictionary<Niveau, double> holeMaxDiaPerNiveau;


            if (cam == null) throw new ArgumentNullException("Cam");
            // The face mapping used later assumes four faces: AME and AME_ARRIERE sized by
            // Shape.H, and the two AILE faces by Shape.B.
            if (cam.Shape.Category != Base.Enums.Profile_Category.Tube) throw new ArgumentException("Shape must be Tube !");


            Ret ret = Ret.None;

            // Refreshes the cut analysis so Hole and Break reflect the current cuts before they
            // are read; TurnCam runs it again after the geometry has moved.
            cam.AnalyzeCuts(false, false, true, false, 0, 0, 0, 0, 0, true, true);

            holesPerNiveau = new Dictionary<Niveau, int>();
            holeMaxDiaPerNiveau = new Dictionary<Niveau, double>();


            // All four faces are seeded with zero so the indexers below can increment and compare
            // without a key check; a hole on any other Niveau makes the indexer throw
            // KeyNotFoundException.
            holesPerNiveau.Add(Niveau.AILE_SUP, 0);
            holesPerNiveau.Add(Niveau.AILE_INF, 0);
            holesPerNiveau.Add(Niveau.AME, 0);
            holesPerNiveau.Add(Niveau.AME_ARRIERE, 0);

            holeMaxDiaPerNiveau.Add(Niveau.AILE_SUP, 0.0);
            holeMaxDiaPerNiveau.Add(Niveau.AILE_INF, 0.0);
            holeMaxDiaPerNiveau.Add(Niveau.AME, 0.0);
            holeMaxDiaPerNiveau.Add(Niveau.AME_ARRIERE, 0.0);

            // Single pass over the holes: counts each one on its face and keeps the largest Dia,
            // e.g. AILE_INF holes of Dia 12 and 18 give count 2 and maximum 18.
            for (holeIndex = 0; holeIndex < cam.Hole.Count; holeIndex++)
            {
                holesPerNiveau[cam.Hole[holeIndex].niv]++;

                if (cam.Hole[holeIndex].Dia > holeMaxDiaPerNiveau[cam.Hole[holeIndex].niv])
                    holeMaxDiaPerNiveau[cam.Hole[holeIndex].niv] = cam.Hole[holeIndex].Dia;
            }


            // Break.cut is read as two rows of two values, and this block runs only when row 0 is
            // zero; with a nonzero row 0, only the diameter fallback further down can choose a
            // turn.
            if (cam.Break.cut[0, 0] == 0.0 && cam.Break.cut[0, 1] == 0.0)
            {
                //BOT
                if (cam.Break.cut[1, 0] != 0.0 || cam.Break.cut[1, 1] != 0.0)
                {


                    //CHECK HOLE
                    if (holesPerNiveau[Niveau.AILE_SUP] == 0 || (holesPerNiveau[Niveau.AILE_INF] != 0 && holeMaxDiaPerNiveau[Niveau.AILE_INF] > holeMaxDiaPerNiveau[Niveau.AILE_SUP]))
                    {
                        // Row 1 carries the cut, so a quarter turn is made, and TurnCam later
                        // moves row 1 into row 0. Pos90 is chosen when AILE_SUP has no holes or
                        // AILE_INF has holes with a larger maximum, e.g. AILE_SUP max 10 and
                        // AILE_INF max 14 give Pos90.
                        ret = Ret.Pos90;
                    }
                    else
                    {
                        // Neg90 covers the rest, including both flanges holding holes of equal
                        // maximum diameter, e.g. 14 and 14.
                        ret = Ret.Neg90;
                    }



                }
                else
                {
                    // TOP


                    if (holesPerNiveau[Niveau.AME] == 0)
                    {
                        // Both rows are zero: with no holes on AME but some on AME_ARRIERE, a half
                        // turn brings them onto AME.
                        if (holesPerNiveau[Niveau.AME_ARRIERE] != 0)
                        {
                            ret = Ret.Pos180;
                        }
                    }

                    // TOP
                    if (holesPerNiveau[Niveau.AME] != 0 && holesPerNiveau[Niveau.AME_ARRIERE] != 0)
                    {

                        // Reached only when both webs have holes, which excludes the case above.
                        // The chosen quarter turn moves the hole-free flange onto AME_ARRIERE
                        // (Pos90 maps AILE_SUP there, Neg90 maps AILE_INF there); if both flanges
                        // have holes, ret stays None.
                        if (holesPerNiveau[Niveau.AILE_SUP] == 0)
                        {
                            ret = Ret.Pos90;
                        }
                        else if (holesPerNiveau[Niveau.AILE_INF] == 0)
                        {
                            ret = Ret.Neg90;
                        }
                    }
                }
            }




            // Fallback for any break-cut state still at None: when both webs have holes, a half
            // turn is made only if AME_ARRIERE's largest hole is strictly bigger, e.g. 20 against
            // 12 gives Pos180, and 12 against 12 keeps None.
            if (ret == Ret.None)
            {
                if (holesPerNiveau[Niveau.AME] != 0 && holesPerNiveau[Niveau.AME_ARRIERE] != 0)
                {
                    //TOP
                    if (holeMaxDiaPerNiveau[Niveau.AME_ARRIERE] > holeMaxDiaPerNiveau[Niveau.AME])
                    {
                        ret = Ret.Pos180;
                    }

                }
            }




            // Even with None, TurnCam still clears Input, reorients the outline and rebuilds lead
            // cuts, so the CAM is normalized without being turned.
            return TubeCheckingRet.TurnCam(cam, ret);
        }
        #endregion

        #region TurnCam()
        /// <summary>
        /// Applies ret to cam in place and returns true for each member of Ret; only the default
        /// branch, reached by a value outside the enum, returns false and skips the lead-cut
        /// rebuild.
        /// </summary>
        public static bool TurnCam(CCam cam, TubeCheckingRet.Ret ret)
        {
            int holeIndex;
            int outlineIndex;
            int inlineIndex;
            int foldIndex;
            int markIndex;
            int millingIndex;
            int scribingIndex;
            int pathIndex;
            Niveau niv;
            double y;
            double z;
            bool result;
            string length;
            string txt;
            List<char> charList;
            int c;

            string val;
            bool pathIsAllContour;
            Dictionary<Niveau, IReadOnlyList<CamBNiv>> polygon;
            double minX;
            Dictionary<double, List<Niveau>> polyDict;
            Dictionary<Niveau, IReadOnlyList<CamBNiv>> paths;
            Niveau niv2;
            List<CamContour> camClassists;
            List<CamPath> camPaths;
            int i0;
            CamContour clCurr;
            CamContour clNext;
            CamPath pathCurr;
            CamPath pathNext;
            double height;
            Transformation3D tr;


            // With None, no coordinates or faces change, but everything from the outline
            // orientation onward still runs.
            if (ret != Ret.None)
            {

                for (holeIndex = 0; holeIndex < cam.Hole.Count; holeIndex++)
                {
                    niv = cam.Hole[holeIndex].niv;
                    y = cam.Hole[holeIndex].Y;
                    z = cam.Hole[holeIndex].Z;

                    // GetUpdateCam mirrors with Shape.H and Shape.B, which still hold the pre-turn
                    // sizes because the swap comes later; reversing that order would mirror with
                    // the wrong dimension.
                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Hole[holeIndex].niv = niv;
                    cam.Hole[holeIndex].Y = y;
                    cam.Hole[holeIndex].Z = z;

                    // After the move, a hole's Haut/Bas reference is flipped only on the faces
                    // whose up/down sense reverses under this turn; the None case cannot occur
                    // inside this block.
                    switch (ret)
                    {
                        case Ret.None:
                        break;

                        case Ret.Pos90:

                            switch(cam.Hole[holeIndex].Ref)
                            {
                                   

                                case PercageRef.Haut:

                                    // Pos90: the flip applies to holes now on AME or AME_ARRIERE,
                                    // which are those that came from the AILE faces.
                                    if (cam.Hole[holeIndex].niv == Niveau.AME || cam.Hole[holeIndex].niv == Niveau.AME_ARRIERE)
                                    {
                                        cam.Hole[holeIndex].Ref = PercageRef.Bas;
                                    }

                                break;

                                case PercageRef.Bas:

                                    if (cam.Hole[holeIndex].niv == Niveau.AME || cam.Hole[holeIndex].niv == Niveau.AME_ARRIERE)
                                    {
                                        cam.Hole[holeIndex].Ref = PercageRef.Haut;
                                    }

                                break;
                            }

                        break;

                        case Ret.Neg90:

                            switch(cam.Hole[holeIndex].Ref)
                            {
                                   

                                case PercageRef.Haut:

                                    // Neg90: the flip applies to holes now on either AILE face,
                                    // which are those that came from AME or AME_ARRIERE.
                                    if (cam.Hole[holeIndex].niv == Niveau.AILE_INF || cam.Hole[holeIndex].niv == Niveau.AILE_SUP)
                                    {
                                        cam.Hole[holeIndex].Ref = PercageRef.Bas;
                                    }

                                break;

                                case PercageRef.Bas:

                                    if (cam.Hole[holeIndex].niv == Niveau.AILE_INF || cam.Hole[holeIndex].niv == Niveau.AILE_SUP)
                                    {
                                        cam.Hole[holeIndex].Ref = PercageRef.Haut;
                                    }

                                break;
                            }

                        break;

                        case Ret.Pos180:
                            // Pos180 reverses every face, so Haut and Bas are swapped on every
                            // hole; any other Ref value is left as it is.
                            switch(cam.Hole[holeIndex].Ref)
                            {
                                   

                                case PercageRef.Haut:

                                    cam.Hole[holeIndex].Ref = PercageRef.Bas;

                                break;
                                
                                case PercageRef.Bas:

  

                                    cam.Hole[holeIndex].Ref = PercageRef.Haut;

                                break;
                            }

                        break;
                    }
                }


                // Marks, outlines, inlines, milling, scribing and path points keep their X and get
                // the same face and Y/Z remap as holes, with no reference handling.
                for (markIndex = 0; markIndex < cam.Mark.Count; markIndex++)
                {
                    niv = cam.Mark[markIndex].niv;
                    y = cam.Mark[markIndex].Y;
                    z = cam.Mark[markIndex].Z;

                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Mark[markIndex].niv = niv;
                    cam.Mark[markIndex].Y = y;
                    cam.Mark[markIndex].Z = z;
                }

                for (outlineIndex = 0; outlineIndex < cam.Outline.Count; outlineIndex++)
                {
                    niv = cam.Outline[outlineIndex].niv;
                    y = cam.Outline[outlineIndex].Y;
                    z = cam.Outline[outlineIndex].Z;

                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Outline[outlineIndex].niv = niv;
                    cam.Outline[outlineIndex].Y = y;
                    cam.Outline[outlineIndex].Z = z;
                }

                for (inlineIndex = 0; inlineIndex < cam.Inline.Count; inlineIndex++)
                {

                    niv = cam.Inline[inlineIndex].niv;
                    y = cam.Inline[inlineIndex].Y;
                    z = cam.Inline[inlineIndex].Z;

                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Inline[inlineIndex].niv = niv;
                    cam.Inline[inlineIndex].Y = y;
                    cam.Inline[inlineIndex].Z = z;
                }

                //////////////////////////////////////////////////////////////////
                //
                // FOLD LINES
                // 
                //////////////////////////////////////////////////////////////////
                for (foldIndex = 0; foldIndex < cam.Fold.Count; foldIndex++)
                {

                    // Folds hold their position as StartY/EndY, so they get their own switch. The
                    // face changes as in GetUpdateCam, and Y values are mirrored as -(size + Y) in
                    // exactly the cases where GetUpdateCam mirrors, e.g. H = 100 under Pos90 turns
                    // an AME fold from -20..-80 into -80..-20 on AILE_SUP.
                    switch (ret)
                    {
                        case Ret.Pos90:

                            switch (cam.Fold[foldIndex].niv)
                            {
                                case Niveau.AME:             
                                    cam.Fold[foldIndex].niv = Niveau.AILE_SUP;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.H + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.H + cam.Fold[foldIndex].EndY);
                                    break;

                                case Niveau.AILE_SUP:          
                                    cam.Fold[foldIndex].niv = Niveau.AME_ARRIERE;
                                    
                                    break;

                                case Niveau.AILE_INF:           
                                    cam.Fold[foldIndex].niv = Niveau.AME;
                                    break;

                                case Niveau.AME_ARRIERE:
                                    
                                    cam.Fold[foldIndex].niv = Niveau.AILE_INF;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.H + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.H + cam.Fold[foldIndex].EndY);

                                    break;
                            }


                            break;
                        case Ret.Neg90:

                            switch (cam.Fold[foldIndex].niv)
                            {
                                case Niveau.AME:
                                    cam.Fold[foldIndex].niv = Niveau.AILE_INF;
                                    break;

                                case Niveau.AILE_SUP:
                                    cam.Fold[foldIndex].niv = Niveau.AME;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.B + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.B + cam.Fold[foldIndex].EndY);
         
                                    break;

                                case Niveau.AILE_INF:
                                    cam.Fold[foldIndex].niv = Niveau.AME_ARRIERE; 
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.B + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.B + cam.Fold[foldIndex].EndY);
                       
                                    break;

                                case Niveau.AME_ARRIERE:
                                    cam.Fold[foldIndex].niv = Niveau.AILE_SUP;
                                    break;
                            }

                            break;
                        case Ret.Pos180:

                            switch (cam.Fold[foldIndex].niv)
                            {
                                case Niveau.AME:

                                    cam.Fold[foldIndex].niv = Niveau.AME_ARRIERE;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.H + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.H + cam.Fold[foldIndex].EndY);
                                    break;

                                case Niveau.AILE_SUP:

                                    cam.Fold[foldIndex].niv = Niveau.AILE_INF;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.B + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.B + cam.Fold[foldIndex].EndY);
                                    break;

                                case Niveau.AILE_INF:

                                    cam.Fold[foldIndex].niv = Niveau.AILE_SUP;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.B + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.B + cam.Fold[foldIndex].EndY);
   
                                    break;
                                
                                case Niveau.AME_ARRIERE:

                                    cam.Fold[foldIndex].niv = Niveau.AME;
                                    cam.Fold[foldIndex].StartY = -(cam.Shape.H + cam.Fold[foldIndex].StartY);
                                    cam.Fold[foldIndex].EndY = -(cam.Shape.H + cam.Fold[foldIndex].EndY);

                                    break;
                            }

                            break;
                    }
                }

                for (millingIndex = 0; millingIndex < cam.Milling.Count; millingIndex++)
                {
                    niv = cam.Milling[millingIndex].niv;
                    y = cam.Milling[millingIndex].Y;
                    z = cam.Milling[millingIndex].Z;

                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Milling[millingIndex].niv = niv;
                    cam.Milling[millingIndex].Y = y;
                    cam.Milling[millingIndex].Z = z;
                }

                for (scribingIndex = 0; scribingIndex < cam.Scribing.Count; scribingIndex++)
                {
                    niv = cam.Scribing[scribingIndex].niv;
                    y = cam.Scribing[scribingIndex].Y;
                    z = cam.Scribing[scribingIndex].Z;

                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Scribing[scribingIndex].niv = niv;
                    cam.Scribing[scribingIndex].Y = y;
                    cam.Scribing[scribingIndex].Z = z;
                }

                // Path points move too, so the lead-cut search further down finds them on their
                // new faces.
                for (pathIndex = 0; pathIndex < cam.Path.Count; pathIndex++)
                {
                    niv = cam.Path[pathIndex].niv;
                    y = cam.Path[pathIndex].Y;
                    z = cam.Path[pathIndex].Z;

                    TubeCheckingRet.GetUpdateCam(cam, ret, ref niv, ref y, ref z);

                    cam.Path[pathIndex].niv = niv;
                    cam.Path[pathIndex].Y = y;
                    cam.Path[pathIndex].Z = z;
                }
            }


            //OrientTrigo only if needed !
            if (cam.Outline?.Count > 0)
                cam.OrientTrigo(false);

            // result starts false, so only an unlisted ret value returns false. Just above, the
            // null-conditional guard skips OrientTrigo when Outline is null or empty.
            result = false;
            switch (ret)
            {
                case Ret.None:

                    // None: only Input is cleared; H, B, headers and break cuts stay as they are.
                    cam.Input.Clear();
                    result = true;
                    break;

                case Ret.Pos90:
                case Ret.Neg90:

                    // Quarter turns exchange the roles of height and width, e.g. H 100 and B 50
                    // become H 50 and B 100; for a square tube (B == H) both the swap and the WJ
                    // header rewrite are skipped.
                    if (cam.Shape.B != cam.Shape.H)
                    {
                        //inverse H et B
                        height = cam.Shape.H;
                        cam.Shape.H = cam.Shape.B;
                        cam.Shape.B = height;
                        // The WJ header holds the section text. Its unit marker picks the suffix
                        // used for imperial output: text containing MM or IN gives "IN", and
                        // anything else gives no suffix.
                        length = cam.ReadHead("WJ", 31);

                        if (length.Contains("MM"))
                        {
                            txt = "IN";
                        }
                        else
                        if (length.Contains("IN"))
                        {
                            txt = "IN";
                        }
                        else
                        {
                            txt = "";
                        }

                        charList = new List<char>();
                        charList.Add(' ');
                        charList.Add('1');
                        charList.Add('2');
                        charList.Add('3');
                        charList.Add('4');
                        charList.Add('5');
                        charList.Add('6');
                        charList.Add('7');
                        charList.Add('8');
                        charList.Add('9');
                        charList.Add('0');

                        // The first space or digit ends the text prefix kept in val, e.g.
                        // "RHS100x50x5" splits at index 3 and keeps "RHS"; when neither is found
                        // (c == -1), the WJ header is left unchanged.
                        c = length.IndexOfAny(charList.ToArray());

                        val = null;

                        if (c != -1)
                        {
                            val = length.Substring(0, c);


                            if (cam.Shape.Unit == Base.Enums.Unite.Metrique)
                            {
                                // Rebuilds the metric text from the already swapped sizes, so the
                                // example becomes "RHS" followed by the ValToText forms of 50, 100
                                // and 5 joined by "x"; a space at the split point is not kept.
                                length = string.Format("{0}{1}x{2}x{3}", val, cam.ValToText(cam.Shape.H), cam.ValToText(cam.Shape.B), cam.ValToText(cam.Shape.A));
                            }
                            else if (cam.Shape.Unit == Base.Enums.Unite.Imperial)
                            {
                                // The imperial form appends txt after each dimension. Any other
                                // unit throws InvalidOperationException, after H and B have
                                // already been swapped.
                                length = string.Format("{0}{1}{2}x{3}{4}x{5}{6}", val, cam.ValToText(cam.Shape.H), txt, cam.ValToText(cam.Shape.B), txt, cam.ValToText(cam.Shape.A), txt);
                            }
                            else
                            {
                                throw new InvalidOperationException("Error in the UpdateWaterJetCutLength, not supported !");
                            }


                            cam.WriteHead("WJ", length);
                        }

                    }

                    // Row 1 moves into row 0 and row 1 is cleared. Pos90 then negates all four
                    // values and Neg90 keeps them, e.g. row 1 (5, 8) becomes row 0 (-5, -8) under
                    // Pos90 and (5, 8) under Neg90; the cleared row becomes -0.0, which still
                    // equals 0.0.
                    cam.Break.cut[0, 0] = cam.Break.cut[1, 0];
                    cam.Break.cut[0, 1] = cam.Break.cut[1, 1];
                    cam.Break.cut[1, 0] = 0.0;
                    cam.Break.cut[1, 1] = 0.0;


                    if (ret != Ret.Neg90)
                    {
                        cam.Break.cut[0, 0] *= -1.0;
                        cam.Break.cut[0, 1] *= -1.0;
                        cam.Break.cut[1, 0] *= -1.0;
                        cam.Break.cut[1, 1] *= -1.0;
                    }

                    cam.Input.Clear();
                    result = true;
                    break;

                case Ret.Pos180:



                    // A half turn keeps both rows in place and only negates them, e.g. (3, 4)
                    // becomes (-3, -4).
                    cam.Break.cut[0, 0] *= -1.0;
                    cam.Break.cut[0, 1] *= -1.0;
                    cam.Break.cut[1, 0] *= -1.0;
                    cam.Break.cut[1, 1] *= -1.0;
                    cam.Input.Clear();
                    result = true;
                    break;


                default:
                    result = false;
                    break;
            }



            /*
             * 
             * CHECK LEADCUT
             * 
             * 
             */

            if (result == true)
            {

                // Macro is cleared before lead cuts are rebuilt; the search below decides
                // pathIsAllContour, which is passed to ConvertLeadCutToInlineOutline.
                cam.Macro.Clear();

                pathIsAllContour = false;

                // Outline and path points are grouped per face, and the search runs only when at
                // least one face has outline points.
                polygon = CamHelper.GetByLevel<CamBNiv>(cam.Outline, true, true, true, true);

                if (polygon.Count > 0)
                {
                    polyDict = new Dictionary<double, List<Niveau>>();
                    paths = CamHelper.GetByLevel<CamBNiv>(cam.Path, true, true, true, true);

                    if (paths.Count == 0)
                    {
                        foreach (KeyValuePair<Niveau, IReadOnlyList<CamBNiv>> keyValuePair in polygon)
                        {
                            niv2 = keyValuePair.Key;
                            // Without path points, the contour points are searched directly.
                            camClassists = CamHelper.ToCamList<CamContour>(keyValuePair.Value);

                            if(camClassists.Count > 0)
                            {
                                // Walks each consecutive pair of points on a face, wrapping the
                                // last back to the first. It looks for a constant-X edge (within
                                // 0.0001) starting at a chamfered point and spanning the full
                                // face, checked as |Y+Y'| on webs or |Z+Z'| on flanges against H
                                // or B. For example, H = 100 with Y values 0 and -100 gives 100, a
                                // match, and the sizes used are the swapped ones.
                                for (i0=0; i0<camClassists.Count; i0++)
                                {
                                    //on prend les contours en cours et le contours suivant
                                    clCurr = camClassists[i0];
                                    if (i0 < camClassists.Count - 1)
                                        clNext = camClassists[i0 + 1];
                                    else
                                        clNext = camClassists[0];

                                    height = cam.Shape.H;

                                    if (niv2 == Niveau.AILE_INF || niv2 == Niveau.AILE_SUP)
                                        height = cam.Shape.B;
                                    
                                    if (Math.Abs(clCurr.X - clNext.X) < 0.0001)
                                    {
                                        if (clCurr.Chamfer != ContourChamfer.None)
                                        {
                                            if (Math.Abs(height - Math.Abs(niv2 == Niveau.AME || niv2 == Niveau.AME_ARRIERE ? clCurr.Y + clNext.Y : clCurr.Z + clNext.Z)) < 0.0001)
                                            {

                                                // Matching edges are keyed by X rounded to 2
                                                // decimals, so edges on different faces at nearly
                                                // the same X share one entry, and each face is
                                                // listed at most once per key.
                                                if (!polyDict.ContainsKey(Base.Tools.Math.Round(clCurr.X, 2, false)))
                                                    polyDict.Add(Base.Tools.Math.Round(clCurr.X, 2, false), new List<Niveau>());

                                                if (!polyDict[Base.Tools.Math.Round(clCurr.X, 2, false)].Contains(niv2))
                                                    polyDict[Base.Tools.Math.Round(clCurr.X, 2, false)].Add(niv2);

                                            }

                                        }


                                    }
                                }
                            }           
                        }

                        if (polyDict.Count > 0)
                        {
                            foreach (double key in polyDict.Keys)
                            {
                                // A contour cut across the whole tube needs that edge on all four
                                // faces, at the tube's start (X within 0.01 of 0) or end (within
                                // 0.01 of Shape.Length).
                                if (polyDict[key].Count == 4)
                                {
                                    if (Math.Abs(key) < 0.01 || Math.Abs(cam.Shape.Length - key) < 0.01)
                                    {
                                        pathIsAllContour = true;
                                    }
                                }

                            }
                        }

                    }
                    else
                    {
                        // With path points, the same edge search runs on the paths instead, and
                        // the compensation chamfer values do not count as chamfers.
                        pathIsAllContour = false;

                        foreach (KeyValuePair<Niveau, IReadOnlyList<CamBNiv>> keyValuePair in paths)
                        {
                            niv2 = keyValuePair.Key;
                            camPaths = CamHelper.ToCamList<CamPath>(keyValuePair.Value);
                            if (camPaths.Count > 0)
                            {
                                for (i0 = 0; i0 < camPaths.Count; i0++)
                                {
                                    //on prend les contours en cours et le contours suivant
                                    pathCurr = camPaths[i0];
                                    if (i0 < camPaths.Count - 1)
                                        pathNext = camPaths[i0 + 1];
                                    else
                                        pathNext = camPaths[0];

                                    height = cam.Shape.H;

                                    if (niv2 == Niveau.AILE_INF || niv2 == Niveau.AILE_SUP)
                                        height = cam.Shape.B;

                                    if (Math.Abs(pathCurr.X - pathNext.X) < 0.0001)
                                    {
                                        if (pathCurr.Chamfer != PathChamfer.None && pathCurr.Chamfer != PathChamfer.CompensationLeft && pathCurr.Chamfer != PathChamfer.CompensationRight && pathCurr.Chamfer != PathChamfer.CompensationNone)
                                        {
                                            if (Math.Abs(height - Math.Abs(niv2 == Niveau.AME || niv2 == Niveau.AME_ARRIERE ? pathCurr.Y + pathNext.Y : pathCurr.Z + pathNext.Z)) < 0.0001)
                                            {

                                                if (!polyDict.ContainsKey(Base.Tools.Math.Round(pathCurr.X, 2, false)))
                                                    polyDict.Add(Base.Tools.Math.Round(pathCurr.X, 2, false), new List<Niveau>());

                                                if (!polyDict[Base.Tools.Math.Round(pathCurr.X, 2, false)].Contains(niv2))
                                                    polyDict[Base.Tools.Math.Round(pathCurr.X, 2, false)].Add(niv2);
                                            }        
                                        }
                                    }
                                }
                            }
                        }

                        if (polyDict.Count > 0)
                        {
                            foreach (double key in polyDict.Keys)
                            {
                                // Unlike the contour branch, a single face with a matching edge at
                                // the start or end is enough here.
                                if (polyDict[key].Count > 0)
                                {
                                    if (Math.Abs(key) < 0.01 || Math.Abs(cam.Shape.Length - key) < 0.01)
                                    {
                                        pathIsAllContour = true;
                                    }
                                }

                            }
                        }
                    }

                }

                // Contours are cleaned with tolerance 0.0001, then lead cuts and scribing cuts are
                // converted to inline/outline geometry; this must come before the outline's
                // minimum X is measured.
                cam.EpureContour(true, true, 0.0001);
                cam.ConvertLeadCutToInlineOutline(true, true, true, true, pathIsAllContour);
                cam.ConvertScribingCutToInlineOutline(true, true, true, true);


                //translate the outline so that it starts at X = 0
                minX = double.MaxValue;
                // Only points with |Radius| < 0.01 count toward minX, so arc data is ignored. On
                // an empty outline minX stays double.MaxValue, and the Count check below keeps it
                // from being used.
                for(i0=0; i0<cam.Outline.Count; i0++)
                {
                    if (cam.Outline[i0].X < minX && Math.Abs(cam.Outline[i0].Radius) < 0.01)
                        minX = cam.Outline[i0].X;
                }
                if(Math.Abs(minX) > 0.01 && cam.Outline.Count > 0)
                {
                    // Shifting by -minX and reducing Length by minX keeps the far end fixed, e.g.
                    // minX 2.5 and Length 1000 give an outline starting at 0 and a BU header of
                    // 997.5. A negative minX lengthens the part, and shifts of 0.01 or less are
                    // skipped.
                    cam.TranslateCamAxisX(-minX);
                    cam.Shape.Length -= minX;
                    cam.WriteHead("BU", cam.Shape.Length.ToString());
                }



                // Re-analysis after every geometry change, now with the first flag set.
                cam.AnalyzeCuts(true, false, true, false, 0, 0, 0, 0, 0, true, true);

                //update part matrix

                if (cam.Guid?.Count > 0)
                {
                    // Each Part-type Guid matrix is multiplied on the right by a rotation about X
                    // matching ret: π/2, −π/2 or π. height is reused to hold the angle, and None
                    // leaves the matrix unchanged.
                    foreach (CamGuid camGuid in cam.Guid)
                    {
                        if (camGuid.Type == CamGuidType.Part)
                        {
                            height = 0; //height is the angle
                            switch(ret)
                            {
                                case Ret.None:
                                    //nothing
                                break;

                                case Ret.Pos90:
                                    height = Math.PI / 2;
                                    break;

                                case Ret.Neg90:
                                    height = -Math.PI / 2;
                                    break;
                                case Ret.Pos180:
                                    height = Math.PI;
                                    break;
                            }

                            if(height != 0)
                            { 
                                tr = new Rotation3D(Vector3D.AxisX, height); //turn around X axis
                                camGuid.Matrice *= tr.Matrix;

                            }
                        }
                    }
                }
             
            }



            return result;
        }
        #endregion

        #region GetUpdateCam()
        /// <summary>
        /// Maps one point to its face and Y/Z after the turn; X is never touched, and None or any
        /// other Niveau passes through unchanged. Moving between a web and a flange carries the
        /// value from Y to Z or back and zeroes the other. Mirroring as -(size + value) uses
        /// Shape.H for web values and Shape.B for flange values, as they stand at call time.
        /// </summary>
        private static void GetUpdateCam(CCam cam, Ret ret, ref Niveau niv, ref double y, ref double z)
        {
            if (cam == null) throw new ArgumentNullException("Cam");
            switch (ret)
            {

                // Example with H = 100: AME y = -30 becomes AILE_SUP z = -70, y = 0, while
                // AILE_INF z = -20 becomes AME y = -20 with no mirror.
                case Ret.Pos90:
                    switch (niv)
                    {
                        case Niveau.AME:
                            niv = Niveau.AILE_SUP;
                            z = -(cam.Shape.H + y);
                            y = 0.0;
                            break;
                        case Niveau.AILE_SUP:
                            niv = Niveau.AME_ARRIERE;
                            y = z;
                            z = 0.0;
                            break;
                        case Niveau.AILE_INF:
                            niv = Niveau.AME;
                            y = z;
                            z = 0.0;
                            break;
                        case Niveau.AME_ARRIERE:
                            niv = Niveau.AILE_INF;
                            z = -(cam.Shape.H + y);
                            y = 0.0;
                            break;
                    }
                    break;

                // Runs the Pos90 face cycle in reverse, mirroring with B when a point leaves a
                // flange, e.g. B = 50 turns AILE_SUP z = -10 into AME y = -40.
                case Ret.Neg90:
                    switch (niv)
                    {
                        case Niveau.AME:
                            niv = Niveau.AILE_INF;
                            z = y;
                            y = 0.0;
                            break;
                        case Niveau.AILE_SUP:
                            niv = Niveau.AME;
                            y = -(cam.Shape.B + z);
                            z = 0.0;
                            break;
                        case Niveau.AILE_INF:
                            niv = Niveau.AME_ARRIERE;
                            y = -(cam.Shape.B + z);
                            z = 0.0;
                            break;
                        case Niveau.AME_ARRIERE:
                            niv = Niveau.AILE_SUP;
                            z = y;
                            y = 0.0;
                            break;

                    }
                    break;
                // Swaps opposite faces and mirrors only their own coordinate, e.g. H = 100 turns
                // AME y = -30 into AME_ARRIERE y = -70, and a second Pos180 returns it to -30.
                case Ret.Pos180:
                    switch (niv)
                    {
                        case Niveau.AME:  
                            niv = Niveau.AME_ARRIERE; 
                            y = -(cam.Shape.H + y);
                            break;
                        case Niveau.AILE_SUP:
                            niv = Niveau.AILE_INF;
                            z = -(cam.Shape.B + z);
                            break;
                        case Niveau.AILE_INF:
                            niv = Niveau.AILE_SUP;
                            z = -(cam.Shape.B + z);
                            break;
                        case Niveau.AME_ARRIERE:
                            niv = Niveau.AME;
                            y = -(cam.Shape.H + y);
                            break;

                    }

                    break;

            }
        }
        #endregion
    }
}
