// Written to fill the neighbour searches that Path3D.Sort (Path3D.Sort.cs) calls; no piece held them.
// They follow FindNextCurve and FindPreviousCurve of Path2D (Path2D.UpdateOrigin.cs).
namespace ValvoNia.Cad.Geometry.Geometry3D
{
    public partial class Path3D
    {
        /// <summary>
        /// Finds a curve after startIndex, other than index, that touches curves[index] at either
        /// end. reverse is set when the candidate has to be flipped so that its start meets the chain.
        /// </summary>
        private bool NextElement(int index, int startIndex, out int outIndex, out bool reverse, double precision = 0.01)
        {
            outIndex = -1;
            reverse = false;
            ICurve3D source = curves[index];
            for (int i = 0; i < curves.Count; i++)
            {
                if (i <= startIndex || i == index)
                    continue;
                ICurve3D candidate = curves[i];
                if (candidate.StartPoint.Equals(source.EndPoint, precision))
                {
                    outIndex = i;
                    return true;
                }
                if (candidate.EndPoint.Equals(source.EndPoint, precision))
                {
                    reverse = true;
                    outIndex = i;
                    return true;
                }
                if (candidate.StartPoint.Equals(source.StartPoint, precision))
                {
                    outIndex = i;
                    return true;
                }
                if (candidate.EndPoint.Equals(source.StartPoint, precision))
                {
                    reverse = true;
                    outIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds a curve after startIndex, other than index, that meets curves[index] at its start
        /// point. reverse is set when the candidate starts there too.
        /// </summary>
        private bool PreviousElement(int index, int startIndex, out int outIndex, out bool reverse, double precision = 0.01)
        {
            outIndex = -1;
            reverse = false;
            ICurve3D source = curves[index];
            for (int i = 0; i < curves.Count; i++)
            {
                if (i <= startIndex || i == index)
                    continue;
                ICurve3D candidate = curves[i];
                if (candidate.StartPoint.Equals(source.StartPoint, precision))
                {
                    reverse = true;
                    outIndex = i;
                    return true;
                }
                if (candidate.EndPoint.Equals(source.StartPoint, precision))
                {
                    outIndex = i;
                    return true;
                }
            }
            return false;
        }
    }
}
