/*
 * Holds one Serialization.Transform together with a TransformErrorType, set through the
 * constructor or plain read-write properties.
 */
using System;

namespace Jalvavel.Processes.Plm.ProductionTree
{
  public  class TransformError
    {
        private Serialization.Transform _Transform;

        public Serialization.Transform Transform
        {
            get { return _Transform; }
            set { _Transform = value; }
        }

        private TransformErrorType _Type;

        public TransformErrorType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Stores both arguments unchanged with no validation, so a null transform is kept as null.
        /// </summary>
        public TransformError(Serialization.Transform transform, TransformErrorType type)
        {
            _Transform = transform;
            _Type = type;
        }
    }
}
