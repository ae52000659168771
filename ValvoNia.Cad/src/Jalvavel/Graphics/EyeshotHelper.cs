/*
 * Wraps Eyeshot solid operations for the CAD model: differences, intersections, unions, plane cuts
 * and sections, plus conversions between Eyeshot entities and the program's own geometry and mesh
 * types. The main path starts in GetSolidByRemove taking SolidData. It sorts each tool by element
 * subtype into an intersection, an index-paired difference, or a plain subtraction, and
 * GetMeshByRemove and Remove wrap its result as a Mesh or MeshData. When the library returns no
 * solid, single-tool subtractions retry with a slightly enlarged tool; when it returns several
 * pieces, they keep the largest by mesh volume. The boolean helpers generally work on a clone of
 * the base solid and rethrow library exceptions as GraphicException tagged BooleanOperation.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Color = System.Drawing.Color;
using SGC = ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Graphics
{
    /// <summary>
    /// Classe di supporto per <seealso cref="devDept.Eyeshot"/>
    /// </summary>
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Restituisce un nuovo solido rimuovendo i solidi inseriti con <b>removeSolidDataList</b> sulla base del solido inserito con <b>baseSolidData</b>
        /// </summary>
        /// <param name="baseSolidData">solido base su cui verranno effettuate le operazioni di rimozione dei solidi</param>
        /// <param name="removeSolidDataList">lista di solidi da rimuovere</param>
        /// <param name="keepColors">Mantenere i colori originali (true) o mantenere il colore del solido base (false)</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns></returns>
        public static Solid GetSolidByRemove(SolidData baseSolidData, List<SolidData> removeSolidDataList, bool keepColors = false)
        {
            // Both the wrapper and its inner Solid must be present; a null wrapper or a null Solid
            // raises the same ArgumentNullException.
            if (baseSolidData == null || baseSolidData.Solid == null) { throw new ArgumentNullException(nameof(baseSolidData)); }
            if (removeSolidDataList == null) { throw new ArgumentNullException(nameof(removeSolidDataList)); }

            // Only the first 3D solid extracted from the base is processed; any further solids in
            // solidList are ignored, and an empty or null list makes the method return null at the
            // end.
            List<Solid> solidList = baseSolidData.Solid.GetSolids3D();
            if (solidList != null && solidList.Count > 0)
            {
                // The working solid is a clone, so the base SolidData's solid is not changed by
                // the subtractions below.
                Solid result = (Solid)solidList[0].Clone();
                Solid solidToRemove = null;

                // When ItemData is null the base counts as not deformed; this flag decides whether
                // default contour tools reshape the result directly or are only stored for later
                // pairing with outline tools.
                bool allContoursAreDeformed = baseSolidData.ItemData == null ? false : baseSolidData.ItemData.Deformation == Jalvavel.Graphics.DeformationState.Deformed;//1.INT

                //eseguo tutte le sottrazioni    
                List<Solid> DEFContours = new List<Solid>();
                // Holds every outline tool seen while the base is deformed; its Count serves as
                // the running index into DEFContours, so the n-th outline tool pairs with the n-th
                // default contour intersection.
                List<Solid> DEFContoursDiff = new List<Solid>();
                List<Solid> normalSolids = new List<Solid>();
                // List order matters: a default contour tool must appear before the outline tool
                // it is meant to pair with, because the pairing looks only at intersections
                // already collected.
                foreach (SolidData removeDataItem in removeSolidDataList)
                {
                    if (removeDataItem.Solid != null)
                    {
                        List<Solid> removeSolidList = removeDataItem.Solid.GetSolids3D();
                        if (removeSolidList != null && removeSolidList.Count > 0)
                        {
                            foreach (Solid other in removeSolidList)
                            {
                                // Tools whose SolidData has no ElementData are skipped entirely:
                                // they are neither applied nor queued as plain subtractions.
                                if (removeDataItem.ElementData != null)
                                {
                                    if (removeDataItem.ElementData.Subtype == ElementSubtype.DefaultContourTooling) //FRESATURE
                                    {
                                        // Computes the overlap between the current result and the
                                        // tool; if they do not intersect, GetSolidByIntersection
                                        // returns the tool solid itself, and that is what gets
                                        // stored and possibly used.
                                        solidToRemove = EyeshotHelper.GetSolidByIntersection(result, other, keepColors);
                                        DEFContours.Add(solidToRemove);
                                    }
                                    else if (removeDataItem.ElementData.Subtype == ElementSubtype.OutlineContourTooling) //RITAGLI
                                    {
                                        if (allContoursAreDeformed == false)//1.INT
                                        {
                                            // For a non-deformed base the outline tool itself
                                            // becomes solidToRemove, so the check below replaces
                                            // the working result with a clone of the tool solid.
                                            solidToRemove = other;
                                        }
                                        else // SE E' DEFORMATO DEVO TAGLIARE LA DIFFERENZA DI TUTTI I DEFORMATI, PER IL RITAGLIO CORRENTE
                                        {
                                            // Pairing example: with two stored contour
                                            // intersections A and B, the first outline tool sees
                                            // DEFContoursDiff.Count 0 and uses A, the second uses
                                            // B, and a third finds index 2 outside the list and
                                            // computes nothing new.
                                            if (DEFContours.Count > 0)
                                            {
                                                int currentIndex = DEFContoursDiff.Count;
                                                if (currentIndex < DEFContours.Count)
                                                {
                                                    Solid defContour = DEFContours[currentIndex];
                                                    // The three-solid overload subtracts this outline
                                                    // tool from the stored contour intersection and then
                                                    // cuts the resulting pieces out of a clone of the
                                                    // current result.
                                                    solidToRemove = EyeshotHelper.GetSolidByRemoveDifference(result, defContour, other);
                                                }
                                            }
                                            // The counter advances even when no contour was
                                            // available, so later outline tools keep their
                                            // position in the pairing.
                                            DEFContoursDiff.Add(other);
                                        }
                                    }
                                    else
                                    {
                                        // Tool subtypes other than the two contour kinds are
                                        // collected here and subtracted only after every contour
                                        // tool has been applied.
                                        normalSolids.Add(other);
                                    }

                                    if (solidToRemove != null)
                                    {
                                        // With a deformed base a default contour tool does not
                                        // change the result here; its intersection is only kept in
                                        // DEFContours for the outline tool paired with it later.
                                        if (allContoursAreDeformed == false || removeDataItem.ElementData.Subtype != ElementSubtype.DefaultContourTooling)//1.INT
                                        {
                                            result = (Solid)solidToRemove.Clone();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // PER ULTIMI ESEGUO LE SOTTRAZIONI DEI SOLIDI DEFORMATI O NON
                if (normalSolids != null && normalSolids.Count > 0)
                {
                    // Subtracts the collected solids one after another from the result built so
                    // far, through the List overload and then the single-tool overload.
                    solidToRemove = EyeshotHelper.GetSolidByRemove(result, normalSolids, keepColors);
                    if (solidToRemove != null)
                    {
                        result = (Solid)solidToRemove.Clone();
                    }
                }
                // The returned solid is either the clone of the base's first solid or a result of
                // the operations above; null is returned only when the base yields no 3D solid.
                return result;
            }
            return null;
        }

        /// <summary>
        /// Restituisce un nuovo solido rimuovendo i solidi inseriti con <b>removeSolidList</b> sulla base del solido inserito con <b>baseSolid</b>
        /// </summary>
        /// <param name="baseSolid">solido base su cui verranno effettuate le operazioni di rimozione dei solidi</param>
        /// <param name="removeSolidList">lista di solidi da rimuovere</param>
        /// <param name="keepColors">Mantenere i colori originali (true) o mantenere il colore del solido base (false)</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns></returns>
        public static Solid GetSolidByRemove(this Solid baseSolid, List<Solid> removeSolidList, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (removeSolidList == null) { throw new ArgumentNullException(nameof(removeSolidList)); }

            // Each removal receives the previous step's output, so an empty list returns a plain
            // clone of the base, and a tool that removes nothing leaves the running result as it
            // was.
            Solid result = (Solid)baseSolid.Clone();

            foreach (Solid other in removeSolidList)
            {
                // Each call clones its input again, and any GraphicException from a single removal
                // aborts the whole sequence.
                result = EyeshotHelper.GetSolidByRemove(result, other, keepColors);
            }
            return result;
        }

        /// <summary>
        /// Restituisce un nuovo solido rimuovendo il solido inserito con <b>removeSolid</b> sulla base del solido inserito con <b>baseSolid</b>
        /// </summary>
        /// <param name="baseSolid">solido base su cui verrà effettuata l'operazione di rimozione del solido</param>
        /// <param name="removeSolid">solido da rimuovere</param>
        /// <param name="keepColors">Mantenere i colori originali (true) o mantenere il colore del solido base (false)</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <returns></returns>
        public static Solid GetSolidByRemove(this Solid baseSolid, Solid removeSolid, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (removeSolid == null) { throw new ArgumentNullException(nameof(removeSolid)); }

            // The caller's baseSolid is never handed to the library; only this clone is.
            Solid result = (Solid)baseSolid.Clone();
            Solid[] diffSolids = null;

            //eseguo la pulizia di removeSolid impostando un colore temporaneo
            var baseRGB = removeSolid.Color;
            // The tool's original colour is saved as an ARGB integer so it can be written back to
            // the tool and to the faces the tool carved after the temporary colour has served its
            // purpose.
            int baseArgb = baseRGB.ToArgb();
            // The tool is painted with this temporary marker colour so that, after the difference,
            // the faces coming from the tool can be told apart from the base's faces by exact ARGB
            // comparison.
            var pulitura = Color.FromArgb(10, 127, 63, 0);

            removeSolid.Color = pulitura;

            try
            {
                // The difference runs on a worker thread so it can be given a time limit; the
                // lambda writes into the captured diffSolids, which is read after Wait returns
                // true.
                var bTask = Task.Run(() =>
                {
                    return diffSolids = Solid.Difference(result, removeSolid, keepColors, 0);
                });

                // A timeout throws a plain Exception, which the catch at the end of the method
                // turns into a GraphicException with BooleanOperation.
                if (!bTask.Wait(TimeSpan.FromSeconds(3)))
                    throw new Exception("Errore nella rimozione, operazione annullata per #TimeOut sulla Sottrazione");

                // An empty or null result usually means the library could not resolve coincident
                // faces, so the tool is enlarged slightly and the difference is tried once more
                // with a longer time limit.
                if (diffSolids == null || diffSolids.Length == 0 || diffSolids[0] == null)
                {
                    var removeSolid2 = (Solid)removeSolid.Clone();///tool

                    // Scaling is done about the centre of the base's bounding box: for a base from
                    // 0 to 10 the centre is 5, and a tool point at 10 moves to 5 + 5 × 1.0001 =
                    // 10.0005, just past the coincident face.
                    Point3D center = (result.BoxMin + result.BoxMax) / 2;
                    Transformation tRm = new Translation(center.X, center.Y, center.Z) *
                    new Scaling(1.0001, 1.0001, 1.0001) *
                    new Translation(-center.X, -center.Y, -center.Z); //10000 Intersection errors if cavity size is < 0.001

                    // Only the clone is transformed; the tool passed in keeps its geometry, so
                    // callers can reuse it.
                    removeSolid2.TransformBy(tRm);

                    var tTask = Task.Run(() =>
                    {
                        return diffSolids = Solid.Difference(result, removeSolid2, keepColors, 0);
                    });

                    if (!tTask.Wait(TimeSpan.FromSeconds(5)))
                        throw new Exception("Errore nella rimozione, operazione annullata per #TimeOut sulla Sottrazione");
                }

                // If both attempts still give no solid, result stays the untouched clone of the
                // base.
                if (diffSolids != null && diffSolids.Length != 0 && diffSolids[0] != null)
                {
                    if (diffSolids.Length == 1)
                    {
                        result = diffSolids[0];
                    }
                    else
                    {
                        // When the difference splits the solid into pieces, the piece with the
                        // largest mesh volume is kept; starting at -1 lets any volume, even zero,
                        // replace the initial value.
                        int currentIndex = -1;
                        double maxVolume = -1;
                        try
                        {
                            for (int i = 0; i < diffSolids.Length; i++)
                            {
                                // Each piece is meshed only to measure its volume; the kept solid
                                // is the original piece, not the mesh.
                                Mesh mesh = diffSolids[i].ConvertToMesh();
                                if (mesh != null)
                                {
                                    VolumeProperties vp = new VolumeProperties(mesh.Vertices, mesh.Triangles);
                                    if (vp != null)
                                    {
                                        if (vp.Volume > maxVolume)
                                        {
                                            currentIndex = i;
                                            maxVolume = vp.Volume;
                                        }
                                    }
                                }
                            }
                        }
                        catch (devDept.Eyeshot.EyeshotException ex)
                        {
                            // This GraphicException passes through the finally block and is then
                            // caught by the outer catch, which wraps it again as a
                            // BooleanOperation error.
                            throw new GraphicException(EntityErrorType.MeshConversion, ex, string.Empty);
                        }
                        finally
                        {
                            // Runs even after a conversion failure, so the largest piece found
                            // before the failure, if any, is still assigned to result.
                            if (currentIndex > -1)
                            {
                                Solid maxSolid = diffSolids[currentIndex];
                                if (maxSolid != null)
                                {
                                    result = maxSolid;
                                }
                            }
                        }
                    }

                    if (result != null)
                    {
                        // The surviving solid takes the base's EntityData, so metadata follows the
                        // base rather than the tool.
                        result.EntityData = baseSolid.EntityData;
                        foreach (Solid.Portion portion in result.Portions)
                        {
                            Color portionColor = portion.Color;
                            // Portions whose colour is not exactly the marker colour come from the
                            // base and keep their own colour and data.
                            if (portionColor.ToArgb() != pulitura.ToArgb())
                            {
                                continue;
                            }
                            // Faces carved by the tool get back the tool's original colour and
                            // take the tool's EntityData, so they can be traced to the tool that
                            // made them.
                            portion.Color = Color.FromArgb(baseArgb);
                            portion.EntityData = removeSolid.EntityData;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }

            // On normal completion the tool's original colour is written back, since it was
            // changed in place at the start of the method.
            removeSolid.Color = Color.FromArgb(baseArgb);
            return result;
        }

        /// <summary>
        /// Restituisce la mesh costruita dalla rimozione dei volumi ottenuti dai solidi inseriti con il SolidData contenuto in <b>removeSolidDataList</b>
        /// per differenza al solido ottenuto dal SolidData inserito con <b>baseSolidData</b>
        /// </summary>
        /// <param name="baseSolidData">solido base su cui verranno effettuate le operazioni di rimozione dei solidi</param>
        /// <param name="removeSolidDataList">lista di solidi da rimuovere</param>
        /// <param name="keepColors">Mantenere i colori originali (true) o mantenere il colore del solido base (false)</param>
        /// <exception cref="ArgumentNullException">lanciata quando i parametri inseriti sono <c>null</c></exception>
        /// <returns></returns>
        public static Mesh GetMeshByRemove(SolidData baseSolidData, List<SolidData> removeSolidDataList, bool keepColors = false)
        {
            if (baseSolidData == null) { throw new ArgumentNullException(nameof(baseSolidData)); }
            if (removeSolidDataList == null) { throw new ArgumentNullException(nameof(removeSolidDataList)); }

            // Builds the solid through the SolidData overload, so the same subtype rules and tool
            // ordering apply.
            Solid solid = EyeshotHelper.GetSolidByRemove(baseSolidData, removeSolidDataList, keepColors);
            // A null solid, which happens when the base yields no 3D solid, gives a null mesh
            // instead of a conversion.
            if (solid != null) { return ToMesh(solid, true); }
            return null;
        }

        /// <summary>
        /// Restituisce un nuovo MeshData contenente il solido ottenuto con i parametri inseriti
        /// </summary>
        /// <param name="baseSolidData">solido base su cui verranno effettuate le operazioni di rimozione dei solidi</param>
        /// <param name="removeSolidDataList">lista di solidi da rimuovere dal solido base</param>
        /// <param name="keepColors">Mantenere i colori originali (true) o mantenere il colore del solido base (false)</param>
        /// <returns></returns>
        public static MeshData Remove(SolidData baseSolidData, List<SolidData> removeSolidDataList, bool keepColors = false)
        {
            if (baseSolidData == null) { throw new ArgumentNullException(nameof(baseSolidData)); }
            if (removeSolidDataList == null) { throw new ArgumentNullException(nameof(removeSolidDataList)); }

            // Null from the mesh step propagates as a null MeshData rather than an empty one.
            Mesh resultMesh = EyeshotHelper.GetMeshByRemove(baseSolidData, removeSolidDataList, keepColors);

            if (resultMesh != null)
            {
                return new MeshData(resultMesh);
            }
            return null;
        }

        /// <summary>
        /// Restituisce un solido ottenuto sottraendo <b>removeSolid</b> da <b>baseSolid</b>, conserva il colore e i dati di <b>baseSolid</b>
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="removeSolid"></param>
        /// <param name="keepColors">Conservare i colori di ogni faccia del solido risultante dall'unione (true) o mantenere un solo colore e utilizzare il colore di <b>baseSolid</b> (false)</param>
        /// <returns>Il solido ottenuto dalla sottrazione di removeSolid da baseSolid</returns>
        public static Solid GetSolidByRemoveDifference(Solid baseSolid, Solid removeSolid, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (removeSolid == null) { throw new ArgumentNullException(nameof(removeSolid)); }

            // Unlike the other removal helpers, this one returns, when the difference can be
            // computed, roughly the part of the base that overlaps the tool, because the pieces of
            // base minus tool are later cut back out of the base.
            Solid result = (Solid)baseSolid.Clone();
            Solid[] solidDifference = null;
            try
            {
                // The first step computes base minus tool; these pieces are what lies outside the
                // tool.
                solidDifference = Solid.Difference(result, removeSolid, keepColors, 0);
                if (solidDifference == null || solidDifference.Length == 0 || solidDifference[0] == null)
                {
                    Solid removeSolid1 = (Solid)removeSolid.Clone();///tool

                    // Fallback: the tool clone is scaled by 1.0001 about the base's box centre,
                    // the same small growth used in the single removal, to break coincident faces.
                    Point3D center = (result.BoxMin + result.BoxMax) / 2;
                    Transformation t = new Translation(center.X, center.Y, center.Z) *
                        new Scaling(1.0001, 1.0001, 1.0001) *
                        new Translation(-center.X, -center.Y, -center.Z); //10000 Intersection errors if cavity size is < 0.001

                    removeSolid1.TransformBy(t);

                    // The base is intersected with the enlarged tool; if they overlap, that
                    // overlap is grown again by the same transformation and subtracted, otherwise
                    // the enlarged tool is subtracted directly.
                    Solid[] intersection = Solid.Intersection(result, removeSolid1, 0);
                    if (intersection != null && intersection.Length != 0)
                    {
                        // Applying t to the intersection enlarges it about the base's centre a
                        // second time, so it slightly overshoots the faces it shares with the
                        // base.
                        intersection[0].TransformBy(t);
                        solidDifference = Solid.Difference(result, intersection[0], 0);
                    }
                    else
                    {
                        solidDifference = Solid.Difference(result, removeSolid1, 0);
                    }
                }
                if (solidDifference != null && solidDifference.Length != 0 && solidDifference[0] != null)
                {
                    // Subtracting every outside piece from the base clone leaves the overlapping
                    // region; a piece whose subtraction gives no solid is skipped and the result
                    // stays as it was.
                    foreach (Solid difference in solidDifference)
                    {
                        Solid[] solids = Solid.Difference(result, difference, keepColors, 0);
                        if (solids != null && solids.Length != 0 && solids[0] != null)
                        {
                            result = solids[0];
                        }
                    }
                }
                else
                {
                    // When no difference can be found, the tool instance passed in is itself
                    // returned and recoloured with the base's colour method and colour, so the
                    // caller's removeSolid object changes colour.
                    result = removeSolid;
                    result.ColorMethod = baseSolid.ColorMethod;
                    result.Color = baseSolid.Color;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// Restituisce un solido ottenuto sottraendo <b>removeSolid</b> da <b>differenceSolid</b>, conserva il colore e i dati di <b>differenceSolid</b>
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="differenceSolid"></param>
        /// <param name="removeSolid"></param>
        /// <param name="keepColors">Conservare i colori di ogni faccia del solido risultante dall'unione (true) o mantenere un solo colore e utilizzare il colore di <b>baseSolid</b> (false)</param>
        /// <returns>Il solido ottenuto dalla sottrazione di removeSolid da baseSolid</returns>
        public static Solid GetSolidByRemoveDifference(Solid baseSolid, Solid differenceSolid, Solid removeSolid, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (differenceSolid == null) { throw new ArgumentNullException(nameof(differenceSolid)); }
            if (removeSolid == null) { throw new ArgumentNullException(nameof(removeSolid)); }

            // The result starts as a clone of baseSolid, while differenceSolid and removeSolid
            // supply the region to cut out of it.
            Solid result = (Solid)baseSolid.Clone();
            Solid[] solidDifference = null;
            try
            {
                // First computes differenceSolid minus removeSolid; the pieces found here are cut
                // out of the base below.
                solidDifference = Solid.Difference(differenceSolid, removeSolid, keepColors, 0);

                // Unlike the two-solid overload, the fallback here scales by 1.01 about the tool's
                // own box centre, a hundred times the 1.0001 growth used there.
                if (solidDifference == null || solidDifference.Length == 0 || solidDifference[0] == null)
                {
                    Solid removeSolid1 = (Solid)removeSolid.Clone();///tool

                    Point3D center = (removeSolid.BoxMin + removeSolid.BoxMax) / 2;
                    Transformation t = new Translation(center.X, center.Y, center.Z) *
                        new Scaling(1.01, 1.01, 1.01) *
                        new Translation(-center.X, -center.Y, -center.Z); //10000 Intersection errors if cavity size is < 0.001

                    removeSolid1.TransformBy(t);

                    // The enlarged tool is intersected with differenceSolid; the overlap is
                    // subtracted first, and only if that also yields nothing is the enlarged tool
                    // subtracted directly.
                    Solid[] intersection = Solid.Intersection(differenceSolid, removeSolid1, keepColors, 0);

                    if (intersection != null && intersection.Length != 0)
                    {
                        solidDifference = Solid.Difference(differenceSolid, intersection[0], keepColors, 0);
                        if (solidDifference == null || solidDifference.Length == 0 || solidDifference[0] == null)
                        {
                            solidDifference = Solid.Difference(differenceSolid, removeSolid1, keepColors, 0);
                        }
                    }
                }

                // If every attempt yields nothing, no cut is made and result stays the clone of
                // the base.
                if (solidDifference != null && solidDifference.Length != 0 && solidDifference[0] != null)
                {
                    foreach (Solid sd in solidDifference)
                    {
                        // Each piece is cloned so the growing below never alters the pieces in
                        // solidDifference.
                        Solid toolSolid = (Solid)sd.Clone();
                        Point3D center = (sd.BoxMin + sd.BoxMax) / 2;
                        Transformation t = new Translation(center.X, center.Y, center.Z) *
                            new Scaling(1.01, 1.01, 1.01) *
                            new Translation(-center.X, -center.Y, -center.Z); //10000 Intersection errors if cavity size is < 0.001
                        // Each piece gets at most 10 subtraction attempts, and it stops at the
                        // first one that returns a solid.
                        bool done = false;
                        int tries = 0;

                        do
                        {
                            // The scaling is applied before every attempt and builds up: a piece
                            // spanning 0 to 20 with centre 10 reaches 20.1 on the first try and
                            // about 20.201 on the second, since the factor becomes 1.01 to the
                            // power of the attempt count.
                            toolSolid.TransformBy(t);
                            Solid[] solidsResult = Solid.Difference(result, toolSolid, keepColors, 0);

                            if (solidsResult != null && solidsResult.Length != 0 && solidsResult[0] != null)
                            {
                                done = true;

                                // A single piece becomes the new result; several pieces are
                                // reduced to the one with the largest mesh volume, as in the
                                // single removal.
                                if (solidsResult.Length == 1)
                                {
                                    result = solidsResult[0];
                                }
                                else
                                {
                                    int currentIndex = -1;
                                    double maxVolume = -1;

                                    try
                                    {
                                        for (int i = 0; i < solidsResult.Length; i++)
                                        {
                                            Mesh mesh = solidsResult[i].ConvertToMesh();
                                            if (mesh != null)
                                            {
                                                VolumeProperties vp = new VolumeProperties(mesh.Vertices, mesh.Triangles);
                                                if (vp != null)
                                                {
                                                    if (vp.Volume > maxVolume)
                                                    {
                                                        currentIndex = i;
                                                        maxVolume = vp.Volume;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // If meshing fails, the first piece is used instead of
                                        // raising an error, unlike the single removal, which
                                        // throws on a mesh conversion failure.
                                        currentIndex = 0;
                                    }
                                    finally
                                    {
                                        if (currentIndex > -1)
                                        {
                                            Solid maxSolid = solidsResult[currentIndex];
                                            if (maxSolid != null)
                                            {
                                                result = maxSolid;
                                            }
                                        }
                                    }
                                }
                            }

                            // When all 10 attempts fail, this piece leaves result unchanged and
                            // the loop moves on to the next piece.
                            tries++;
                        }
                        while (tries < 10 && !done);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Restituisce un'array contente tutti i solidi ottenuti dalla rimozione di <b>removeSolid</b> da <b>baseSolid</b>, se non ci sono intersezioni restituisce <c>null</c>
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="removeSolid"></param>
        /// <param name="keepColors"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">lanciata quando uno dei parametri inseriti è <c>null</c></exception>
        public static Solid[] GetSolidsByRemove(Solid baseSolid, Solid removeSolid, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (removeSolid == null) { throw new ArgumentNullException(nameof(removeSolid)); }

            //effettuo copia dei solidi
            Solid result = (Solid)baseSolid.Clone();

            try
            {
                // Returns the library's array as is, so the caller gets every piece and must
                // handle a null or empty result when nothing is removed.
                return Solid.Difference(result, removeSolid, keepColors, 0);
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
        }

        /// <summary>
        /// Restituisce la lista di tutti i solidi ottenuti dalla rimozione di un'insieme di solidi <b>removeSolidList</b> da <b>baseSolid</b>, se non ci sono intersezioni restituisce <c>null</c>
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="removeSolidList"></param>
        /// <param name="keepColors"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">lanciata quando uno dei parametri inseriti è <c>null</c></exception>
        public static List<Solid> GetSolidsByRemove(Solid baseSolid, List<Solid> removeSolidList, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (removeSolidList == null) { throw new ArgumentNullException(nameof(removeSolidList)); }

            //effettuo copia dei solidi
            Solid result = (Solid)baseSolid.Clone();
            // Holds the pieces the base has been split into so far; it starts with a single clone
            // of the base.
            List<Solid> currentSolidList = new List<Solid>();
            try
            {
                currentSolidList.Add(result);
                Tuple<Solid, Solid[]> tuple = null;
                // Tools are applied in list order, and each tool cuts at most one piece.
                foreach (Solid removeSolid in removeSolidList)
                {
                    tuple = null;
                    foreach (Solid other in currentSolidList)
                    {
                        // Only the first piece, in list order, that the tool intersects is chosen;
                        // other pieces the same tool also touches are left uncut.
                        Solid[] intersections = Solid.Intersection(other, removeSolid);

                        if (intersections != null && intersections.Length > 0)
                        {
                            tuple = new Tuple<Solid, Solid[]>(other, Solid.Difference(other, removeSolid, keepColors));
                            break;
                        }
                    }

                    // A tool that intersects no current piece changes nothing.
                    if (tuple != null)
                    {
                        // The cut piece is replaced by its difference pieces at the end of the
                        // list, which changes the order in which later tools find pieces; for
                        // example, pieces [P0, P1] with P0 cut into Q0 and Q1 become [P1, Q0, Q1].
                        currentSolidList.Remove(tuple.Item1);

                        if (tuple.Item2 != null)
                        {
                            currentSolidList.AddRange(tuple.Item2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            return currentSolidList;
        }

        /// <summary>
        /// Restituisce il solido ricavato effettuando l'intersezione tra i solidi inseriti
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="otherSolid"></param>
        /// <param name="keepColors"></param>
        /// <returns></returns>
        public static Solid GetSolidByIntersection(Solid baseSolid, Solid otherSolid, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (otherSolid == null) { throw new ArgumentNullException(nameof(otherSolid)); }

            Solid result = (Solid)baseSolid.Clone();

            try
            {
                // Only the first intersection piece is used, recoloured with the base's colour
                // method and colour.
                Solid[] intersection = Solid.Intersection(result, otherSolid, keepColors, 0);
                if (intersection != null && intersection.Length > 0)
                {
                    result = intersection[0];
                    result.ColorMethod = baseSolid.ColorMethod;
                    result.Color = baseSolid.Color;
                }
                else
                {
                    // With no overlap, the other solid instance itself is returned, not a clone
                    // and not recoloured; the SolidData removal path relies on this value when a
                    // contour tool misses the base.
                    result = otherSolid;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }

            return result;
        }

        /// <summary>
        /// restituisce il risultato dell'Union tra 2 solids, se è possibile eseguirla
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="otherSolid"></param>
        /// <param name="result"></param>
        /// <param name="keepColors"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="baseSolid"/> o <paramref name="otherSolid"/> è <c>null</c></exception>
        /// <returns></returns>
        public static bool GetSolidByUnion(Solid baseSolid, Solid otherSolid, out Solid result, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (otherSolid == null) { throw new ArgumentNullException(nameof(otherSolid)); }

            // The flag is true only when the union gives exactly one solid; two disjoint inputs
            // that come back as separate pieces give false.
            bool res = false;

            Solid baseClone = (Solid)baseSolid.Clone();
            try
            {
                Solid[] unions = Solid.Union(baseClone, otherSolid, keepColors);
                if (unions != null && unions.Length == 1)
                {
                    res = true;
                    baseClone = unions[0];
                    baseClone.ColorMethod = baseSolid.ColorMethod;
                    baseClone.Color = baseSolid.Color;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            // On false, result is the unchanged clone of the base, so callers always get a usable
            // solid as well as the flag.
            result = baseClone;
            return res;
        }

        /// <summary>
        /// Restituisce il risultato dell'Union tra i solidi inseriti
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="otherSolid"></param>
        /// <param name="keepColors"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="baseSolid"/> o <paramref name="otherSolid"/> è <c>null</c></exception>
        /// <returns></returns>
        public static Solid GetSolidByUnion(Solid baseSolid, Solid otherSolid, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (otherSolid == null) { throw new ArgumentNullException(nameof(otherSolid)); }

            Solid baseClone = (Solid)baseSolid.Clone();
            try
            {
                Solid[] unions = Solid.Union(baseClone, otherSolid, keepColors);
                // Unlike the bool overload, the first piece is accepted even when the union
                // returns several, and any other pieces are dropped.
                if (unions != null && unions.Length > 0)
                {
                    baseClone = unions[0];
                    baseClone.ColorMethod = baseSolid.ColorMethod;
                    baseClone.Color = baseSolid.Color;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            return baseClone;
        }

        /// <summary>
        /// restituisce il risultato dell'unione tra tutti i solidi inclusi nella lista
        /// </summary>
        /// <param name="solids"></param>
        /// <param name="result"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="solids"/> è <c>null</c></exception>
        /// <exception cref="GraphicException">lanciata quando si verifica una <seealso cref="EntityErrorType.BooleanOperation"/></exception>
        /// <returns></returns>
        public static bool GetSolidByUnion(List<Solid> solids, out Solid result)
        {
            if (solids == null) { throw new ArgumentNullException(nameof(solids)); }

            bool res = false;
            // Clone of the first solid, used as the result when the union gives no solid; the
            // first solid also supplies the colour of a successful union.
            Solid current = (Solid)solids[0].Clone();
            try
            {
                // The whole list goes to the library in one call, and only the first piece of its
                // output is returned.
                Solid[] unions = Solid.Union(solids);
                if (unions != null && unions.Length > 0)
                {
                    Solid union = unions[0];
                    res = true;
                    current = union;
                    current.ColorMethod = solids[0].ColorMethod;
                    current.Color = solids[0].Color;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            result = current;
            return res;
        }

        /// <summary>
        /// restituisce il Solido intersecato col <paramref name="plane"/> dato in input
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="plane"></param>
        /// <param name="keepColors"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="baseSolid"/> o <paramref name="plane"/> sono <c>null</c></exception>
        /// <exception cref="GraphicException">lanciata quando si verifica una <seealso cref="EntityErrorType.BooleanOperation"/></exception>
        /// <returns></returns>
        public static Solid CutSolidByPlane(Solid baseSolid, Plane plane, bool keepColors = false)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (plane == null) { throw new ArgumentNullException(nameof(plane)); }

            // Two clones are made: baseCloned is cut in place by CutBy, and result is the fallback
            // returned when the cut does not report Success.
            Solid result = (Solid)baseSolid.Clone();
            Solid baseCloned = (Solid)baseSolid.Clone();

            try
            {
                // Any outcome other than Success returns the uncut clone instead of raising an
                // error.
                if (baseCloned.CutBy(plane, keepColors) == booleanFailureType.Success)
                {
                    result = baseCloned;
                    result.ColorMethod = baseSolid.ColorMethod;
                    result.Color = baseSolid.Color;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// restituisce il Solido intersecato col <paramref name="plane"/> dato in input
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="plane"></param>
        /// <param name="keepColors"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="baseSolid"/> o <paramref name="plane"/> sono <c>null</c></exception>
        /// <exception cref="GraphicException">lanciata quando si verifica una <seealso cref="EntityErrorType.BooleanOperation"/></exception>
        /// <returns></returns>
        public static Solid CutSolidByPlane(Solid baseSolid, PlanarSurface plane, bool keepColors = false, double tolerance = 0.5)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (plane == null) { throw new ArgumentNullException(nameof(plane)); }

            // Uses only the surface's plane and delegates; a surface without a plane returns null,
            // not a clone.
            if (plane.Plane != null)
            {
                return EyeshotHelper.CutSolidByPlane(baseSolid, plane.Plane, keepColors);
            }
            return null;
        }

        /// <summary>
        /// restituisce il Solido intersecato nel piano della superficie data in input
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="plane"></param>
        /// <param name="keepColors"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="baseSolid"/> o <paramref name="plane"/> sono <c>null</c></exception>
        /// <exception cref="GraphicException">lanciata quando si verifica una <seealso cref="EntityErrorType.BooleanOperation"/></exception>
        /// <returns></returns>
        public static Solid CutSolidBySurface(Solid baseSolid, PlanarSurface plane, bool keepColors = false, double tolerance = 0.5)
        {
            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (plane == null) { throw new ArgumentNullException(nameof(plane)); }

            // Same pattern as the plane cut: on any outcome other than Success the uncut clone is
            // returned.
            Solid result = (Solid)baseSolid.Clone();
            Solid baseCloned = (Solid)baseSolid.Clone();

            try
            {
                // Unlike the delegating overload above, this passes the surface and the tolerance
                // straight to CutBy.
                if (baseCloned.CutBy(plane, tolerance, keepColors) == booleanFailureType.Success)
                {
                    result = baseCloned;
                    result.ColorMethod = baseSolid.ColorMethod;
                    result.Color = baseSolid.Color;
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// restituisce la lista dei contorni ottenuti intersecando il solido inserito con il piano
        /// </summary>
        /// <param name="baseSolid"></param>
        /// <param name="plane"></param>
        /// <exception cref="ArgumentNullException">lanciata quando <paramref name="baseSolid"/> o <paramref name="plane"/> sono <c>null</c></exception>
        /// <exception cref="GraphicException">lanciata quando si verifica una <seealso cref="EntityErrorType.BooleanOperation"/></exception>
        /// <returns></returns>
        public static List<List<ICurve>> GetSection(Solid baseSolid, Plane plane, double tolerance = 0.5)
        {
            List<List<ICurve>> result = null;

            if (baseSolid == null) { throw new ArgumentNullException(nameof(baseSolid)); }
            if (plane == null) { throw new ArgumentNullException(nameof(plane)); }

            Solid solidClone = (Solid)baseSolid.Clone();

            List<List<ICurve>> curveList = null;
            int index = -1;

            try
            {
                // The section is taken on the original baseSolid; a null or empty array makes the
                // method return null rather than an empty list.
                ICurve[] sectCurves = baseSolid.Section(plane, tolerance);
                if (sectCurves != null && sectCurves.Length > 0)
                {
                    curveList = new List<List<ICurve>>();
                    List<ICurve> curveGroup = new List<ICurve>();
                    // Consecutive line segments are grouped into loops in the order the library
                    // returns them; curves that are not lines are skipped and join no loop.
                    for (int i = 0; i < sectCurves.Length; i++)
                    {
                        if (!(sectCurves[i] is Line))
                        {
                            continue;
                        }

                        Line currentLine = (Line)sectCurves[i];
                        curveGroup.Add(currentLine);

                        // A loop closes when the current segment ends where the group's first
                        // segment starts, either exactly or within 0.001; a single segment never
                        // closes a loop on its own.
                        bool isClosed = curveGroup.Count > 1
                            && (curveGroup[0].StartPoint == currentLine.EndPoint
                            || Point3D.Distance(curveGroup[0].StartPoint, currentLine.EndPoint) < 0.001);

                        // The final segment also flushes the group even if it is still open, so an
                        // unclosed trailing chain is returned as a loop as well.
                        if (!isClosed && i != sectCurves.Length - 1)
                        {
                            continue;
                        }

                        curveList.Add(curveGroup);
                        CompositeCurve compositeCurve = new CompositeCurve(curveGroup);

                        // index marks the loop treated as outermost: the first loop is taken at
                        // first, and a later loop takes over only if its bounding box contains the
                        // current one on all three axes.
                        if (index == -1)
                        {
                            index = curveList.Count - 1;
                        }
                        else
                        {
                            // The current outer loop is rebuilt and regenerated with the same
                            // tolerance so both boxes are measured the same way before the
                            // comparison.
                            CompositeCurve maxCompositeCurve = new CompositeCurve(curveList[index]);

                            compositeCurve.Regen(tolerance);
                            maxCompositeCurve.Regen(tolerance);
                            // Example: a small hole loop L0 found first and then an outer loop L1
                            // whose box contains L0's box move index to 1; two loops side by side
                            // leave index on the first.
                            if ((compositeCurve.BoxMin.X <= maxCompositeCurve.BoxMin.X)
                                &&
                             (compositeCurve.BoxMin.Y <= maxCompositeCurve.BoxMin.Y)
                             &&
                             (compositeCurve.BoxMin.Z <= maxCompositeCurve.BoxMin.Z)
                             &&
                             (compositeCurve.BoxMax.X >= maxCompositeCurve.BoxMax.X)
                             &&
                             (compositeCurve.BoxMax.Y >= maxCompositeCurve.BoxMax.Y)
                             &&
                             (compositeCurve.BoxMax.Z >= maxCompositeCurve.BoxMax.Z)
                             )
                            {
                                index = curveList.Count - 1;
                            }
                        }

                        curveGroup = new List<ICurve>();
                    }

                    result = new List<List<ICurve>>();

                    // The outer loop is placed first in the result, followed by all other loops in
                    // the order they were found.
                    if (index > -1)
                    {
                        result.Add(curveList[index]);
                    }

                    for (int k = 0; k < curveList.Count; k++)
                    {
                        if (k == index)
                        {
                            continue;
                        }
                        result.Add(curveList[k]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.BooleanOperation, ex, string.Empty);
            }
            return result;
        }

        /// <summary>
        /// questo metodo serve per la generazione delle polyline delle lavorazioni di Gestione Processo FRESATURE
        /// </summary>
        /// <param name="plane">il piano su cui generare le polyline della lavorazione</param>
        /// <param name="solid">il solido da cui estrarle</param>
        /// <param name="precision">la precisione di calcolo</param>
        /// <returns></returns>
        public static List<Entity> ProjectTo(Plane plane, Solid solid, double precision = 0.000001)
        {
            // Keys are the merged, unique projected segments, and each value collects the segments
            // that were merged into that key; only the keys are returned.
            Dictionary<Line, List<Line>> polylines = new Dictionary<Line, List<Line>>();

            // extract all the unique segments of the solid
            foreach (var portion in solid.Portions)
            {
                for (int i = 0; i < portion.FaceCount; i++)
                {
                    // Only the outer loop of each face is used; the face's inner loops are
                    // discarded.
                    portion.GetFace(i, out var lp, out _, precision);
                    if (lp != null)
                    {
                        var lines = lp.GetIndividualCurves();

                        foreach (var l in lines)
                        {
                            // Each curve of the face outline is cast directly to Line.
                            var line = (Line)l;

                            // Projects both endpoints into the plane's 2D coordinates; segments
                            // that shrink to no more than precision, such as edges seen end-on,
                            // are dropped.
                            var startPt = plane.Project(line.StartPoint);
                            var endPt = plane.Project(line.EndPoint);
                            if (Point2D.Distance(startPt, endPt) > precision)
                            {
                                // The projected segment is placed on Z = 0, so the output lies in
                                // the XY plane of the plane's own coordinates.
                                var line2d = new Line(new Point3D(startPt.X, startPt.Y, 0), new Point3D(endPt.X, endPt.Y, 0));
                                // original becomes the dictionary key if the segment turns out
                                // unique, while line2d is stored in the value list; both are
                                // reversed together below, so they stay aligned.
                                var original = (line2d.Clone() as Line);
                                var unique = true;

                                // Each existing key is checked for a collinear overlap; once a key
                                // passes the direction and endpoint tests the loop stops, so a
                                // segment is merged into one key at most.
                                foreach (var k in polylines.Keys)
                                {
                                    var dir = (line2d.Direction.Clone() as Vector3D);
                                    var kdir = (k.Direction.Clone() as Vector3D);

                                    dir.Normalize();
                                    kdir.Normalize();

                                    // Directions are normalised copies compared with the ==
                                    // operator; segments that are neither parallel nor
                                    // anti-parallel to this key are skipped.
                                    if (dir != kdir && dir * -1 != kdir) { continue; }

                                    // An anti-parallel segment is reversed so its endpoints follow
                                    // the key's direction before the spans are compared.
                                    if (dir * -1 == kdir)
                                    {
                                        dir.Reverse(); line2d.Reverse(); original.Reverse();
                                    }

                                    // The segments must touch: at least one endpoint of either
                                    // must lie on the other within precision, otherwise this key
                                    // is skipped.
                                    if (!line2d.StartPoint.IsOnCurve(k, precision) && !line2d.EndPoint.IsOnCurve(k, precision) &&
                                        !k.StartPoint.IsOnCurve(line2d, precision) && !k.EndPoint.IsOnCurve(line2d, precision))
                                    { continue; }

                                    // The four candidate spans are the key itself, the new
                                    // segment, key start to new end, and new start to key end; the
                                    // key is changed in place to the longest of them, which is the
                                    // union of the two overlapping segments.
                                    var k0 = new Line(k.StartPoint, k.EndPoint);

                                    var l2 = new Line(line2d.StartPoint, line2d.EndPoint);
                                    var l3 = new Line(k.StartPoint, line2d.EndPoint);
                                    var l4 = new Line(line2d.StartPoint, k.EndPoint);

                                    // Example: key (0,0)-(5,0) and new (3,0)-(8,0) give lengths 5,
                                    // 5, 8 and 2, so the span l3 wins and the key becomes
                                    // (0,0)-(8,0).
                                    if (k0.Length() >= l2.Length() && k0.Length() >= l3.Length() && k0.Length() >= l4.Length())
                                    {
                                        k.StartPoint = (k0.StartPoint.Clone() as Point3D);
                                        k.EndPoint = (k0.EndPoint.Clone() as Point3D);
                                        polylines[k].Add(line2d);
                                        unique = false;
                                        break;
                                    }

                                    if (l2.Length() >= k0.Length() && l2.Length() >= l3.Length() && l2.Length() >= l4.Length())
                                    {
                                        k.StartPoint = (l2.StartPoint.Clone() as Point3D);
                                        k.EndPoint = (l2.EndPoint.Clone() as Point3D);
                                        polylines[k].Add(line2d);
                                        unique = false;
                                        break;
                                    }

                                    if (l3.Length() >= k0.Length() && l3.Length() >= l2.Length() && l3.Length() >= l4.Length())
                                    {
                                        k.StartPoint = (l3.StartPoint.Clone() as Point3D);
                                        k.EndPoint = (l3.EndPoint.Clone() as Point3D);
                                        polylines[k].Add(line2d);
                                        unique = false;
                                        break;
                                    }

                                    if (l4.Length() >= k0.Length() && l4.Length() >= l2.Length() && l4.Length() >= l3.Length())
                                    {
                                        k.StartPoint = (l4.StartPoint.Clone() as Point3D);
                                        k.EndPoint = (l4.EndPoint.Clone() as Point3D);
                                        polylines[k].Add(line2d);
                                        unique = false;
                                    }
                                    // This break is reached even when none of the four spans was
                                    // chosen, so the check never goes on to later keys.
                                    break;
                                }

                                // A merged segment adds no new key.
                                if (!unique) { continue; }

                                // Only unique segments longer than precision become new keys; the
                                // value list starts with the segment itself.
                                if (line2d.Length() > precision)
                                {
                                    polylines.Add(original, new List<Line> { line2d });
                                }
                            }
                        }
                    }
                }
            }

            // The returned entities are the merged key segments only, in the dictionary's
            // enumeration order.
            var result = new List<Entity>();

            // collect all the unique lines
            foreach (var line in polylines.Keys)
            {
                result.Add(line);
            }

            return result;
        }

        /// <summary>
        /// Crea un solido rettangolare quadrato con i valori della Bounding Box <paramref name="bbx3D"/>
        /// </summary>
        /// <param name="bbx3D"></param>
        /// <returns></returns>
        public static Solid CreateBox(SGC.BoundingBox3D bbx3D)
        {
            // Any zero or negative extent, or a null box, gives null instead of a degenerate
            // solid.
            if (bbx3D != null && bbx3D.Width > 0)
            {
                if (bbx3D.Depth > 0)
                {
                    if (bbx3D.Height > 0)
                    {
                        // The box is built from the three extents with one corner at the origin
                        // and is then moved so that corner sits on the bounding box's Min point.
                        Solid box = Solid.CreateBox(bbx3D.Width, bbx3D.Height, bbx3D.Depth);
                        box.Translate(bbx3D.Min.X, bbx3D.Min.Y, bbx3D.Min.Z);
                        return box;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// funzione che restituisce un solido estruso
        /// </summary>
        /// <param name="curves"></param>
        /// <param name="direction"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public static Solid GetExtrudedSolid(CompositeCurve curves, Vector3D direction, double tolerance = 0.5)
        {
            // The curve must form a region that can be extruded; any exception from building or
            // extruding it gives null.
            try
            {
                Region region = new Region(curves);
                return region.ExtrudeAsSolid(direction, tolerance);
            }
            catch
            {
                // The exception is discarded, so callers cannot tell an invalid profile from any
                // other failure.
                return null;
            }
        }

        /// <summary>
        /// restituisce il solido generato dalla definizione
        /// </summary>
        /// <param name="path"></param>
        /// <param name="vector"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public static Solid GetExtrudedSolid(SGC.Path3D path, SGC.Vector3D vector, double tolerance = 0.5)
        {
            try
            {
                // The program's path and vector types are converted to their Eyeshot counterparts
                // first, and an exception from the conversions also ends in null.
                CompositeCurve compositeCurve = path.ToCompositeCurve();
                Vector3D vector3D = vector.ToVector3D();

                Region region = new Region(compositeCurve);
                return region.ExtrudeAsSolid(vector3D, tolerance);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// restituisce la lista di <seealso cref="SGC.Face3D"/> relative al solido inserito
        /// </summary>
        /// <param name="solid"></param>
        /// <returns></returns>
        public static List<SGC.Face3D> GetFaces(Solid solid)
        {
            // A null solid or null Portions gives null, as does any exception inside the try
            // below, since the catch is empty.
            if (solid != null)
            {
                if (solid.Portions != null)
                {
                    try
                    {
                        List<SGC.Face3D> faces = new List<SGC.Face3D>();
                        // Tracking the lowest and highest horizontal faces uses the first vertex's
                        // Z of each face; the strict comparisons mean the first face found at a
                        // given height is the one kept.
                        double lowerBound = double.MaxValue;
                        double upperBound = double.MinValue;
                        int lowerBoundIndex = -1;
                        int upperBoundIndex = -1;

                        foreach (Solid.Portion portion in solid.Portions)
                        {
                            if (portion.Faces != null)
                            {
                                if (portion.FaceCount > 0)
                                {
                                    for (int i = 0; i < portion.FaceCount; i++)
                                    {
                                        // Face loops are extracted with a fixed precision of
                                        // 0.000001; the outer loop becomes the outline and the
                                        // remaining loops become Inlines.
                                        portion.GetFace(i, out LinearPath precomputedFace, out LinearPath[] precomputedOutlines, 0.000001);
                                        if (precomputedFace != null)
                                        {
                                            CompositeCurve outline = new CompositeCurve(precomputedFace.GetIndividualCurves());

                                            Plane plane = null;
                                            // If the outline is not planar within the configured
                                            // tolerance, a plane fitted to the outer loop's
                                            // vertices is used instead, so every face still gets a
                                            // normal.
                                            if (!outline.IsPlanar(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance, out plane))
                                            {
                                                plane = Utility.GetContourPlane(new List<Point3D>(precomputedFace.Vertices));
                                            }

                                            // Only faces whose normal is parallel to Z, upward or
                                            // downward, take part in finding the lowest and
                                            // highest faces.
                                            if (Vector3D.AreParallel(plane.AxisZ, Vector3D.AxisZ))
                                            {
                                                if (precomputedFace.Vertices != null && precomputedFace.Vertices.Length > 0)
                                                {
                                                    //guardo che il loop rispetti i punti estremi del solido
                                                    if (precomputedFace.Vertices[0].Z < lowerBound)
                                                    {
                                                        lowerBound = precomputedFace.Vertices[0].Z;
                                                        // The index is faces.Count before the Add below, so
                                                        // it points at the Face3D about to be built for this
                                                        // face.
                                                        lowerBoundIndex = faces.Count;
                                                    }

                                                    if (precomputedFace.Vertices[0].Z > upperBound)
                                                    {
                                                        upperBound = precomputedFace.Vertices[0].Z;
                                                        upperBoundIndex = faces.Count;
                                                    }

                                                }
                                            }

                                            // Every face with an outline is added, horizontal or
                                            // not; the bounds above only decide whether all
                                            // orientations get flipped.
                                            SGC.Face3D face = new SGC.Face3D();
                                            face.Outline = FromCompositeCurve(outline, null);
                                            // The normal is the Z axis of the plane found above,
                                            // converted to the program's vector type.
                                            face.Normal = plane.AxisZ.FromVector3D();
                                            if (precomputedOutlines != null)
                                            {
                                                if (precomputedOutlines.Length > 0)
                                                {
                                                    face.Inlines = new List<SGC.Path3D>();

                                                    for (int k = 0; k < precomputedOutlines.Length; k++)
                                                    {
                                                        face.Inlines.Add(FromCompositeCurve(new CompositeCurve(precomputedOutlines[k].GetIndividualCurves()), null));
                                                    }
                                                }
                                            }

                                            faces.Add(face);
                                        }
                                    }
                                }
                            }

                        }

                        // Example: for a box spanning Z 0 to 10, the face at Z 0 is the lowest and
                        // the face at Z 10 the highest; if the lowest normal is -Z and the highest
                        // is +Z, every face's outline, normal and inner loops are reversed
                        // together.
                        if (lowerBoundIndex > -1 && upperBoundIndex > -1)
                        {
                            //se il nornale della faccia che tocca il limite sotto è verso il basso lo devo invertire
                            if (SGC.Vector3D.AreCoincident(faces[lowerBoundIndex].Normal, SGC.Vector3D.NegativeAxisZ, 0.001))
                            {
                                //se il nornale della faccia che tocca il limite sopra è verso l'alto lo devo invertire
                                if (SGC.Vector3D.AreCoincident(faces[upperBoundIndex].Normal, SGC.Vector3D.AxisZ, 0.001))
                                {
                                    //inverto cutti i nornali
                                    foreach (SGC.Face3D face in faces)
                                    {
                                        SGC.Path3D path = face.Outline;
                                        if (path != null && path.Curves != null && path.Curves.Count > 0)
                                        {
                                            face.Outline.Reverse();
                                        }

                                        if (face.Normal != null)
                                        {
                                            face.Normal.Reverse();
                                        }

                                        if (face.Inlines != null && face.Inlines.Count > 0)
                                        {
                                            foreach (var path3d in face.Inlines)
                                            {
                                                path3d.Reverse();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Faces are returned in portion and face order, whether or not the
                        // orientations were flipped.
                        return faces;
                    }
                    catch
                    {
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Converte la struttura dati grafici <paramref name="meshData"/> in una <see cref="Mesh"/> per Eyeshot
        /// </summary>
        /// <param name="meshData"></param>
        /// <returns></returns>
        public static Mesh GetMesh(MeshData meshData)
        {
            // A null MeshData gives a null Mesh.
            Mesh mesh = null;

            if (meshData != null)
            {
                List<Point3D> vertices = new List<Point3D>();

                // Each vertex entry is read as X, Y and Z from its first three components.
                for (int i = 0; i < meshData.Vertices.Count; i++)
                {
                    var vertice = meshData.Vertices[i];

                    Point3D p = new Point3D();
                    p.X = vertice[0];
                    p.Y = vertice[1];
                    p.Z = vertice[2];

                    vertices.Add(p);
                }

                List<IndexTriangle> indTriangles = new List<IndexTriangle>();
                for (int i = 0; i < meshData.Triangles.Count; i++)
                {
                    var triangle = meshData.Triangles[i];

                    IndexTriangle indTriangle = new IndexTriangle();

                    // Each triangle's three entries are used unchanged as indices into the vertex
                    // list built above, so they must be valid positions in that list.
                    indTriangle.V1 = triangle[0];
                    indTriangle.V2 = triangle[1];
                    indTriangle.V3 = triangle[2];

                    indTriangles.Add(indTriangle);
                }

                // The Mesh is built directly from the converted lists, with vertex and triangle
                // order kept as in meshData.
                mesh = new Mesh(vertices, indTriangles);
            }

            return mesh;
        }
    }
}
