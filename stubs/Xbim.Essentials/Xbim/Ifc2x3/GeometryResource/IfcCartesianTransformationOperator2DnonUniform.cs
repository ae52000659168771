// Stand-in for the Xbim toolkit (Xbim.Essentials, IFC2x3 schema classes): written from the calls of ValvoNia.Cad, not the real library.

namespace Xbim.Ifc2x3.GeometryResource
{
    public class IfcCartesianTransformationOperator2DnonUniform : IfcCartesianTransformationOperator2D
    {
        private double? scale2;

        /// <summary>The scale along the second axis; when not given, the scale of the first axis (Scale, else 1).</summary>
        public double Scale2
        {
            get => this.scale2 ?? this.Scale ?? 1.0;
            set => this.scale2 = value;
        }
    }
}
