using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Clase entorno de tekla.
    /// </summary>
    [Serializable]
    public class TPhaseCollection : Api.Model.TPhaseCollection
    {
        /// <summary>
        /// Obtiene el número de fases de la colleción.
        /// </summary>
        public override int Count
        {
            get
            {
                // An unwrapped collection reports 0 phases.
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.PhaseCollection)obj).Count);
            }
        }
        /// <summary>
        /// Establce si la colección puede sincronizarse.
        /// </summary>
        public override bool IsSynchronized
        {
            get
            {
                // An unwrapped collection reports false.
                if (obj == null)
                    return false;
                return (((global::Tekla.Structures.Model.PhaseCollection)obj).IsSynchronized);
            }
        }
        /// <summary>
        /// Establece si puede sincronizarse la copia de la colección de objetos.
        /// </summary>
        public override object SyncRoot
        {
            get
            {
                // Returns null when nothing is wrapped, so it cannot be used to lock on in that
                // case.
                if (obj == null)
                    return null;
                return (((global::Tekla.Structures.Model.PhaseCollection)obj).SyncRoot);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPhaseCollection(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Copia todos los objetos de la colección a un Array, empezando en un índice de Array indicado.
        /// </summary>
        /// <param name="array">Array en el que copiar.</param>
        /// <param name="index">Índice de Array en el que se guardan los objetos.</param>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.PhaseCollection)obj).CopyTo(array, index);
        }

        /// <summary>
        /// Obtiene una enumeración de todos los objetos.
        /// </summary>
        /// <returns>Objeto de enumeración de la colección de fases del modelo.</returns>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            // Returns the native enumerator without wrapping it, so its items are native Phase
            // objects, not TPhase.
            return ((global::Tekla.Structures.Model.PhaseCollection)obj).GetEnumerator();
        }
    }
}
