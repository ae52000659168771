using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    public static class RotateAngles
    {

        public static bool Rotate(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4798));    

            // Only these two categories are handled; any other shape falls through to return false
            // with cam untouched.
            if (cam.Shape.Category == Profile_Category.CAD_COLUMN_I  || cam.Shape.Category == Profile_Category.CAD_COLUMN_H)
            {

                CAMBreak(cam);

                // Runs before the Outline and Inline steps, so whatever this conversion adds to
                // those lists is transformed along with them.
                cam.ConvertLeadCutToInlineOutline(true, true, false, false, true);
                // Each step below mutates its own list in place and reads only Shape.Length, never
                // H or B, so swapping those last in CalculeHead does not change these results.
                CalculeNiveauOutline(cam);
                CalculeNiveauInline(cam);
                CalculeNiveauHoles(cam);
                CalculeNiveauMarkings(cam);
                CalculeNiveauFold(cam);
                CalculeNiveauScribing(cam);
                CalculeNiveauPath(cam);
                CalculeNiveauMilling(cam);
                CalculeHead(cam);

                // The earlier Input and Macro content is discarded, so AnalyzeCuts starts from
                // empty lists and the transformed features.
                cam.Input.Clear();
                cam.Macro.Clear();

                cam.AnalyzeCuts(true, false, true, false, 0, 0, 0, 0, 0, true, true);

                if (cam.Guid != null && cam.Guid.Count > 0)
                {

                    for (int i = 0; i < cam.Guid.Count; i++)
                    {
                        Blocs.CamGuid s = cam.Guid[i];
                        Blocs.CamGuid t = null;
                        if (i > 0) t = cam.Guid[i - 1];

                        // && binds tighter than ||, so an entry qualifies in two cases: a Part
                        // preceded by a Part or Import, or a Part or Import that is the last
                        // entry.
                        if (s.Type == Blocs.CamGuidType.Part && (t.Type == Blocs.CamGuidType.Part || t.Type == Blocs.CamGuidType.Import)
                            || (s.Type == Blocs.CamGuidType.Part || s.Type == Blocs.CamGuidType.Import) && (i == cam.Guid.Count - 1))
                        {
                            Blocs.CamGuid i2 = new Blocs.CamGuid
                            {
                                Type = Blocs.CamGuidType.Import,
                                GUIDAssemblage = s.GUIDAssemblage,
                                GUIDPart = s.GUIDPart
                            };
                            // Inserting at i - 1 puts the copy ahead of the previous entry and
                            // shifts s to i + 1. The extra i++ plus the loop increment then resume
                            // at the entry after s. Example: [Import A, Part B] at i = 1 becomes
                            // [new Import, Import A, Part B], and i ends at 3.
                            cam.Guid.Insert(i - 1, i2);
                            // Sets a half turn about the X axis. It is set after Insert, but the
                            // list holds the same object reference, so the listed entry gets it.
                            i2.Matrice = new Rotation3D(Vector3D.AxisX, Math.PI).Matrix;
                            i++;
                        }
                    }

                }

                return true;

            }


            return false;


        }


        private static void CalculeHead(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4804));

            // When height and width are equal, nothing is swapped and the DIMENSION header keeps
            // its current text.
            if (cam.Shape.H != cam.Shape.B)
            {
                double t = cam.Shape.H;
                cam.Shape.H = cam.Shape.B;
                cam.Shape.B = t;

                string r = cam.ReadHead("UNITE");
                Unite u;
                // A trimmed UNITE value of "metric" gives metric, and any other non-empty value
                // gives imperial. A null or empty header falls back to Shape.Unit.
                if (string.IsNullOrEmpty(r))
                    u = cam.Shape.Unit;
                else if (cam.ReadHead("UNITE").Trim() == "metric") u = Unite.Metrique; else u = Unite.Imperial;

                // Example in metric with H = 300, B = 150, A = 10: after the swap the header
                // becomes H150*P300*Ep10. Imperial values go through SetPiedPouce first.
                if (u == Unite.Metrique)
                    cam.WriteHead("DIMENSION", $"H{cam.Shape.H}*P{cam.Shape.B}*Ep{cam.Shape.A}");
                else
                    cam.WriteHead("DIMENSION", $"H{ValvoNia.Base.Tools.ConversionFunctions.SetPiedPouce(cam.Shape.H)}*P{ValvoNia.Base.Tools.ConversionFunctions.SetPiedPouce(cam.Shape.B)}*Ep{ValvoNia.Base.Tools.ConversionFunctions.SetPiedPouce(cam.Shape.A)}");
            }

        }


        private static void CAMBreak(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4611));

            // Reads come from a copy because the assignments overwrite cut in place. Without the
            // copy, cut[0, 0] would already be replaced before it is moved to cut[1, 1].
            var oldCAM = cam.Break.Copy();

            // Both indices are flipped: [0,0] and [1,1] trade values, as do [0,1] and [1,0].
            cam.Break.cut[0, 0] = oldCAM.cut[1, 1];
            cam.Break.cut[0, 1] = oldCAM.cut[1, 0];
            cam.Break.cut[1, 0] = oldCAM.cut[0, 1];
            cam.Break.cut[1, 1] = oldCAM.cut[0, 0];

        }


        private static void CalculeNiveauScribing(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4615));

            CamPointsRotate(cam.Scribing, cam.Shape.Length);

        }

        /// <summary>
        /// Milling
        /// </summary>
        private static void CalculeNiveauMilling(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4635));    

            CamPointsRotate(cam.Milling, cam.Shape.Length);

        }

        /// <summary>
        /// PATH
        /// </summary>
        private static void CalculeNiveauPath(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4639));       

            CamPointsRotate(cam.Path, cam.Shape.Length);

        }


        private static void CalculeNiveauFold(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4627));     

            int i = 0;

            // Folds only get their level remapped and both ends mirrored, and no Y or Z offset
            // moves. Example with Length 6000: StartX 100 and EndX 400 become 5900 and 5600, so
            // StartX can end up greater than EndX.
            while (i < cam.Fold.Count())
            {
                cam.Fold[i].niv = CalculeNiveau(cam.Fold[i].niv);
                cam.Fold[i].EndX = cam.Shape.Length - cam.Fold[i].EndX;
                cam.Fold[i].StartX = cam.Shape.Length - cam.Fold[i].StartX;
                i++;

            }


        }

        /// <summary>
        /// Markages
        /// </summary>
        private static void CalculeNiveauMarkings(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4631));      

            int i = 0;
            while (i < cam.Mark.Count())
            {


                cam.Mark[i].niv = CalculeNiveau(cam.Mark[i].niv);

                cam.Mark[i].X = cam.Shape.Length - cam.Mark[i].X;

                // The test uses the level already remapped above. A feature now on AILE_SUP takes
                // its old Y as Z, any other face takes its old Z as Y, and the other axis is
                // zeroed.
                if (cam.Mark[i].niv == Niveau.AILE_SUP)
                {
                    cam.Mark[i].Z = cam.Mark[i].Y;
                    cam.Mark[i].Y = 0;
                }
                else
                {
                    cam.Mark[i].Y = cam.Mark[i].Z;
                    cam.Mark[i].Z = 0;
                }

                // Marks are the only features whose angle changes: 180 is added and the sum is
                // normalized with CCam.modulo360.
                cam.Mark[i].Angle = CCam.modulo360(cam.Mark[i].Angle + 180);
                i++;
            }


        }


        /// <summary>
        /// Holes
        /// </summary>
        private static void CalculeNiveauHoles(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4669));     

            int i = 0;

            while (i < cam.Hole.Count())
            {

                cam.Hole[i].niv = CalculeNiveau(cam.Hole[i].niv);

                // Example with Length 6000 and a hole on AME at X 200, Y 50: it becomes AILE_SUP
                // with X 5800, Z 50 and Y 0.
                cam.Hole[i].X = cam.Shape.Length - cam.Hole[i].X;

                if (cam.Hole[i].niv == Niveau.AILE_SUP)
                {
                    cam.Hole[i].Z = cam.Hole[i].Y;
                    cam.Hole[i].Y = 0;
                }
                else
                {
                    cam.Hole[i].Y = cam.Hole[i].Z;
                    cam.Hole[i].Z = 0;
                }

                i++;
            }


        }


        /// <summary>
        /// MODIFICATION :
        /// 27/08/2015 : Inline et OUTLINE
        /// </summary>
        private static void CalculeNiveauInline(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4657));      

            ContourRotate(cam.Inline, cam.Shape.Length);


        }


        /// <summary>
        /// MODIFICATION :
        /// 27/08/2015 : Inline et OUTLINE
        /// </summary>
        private static void CalculeNiveauOutline(CCam cam)
        {
            if (cam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4661));    

            ContourRotate(cam.Outline, cam.Shape.Length);


        }




        /// <summary>
        /// MODIFICATION :
        /// 27/08/2015 : Inline et OUTLINE
        /// </summary>
        private static void ContourRotate(System.Collections.Generic.List<Blocs.CamContour> ptsCont, double Length)
        {
            if (ptsCont == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4681));     

            int i = 0;

            while (i < ptsCont.Count())
            {



                ptsCont[i].niv = CalculeNiveau(ptsCont[i].niv);

                ptsCont[i].X = Length - ptsCont[i].X;

                if (ptsCont[i].niv == Niveau.AILE_SUP)
                {
                    ptsCont[i].Z = ptsCont[i].Y;
                    ptsCont[i].Y = 0;
                }
                else
                {
                    ptsCont[i].Y = ptsCont[i].Z;
                    ptsCont[i].Z = 0;
                }

                // Arc data is recalculated from the mirrored coordinates only for entries with a
                // nonzero Radius; straight entries skip it.
                if (ptsCont[i].Radius != 0) CPostCam.calcul_arc(ptsCont[i], 0, 1, 1);
                i++;
            }


        }

        /// <summary>
        /// MODIFICATION :
        /// 27/08/2015 : Inline et OUTLINE
        /// </summary>
        private static void CamPointsRotate(System.Collections.Generic.List<Blocs.CamPath> ptsCam, double Length)
        {
            if (ptsCam == null) throw new ArgumentNullException(nameof(ValvoNia.Base.LangRessource.T4686));   

            int i = 0;

            // Applies the same transform as ContourRotate without the arc recalculation; Scribing,
            // Path and Milling share it.
            while (i < ptsCam.Count())
            {

                ptsCam[i].niv = CalculeNiveau(ptsCam[i].niv);

                ptsCam[i].X = Length - ptsCam[i].X;

                if (ptsCam[i].niv == Niveau.AILE_SUP)
                {
                    ptsCam[i].Z = ptsCam[i].Y;
                    ptsCam[i].Y = 0;
                }
                else
                {
                    ptsCam[i].Y = ptsCam[i].Z;
                    ptsCam[i].Z = 0;
                }

                i++;
            }


        }

        private static Niveau CalculeNiveau(Niveau niv)
        {
            // Swaps AME with AILE_SUP and AME_ARRIERE with AILE_INF, so applying it twice returns
            // the input level. Any other level throws, and lists already transformed by earlier
            // steps of Rotate stay modified.
            if (niv == Niveau.AME)
                return Niveau.AILE_SUP;
            else if (niv == Niveau.AME_ARRIERE)
                return Niveau.AILE_INF;
            else if (niv == Niveau.AILE_SUP)
                return Niveau.AME;
            else if (niv == Niveau.AILE_INF)
                return Niveau.AME_ARRIERE;
            else
                throw new ArgumentOutOfRangeException(nameof(ValvoNia.Base.LangRessource.T4699));
        }




    }
}
