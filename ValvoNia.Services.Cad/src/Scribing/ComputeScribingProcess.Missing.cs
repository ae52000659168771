namespace ValvoNia.Services.Cad.Scribing
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using PositionMark = System.Tuple<ValvoNia.Cad.Cam3D.PartPlane, int, int, ValvoNia.Cad.Geometry.Geometry3D.ICurve3D, int, ValvoNia.Cad.Geometry.Geometry3D.ICurve3D, bool, System.Tuple<bool, bool>>;
    using FaceLink = System.Tuple<int, int, int, int>;

    /// <summary>
    /// The state that ComputeScribeMarks (piece .ComputeScribeMarks) shares with the filters it hands to Where: no piece holds these
    /// classes. Their fields are written from the piece that fills them; the bodies of the filters did not come with
    /// the commit, so those that nothing shows throw. ComputeScribeMarks catches an exception per part pair, logs it
    /// and goes on, so such a pair gets no positioning mark.
    /// </summary>
    public partial class ComputeScribingProcess
    {
        private sealed class PartContext
        {
            internal ComputeScribingProcess Owner;
            internal int partId;
        }

        private sealed class FaceContext
        {
            internal PartContext PartContext;
            internal int faceId;

            internal bool MatchesLinkedPlane(KeyValuePair<int, Tuple<PartPlane, bool>> face) =>
                throw new NotSupportedException("ComputeScribingProcess: the face filter (linked plane) did not come with the commit");

            internal bool MatchesLinkedPlaneAlt(KeyValuePair<int, Tuple<PartPlane, bool>> face) =>
                throw new NotSupportedException("ComputeScribingProcess: the face filter (linked plane) did not come with the commit");
        }

        private sealed class OtherPartContext
        {
            internal FaceContext FaceContext;
            internal int otherPartId;
            internal List<PositionMark> bradavanPositionMark;
        }

        private sealed class ClosestFaceContext
        {
            internal OtherPartContext PartContext;
            internal Tuple<int, List<ICurve3D>> closestFace;
        }

        private sealed class CurveContext
        {
            internal ClosestFaceContext ClosestContext;
            internal ICurve3D originalCurve;

            internal bool MatchesOriginalCurve(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (contact curve) did not come with the commit");
        }

        private sealed class LinkedFaceContext
        {
            internal CurveContext CurveContext;
            internal int linkedFace;

            internal bool MatchesCurveOnLinkedFace(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (linked face) did not come with the commit");

            internal bool IsOtherThanLinkedFace(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (other than the linked face) did not come with the commit");
        }

        private sealed class LinkedFaceContext2
        {
            internal LinkedFaceContext LinkedFilter;
            internal int linkedFaceId;
        }

        private sealed class CurveLinkFilter
        {
            internal LinkedFaceContext2 LinkedContext;
            internal ICurve3D Curve;

            internal bool MatchesLinkedCurve(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (linked curve) did not come with the commit");
        }

        private sealed class OtherFaceSearch
        {
            internal CurveLinkFilter CurveContext;
            internal List<int> bradavanOtherFaces;
            internal int FaceIndex;

            internal bool MatchesOtherFaces(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (other faces) did not come with the commit");

            internal bool MatchesOtherFacesAlt(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (other faces) did not come with the commit");
        }

        private sealed class IndexedFaceContext
        {
            internal LinkedFaceContext LinkedFilter;
            internal int indOtherFace;

            internal bool MatchesOtherFaceOnLinked(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (other face on the linked face) did not come with the commit");

            internal bool MatchesClosestFaceOther(FaceLink link) =>
                throw new NotSupportedException("ComputeScribingProcess: the edge filter (closest face) did not come with the commit");
        }

        /// <summary>
        /// The choice of the marks kept for a part pair: after the selected mark, a second candidate is another mark
        /// on the same plane that is not a division mark (the two end marks of a tube corner).
        /// </summary>
        private sealed class MarkSelection
        {
            internal OtherPartContext Context;
            internal int selectedId;

            internal bool MatchesSelectedPlane(PositionMark mark)
            {
                var selected = Context.bradavanPositionMark[selectedId];
                return !ReferenceEquals(mark, selected) && mark.Item1 == selected.Item1 && !mark.Rest.Item2;
            }

            internal bool MatchesSelectedPlaneAlt(PositionMark mark) => MatchesSelectedPlane(mark);
        }

        internal partial class ComputeOtherPartMarkingProcess
        {
            /// <summary>
            /// The location of a marking moved by an offset along the segment, in one direction or the other
            /// (ComputeSegmentMarkings, piece .ComputeMarkings, calls it): this form did not come with the commit; the pieces hold only
            /// ComputeLocation(bbx2D, maxDistance, orientMarking, viewport).
            /// </summary>
            internal Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, double> ComputeLocation(double yOffset, bool direction, devDept.Eyeshot.Control.Design d) =>
                throw new NotSupportedException("ComputeOtherPartMarkingProcess.ComputeLocation(yOffset, direction, d) did not come with the commit");
        }
    }
}
