/*
 * Abstract contour wrapper that is filled point by point through AddContourPoint, plus a
 * front/back face enum.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace  QuavoRio.Api.Model
{
    [System.SerializableAttribute]
    public abstract partial class TContour : TBaseClass, IContour
    {

        public TContour()
        {
        }

        /// <summary>
        /// Assigns obj itself rather than passing it to base(obj), so the base's parameterless
        /// constructor runs first.
        /// </summary>
        public TContour(object obj)
        {
            this.obj = obj;
        }

        public abstract void AddContourPoint(IContourPoint Point);


        public enum FaceEnum
        {
            FACE_FRONT,
            FACE_BACK
        }
    }
}
