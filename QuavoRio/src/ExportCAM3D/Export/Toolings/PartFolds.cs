/*
 * Adds fold toolings to folded plate parts and reports progress and per-part timing through the
 * export's background worker. GetParFolds walks the parts in IpartsGuids and calls
 * ComputePartFolds on each one. ComputePartFolds turns each interior folding angle into a PartFold
 * tooling across the plate width, plus a matching deformation item. It then attaches one folded
 * PartDeformation to the part.
 */
using System;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using QuavoRio.Api.Model;

using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;

namespace QuavoRio.ExportCAM3D.Export.Toolings
{
    public class PartFolds : ExportCAM3DBase
    {
        internal PartFolds(ExportCAM3D exportCAM3D) : base(exportCAM3D)
        {
        }

        /// <summary>
        /// Calcule les pliages des tôles pliées.
        /// </summary>
        public void GetParFolds()
        {
            int pourcentage = 0;
            ProjectStructure.Part partTimeUsed = null;
            if (this.ExportCAM3D.BgwfApplication.CancellationPending == false)
            {
                // iLastEvent counts the parts already started, so each percentage reflects the
                // work done before the current part.
                int iLastEvent = -1;
                int lastPourcentage = 0;
                if (this.ExportCAM3D.IpartsGuids != null && this.ExportCAM3D.IpartsGuids.Count > 0)
                {
                    foreach (int iPartID in this.ExportCAM3D.IpartsGuids.Keys)
                    {
                        iLastEvent++;
                        // Example with 4 parts: the values are 0, 25, 50 and 75, so progress never
                        // reaches 100 here. The first part's 0 is not reported, because
                        // lastPourcentage starts at 0.
                        pourcentage = (int)Math.Round((double)iLastEvent / this.ExportCAM3D.IpartsGuids.Count * 100);
                        if (pourcentage != lastPourcentage)
                        {
                            lastPourcentage = pourcentage;
                            this.ExportCAM3D.BgwfApplication.ReportProgress(lastPourcentage);
                        }
                        // The time measured here includes the Guid lookup below, because Elapsed
                        // is read only after that lookup.
                        Stopwatch stopwatch = new Stopwatch();
                        stopwatch.Start();
                        ComputePartFolds(this.ExportCAM3D.IpartsGuids[iPartID]);
                        // The part is matched by Guid, not by reference. A part with no entry in
                        // IpartsTimeSpan gets no time added.
                        partTimeUsed = this.ExportCAM3D.IpartsTimeSpan.Keys.FirstOrDefault(p => p.Guid == this.ExportCAM3D.IpartsGuids[iPartID].Guid);

                        if (partTimeUsed != null)
                            this.ExportCAM3D.IpartsTimeSpan[partTimeUsed] += stopwatch.Elapsed;

                        // Cancellation is checked only between parts, so a part already started is
                        // finished before the method returns.
                        if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Calcule les pliages d'une tôle pliée.
        /// </summary>
        private void ComputePartFolds(ProjectStructure.Part part)
        {
            // Only plate sections on an IPolyBeam with at least three unfolded points get folds.
            // Other parts are left unchanged.
            if (part.PartCam3d.GetProfile() != null && part.PartCam3d.GetProfile().Type == SectionType.Plate)
            {
                if (part.IPart is IPolyBeam && part.UnfoldedPoints != null && part.UnfoldedPoints.Count > 2)
                {
                    PartDeformation deformation = new PartDeformation(PartDeformationState.Folded);
                    // The first and last entries are skipped, so only interior nodes produce
                    // folds. UnfoldedPoints, FoldingTypes and FoldRatios must each have an entry
                    // at every index i used here.
                    for (int i = 1; i < part.FoldingAngles.Count - 1; i++)
                    {
                        // The fold line crosses the full width at the node's unfolded X, in the
                        // Z=0 plane, running from +Width/2 to -Width/2.
                        Point3D pt2End = new Point3D(part.UnfoldedPoints[i].X, part.PartCam3d.GetProfileItem().Width / 2, 0);
                        Point3D pt2Start = new Point3D(part.UnfoldedPoints[i].X, -part.PartCam3d.GetProfileItem().Width / 2, 0);
                        double fAngle;
                        // The stored angle is converted to its supplement in degrees, and its sign
                        // is kept. For example, PI/2 gives 90, and -PI/3 gives -(180-60) = -120.
                        if (part.FoldingAngles[i] >= 0)
                            fAngle = Utility.RadiansToDegrees(Math.PI - Math.Abs(part.FoldingAngles[i]));
                        else
                            fAngle = -Utility.RadiansToDegrees(Math.PI - Math.Abs(part.FoldingAngles[i]));

                        PartFold partFold = new PartFold(new Segment3D(pt2End, pt2Start), fAngle) { Type = part.FoldingTypes[i] };
                        part.PartCam3d.AddTooling(partFold);
                        PartDeformationItem item = i == 0
                            ? new PartDeformationItem(PartDeformationNodeType.Start)
                            : i == part.FoldingAngles.Count - 1
                                ? new PartDeformationItem(PartDeformationNodeType.Stop)
                                : new PartDeformationItem(PartDeformationNodeType.Mid);
                        item.Ratio = part.FoldRatios[i];
                        // ToolingId links each deformation item to the fold tooling just added. X
                        // uses the fold line's position along the unfolded plate.
                        item.ToolingId = partFold.Id;
                        item.X = pt2End.X;
                        item.Orientation = partFold.GetOrientation();
                        deformation.DeformationItems.Add(item);
                    }

                    // This runs even when the loop adds no items, so a part with only two folding
                    // angles gets an empty deformation.
                    part.PartCam3d.AddDeformation(deformation);
                }
            }
        }
    }
}
