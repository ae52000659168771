using System;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Clase entorno de tekla.
    /// </summary>
    [Serializable]
    public class TPhase : Api.Model.TPhase
    {
        #region Properties
        /// <summary>
        /// Establece si es la fase actual.
        /// </summary>
        public override int IsCurrentPhase
        {
            get
            {
                // This is an int flag, not a bool, kept as the native type defines it. It reads as
                // 0 when nothing is wrapped.
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.Phase)obj).IsCurrentPhase);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Phase)obj).IsCurrentPhase = value;
            }
        }
        /// <summary>
        /// Comentario de la fase.
        /// </summary>
        public override string PhaseComment
        {
            get
            {
                // An unwrapped phase reads as an empty comment.
                if (obj == null)
                    return string.Empty;
                return (((global::Tekla.Structures.Model.Phase)obj).PhaseComment);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Phase)obj).PhaseComment = value;
            }
        }
        /// <summary>
        /// Nombre de la fase.
        /// </summary>
        public override string PhaseName
        {
            get
            {
                // An unwrapped phase reads as an empty name.
                if (obj == null)
                    return string.Empty;
                return (((global::Tekla.Structures.Model.Phase)obj).PhaseName);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Phase)obj).PhaseName = value;
            }
        }
        /// <summary>
        /// Obtiene y establece el número de fase.
        /// </summary>
        public override int PhaseNumber
        {
            get
            {
                // An unwrapped phase reads as number 0.
                if (obj == null)
                    return 0;
                return (((global::Tekla.Structures.Model.Phase)obj).PhaseNumber);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Phase)obj).PhaseNumber = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public TPhase() : base()
        {
            // The parameterless and number-based constructors always wrap a new native phase that
            // is not yet in the model. Insert adds it.
            obj = new global::Tekla.Structures.Model.Phase();
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="PhaseNumber">Número de fase.</param>
        public TPhase(int PhaseNumber) : base()
        {
            obj = new global::Tekla.Structures.Model.Phase(PhaseNumber);
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="PhaseNumber">Número de fase.</param>
        /// <param name="PhaseName">Nombre de la fase.</param>
        /// <param name="PhaseComment">Comentario de la fase.</param>
        /// <param name="IsCurrentPhase">Establece si es la fase actual.</param>
        public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase) : base()
        {
            // All four values go straight to the native constructor, with no checks here.
            obj = new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TPhase(object obj) : base(obj)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Borra la fase.
        /// </summary>
        /// <returns>True, si es correcto, false, en caso contario.</returns>
        public override bool Delete()
        {
            // Requires a wrapped phase. Success or failure comes back as the native bool, with no
            // exception.
            return (((global::Tekla.Structures.Model.Phase)obj).Delete());
        }

        /// <summary>
        /// Inserta una nueva fase en el entorno de Tekla.
        /// </summary>
        /// <returns>True, si es correcto, false, en caso contario.</returns>
        public override bool Insert()
        {
            // Property changes take effect in the model only through this call.
            return (((global::Tekla.Structures.Model.Phase)obj).Insert());
        }
        #endregion
    }
}
