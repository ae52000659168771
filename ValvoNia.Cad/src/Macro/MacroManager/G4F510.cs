/*
 * Draws a row of rounded slots along the front web, each traced as one closed region. Each slot
 * has an upper edge that eases down by A/2 over B, runs flat for C and eases back up, a mirrored
 * lower edge, and two closing arcs of radius R. Slots start at D and repeat with a gap of E, or of
 * C when E is near zero. They stop once N are drawn or the next would pass Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "G4F510")]
    internal sealed class G4F510 : MacroManagerBase
    {
        // VERSION 1.0
        // -------------------------------------------
        protected override void Draw2D()
        {
            //ESEMPIO DI VALORI
            //A -> 60    B -> 60     C -> 80    D -> 70     E-> 0     N -> 80    R-> 5
            double lenghtPunchZone;

            //indica l'altezza dell'ala
            if (Math.Abs(E) < 0.01)
                lenghtPunchZone = C;
            else
                lenghtPunchZone = E;

            // se non viene valorizzato(N) voglio un numero di fori infiniti
            double numberOfPunch;
            // A fractional N such as 2.5 allows three slots, because index 0, 1 and 2 are all
            // below it.
            if (Math.Abs(N) < 0.01)
                numberOfPunch = 99999;
            else
                numberOfPunch = N;

            //intervallo fori
            int intervalloFori = Math.Max(1, (int)(B / 5));

            //inizio foratura
            double tempPointX = D;
            for (int index = 0; index < numberOfPunch; index++)
            {
                // The whole slot, including R at each end where the arcs sit, must end at or
                // before Length; the first slot that does not fit ends the row.
                if (tempPointX + (2 * B) + C + (2 * R) > Length)
                {
                    break;
                }

                //creazione dei punti top
                List<Point2D> listPointsTop = new List<Point2D>();

                listPointsTop.Add(new Point2D(tempPointX + R, -R));
                // The step is B/5 truncated, but at least 1, so a B below 5 still advances; with B
                // = 60 the step is 12 and each ramp gets points at 12, 24, 36, 48, 60. A B below 1
                // adds no ramp points.
                for (int pointY = intervalloFori; pointY <= B; pointY += intervalloFori)
                {
                    // With t = pointY/B, sin(π(t + 1.5)) runs from -1 at t = 0 to 1 at t = 1, so
                    // sin_1 climbs smoothly from 0 to A/2; for A = 60 it is 15 at t = 0.5 and 30
                    // at the end.
                    var sin_1 = (A / 4) * Math.Sin(Math.PI * ((pointY / B) + 1.5)) + (A / 4);

                    listPointsTop.Add(new Point2D(tempPointX + R + pointY, -R - sin_1));
                }
                // This fixed corner pins the flat section at depth A/2 + R even when the step does
                // not divide B and the ramp stops short.
                listPointsTop.Add(new Point2D(tempPointX + R + B + C, (-A / 2) - R));
                for (int pointY = intervalloFori; pointY <= B; pointY += intervalloFori)
                {
                    var sin_1 = (A / 4) * Math.Sin(Math.PI * ((pointY / B) + 1.5)) + (A / 4);

                    listPointsTop.Add(new Point2D(tempPointX + R + B + C + pointY, (-A / 2) - R + sin_1));
                }

                //creazione dei punti bottom
                List<Point2D> listPointsBottom = new List<Point2D>();

                // The lower edge is traced right to left, at +R out to A/2 + R, so that after the
                // upper edge the points walk the outline in one direction.
                listPointsBottom.Add(new Point2D(tempPointX + R + (2 * B) + C, R));

                for (int pointY = intervalloFori; pointY <= B; pointY += intervalloFori)
                {
                    var sin_1 = (A / 4) * Math.Sin(Math.PI * ((pointY / B) + 1.5)) + (A / 4);
                    listPointsBottom.Add(new Point2D(tempPointX + R + (2 * B) + C - pointY, R + sin_1));
                }
                listPointsBottom.Add(new Point2D(tempPointX + R + B, (A / 2) + R));

                for (int pointY = intervalloFori; pointY <= B; pointY += intervalloFori)
                {
                    var sin_1 = (A / 4) * Math.Sin(Math.PI * ((pointY / B) + 1.5)) + (A / 4);
                    listPointsBottom.Add(new Point2D(tempPointX + R + B - pointY, (A / 2) + R - sin_1));
                }

                //disegno top
                if (listPointsTop != null && listPointsTop.Count > 0 &&
                    listPointsBottom != null && listPointsBottom.Count > 0)
                {
                    #region TOP

                    var regionTop = new MacroRegion(PartPlane.FrontWeb, OriginType.Default);

                    //Prima riga dall'inizio(elimino R) a metà asola(non elimino R)

                    for (int i = 1; i < listPointsTop.Count; i++)
                    {
                        regionTop.DrawLine(
                            listPointsTop[i - 1],
                            listPointsTop[i]
                        );
                    }
                    if (R != 0)
                    {
                        // When the step divides B, this arc joins (x + R + 2B + C, -R) to (x + R +
                        // 2B + C, R), a chord of 2R with radius R, so it is a half circle.
                        regionTop.DrawArc(
                            listPointsTop[listPointsTop.Count - 1],
                            listPointsBottom[0],
                            R, false);
                    }
                    else
                    {
                        regionTop.DrawLine(
                            listPointsTop[listPointsTop.Count - 1],
                            listPointsBottom[0]
                        );
                    }

                    //seconda riga da metà asola alla fine(non elimino R)
                    for (int i = 1; i < listPointsBottom.Count; i++)
                    {
                        regionTop.DrawLine(
                            listPointsBottom[i - 1],
                            listPointsBottom[i]
                        );
                    }
                    if (listPointsBottom.Count == listPointsBottom.Count)
                    {
                        if (R != 0)
                        {
                            // The second half circle returns from the end of the lower edge to the
                            // first upper point (x + R, -R), closing the region.
                            regionTop.DrawArc(
                                listPointsBottom[listPointsBottom.Count - 1],
                                listPointsTop[0],
                                R, false);
                        }
                        else
                        {
                            regionTop.DrawLine(
                                listPointsBottom[listPointsBottom.Count - 1],
                                listPointsTop[0]
                            );
                        }
                    }

                    regions.Add(regionTop);

                    #endregion
                }
                // With the sample values each slot takes 2B + C + 2R = 210, and E = 0 adds a gap
                // of C = 80, so slots begin at x = 70, 360, 650 and so on.
                tempPointX = tempPointX + (2 * B) + C + lenghtPunchZone + (2 * R);
            }
        }
        // -------------------------------------------
    }
}
