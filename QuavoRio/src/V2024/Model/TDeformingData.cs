/*
 * Exposes the angle, camber and shortening values of a Tekla DeformingData object kept in obj as
 * overridable double properties; each getter reads the wrapped object and each setter writes
 * straight back to it.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TDeformingData : Api.Model.TDeformingData
    {
        #region Properties

        /// <summary>
        /// When obj holds no DeformingData, every getter here returns 0 and every setter does
        /// nothing, so a 0 read cannot tell a wrong wrapped type from a real zero.
        /// </summary>
        public override double Angle { get => obj is global::Tekla.Structures.Model.DeformingData deformingData ? deformingData.Angle : 0; set { if (obj is global::Tekla.Structures.Model.DeformingData deformingData) deformingData.Angle = value; } }
        public override double Angle2 { get => obj is global::Tekla.Structures.Model.DeformingData deformingData ? deformingData.Angle2 : 0; set { if (obj is global::Tekla.Structures.Model.DeformingData deformingData) deformingData.Angle2 = value; } }
        public override double Cambering { get => obj is global::Tekla.Structures.Model.DeformingData deformingData ? deformingData.Cambering : 0; set { if (obj is global::Tekla.Structures.Model.DeformingData deformingData) deformingData.Cambering = value; } }
        public override double Shortening { get => obj is global::Tekla.Structures.Model.DeformingData deformingData ? deformingData.Shortening : 0; set { if (obj is global::Tekla.Structures.Model.DeformingData deformingData) deformingData.Shortening = value; } }
        #endregion



        /// <summary>
        /// Starts from a new DeformingData, so the properties above act on it at once.
        /// </summary>
        public TDeformingData() : base() => obj = new global::Tekla.Structures.Model.DeformingData();

        public TDeformingData(object obj) : base(obj) { }
    }
}
