using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Serializable so a weld and its settings can be copied as a plain value object; every
    /// property is virtual so a subclass can override any single setting.
    /// </summary>
    [Serializable]
    public abstract partial class TBaseWeld : TModelObject, IBaseWeld
    {
        /// <summary>
        /// Enums are declared in order with no explicit values, so each member's integer is its
        /// position; inserting or reordering members changes the numbers that stored or serialized
        /// data maps to.
        /// </summary>
        public enum WeldContourEnum
        {
            WELD_CONTOUR_NONE,
            WELD_CONTOUR_FLUSH,
            WELD_CONTOUR_CONVEX,
            WELD_CONTOUR_CONCAVE,
        }

        public enum WeldElectrodeClassificationEnum
        {
            WELD_ELECTRODE_CLASSIFICATION_NONE,
            WELD_ELECTRODE_CLASSIFICATION_35,
            WELD_ELECTRODE_CLASSIFICATION_42,
            WELD_ELECTRODE_CLASSIFICATION_50,
            WELD_ELECTRODE_CLASSIFICATION_E60XX,
            WELD_ELECTRODE_CLASSIFICATION_E70XX,
            WELD_ELECTRODE_CLASSIFICATION_E80XX,
            WELD_ELECTRODE_CLASSIFICATION_E90XX,
        }

        public enum WeldFinishEnum
        {
            WELD_FINISH_NONE,
            WELD_FINISH_GRIND,
            WELD_FINISH_MACHINE,
            WELD_FINISH_CHIP,
            WELD_FINISH_FINISHED_WELD,
            /// <summary>
            /// The member name is spelled WELS_, not WELD_; code that matches members by name must
            /// use this spelling as it stands.
            /// </summary>
            WELS_FINISH_SMOOTH_TRANSITION
        }

        public enum WeldIntermittentTypeEnum
        {
            /// <summary>
            /// CONTINUOUS is member zero, so a new weld defaults to it.
            /// </summary>
            CONTINUOUS,
            CHAIN_INTERMITTENT,
            STAGGERED_INTERMITTENT
        }

        public enum WeldNDTInspectionEnum
        {
            WELD_NDT_INSPECTION_NONE,
            WELD_NDT_INSPECTION_A,
            WELD_NDT_INSPECTION_B,
            WELD_NDT_INSPECTION_C,
            WELD_NDT_INSPECTION_D,
            WELD_NDT_INSPECTION_E
        }

        public enum WeldProcessTypeEnum
        {
            /// <summary>
            /// Each "none" member is zero, so a weld created without settings reports no process,
            /// no contour, no finish and no inspection by default.
            /// </summary>
            WELD_PROCESS_NONE,
            WELD_PROCESS_SMAW,
            WELD_PROCESS_SAW,
            WELD_PROCESS_GMAW,
            WELD_PROCESS_FCAW,
            WELD_PROCESS_ESW,
            WELD_PROCESS_EGW
        }

        public enum WeldTypeEnum
        {
            /// <summary>
            /// One enum serves both sides of the weld; TypeAbove and TypeBelow each hold a single
            /// value from it.
            /// </summary>
            WELD_TYPE_NONE,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_EDGE_FLANGE,                                              //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT,                                //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT,                               //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT,                           //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE,                       //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE,                   //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_U_GROOVE_SINGLE_U_BUTT,                                   //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_J_GROOVE_J_BUTT,                                          //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_BEVEL_BACKING,                                            //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_FILLET,                                                   //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_PLUG,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_SPOT,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_SEAM,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_SLOT,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_FLARE_BEVEL_GROOVE,                                       //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_FLARE_V_GROOVE,                                           //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_CORNER_FLANGE,                                            //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET,        //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET,            //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_MELT_THROUGH,                                             //!< Single value assigned to TypeAbove, TypeBelow
            /// <summary>
            /// These two members lack the WELD_TYPE_ prefix but still take the next positions, 21
            /// and 22, counting from zero.
            /// </summary>
            STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT,                           //!< Single value assigned to TypeAbove, TypeBelow
            STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT,                       //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_EDGE,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_ISO_SURFACING,                                            //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_FOLD,                                                     //!< Single value assigned to TypeAbove, TypeBelow
            WELD_TYPE_INCLINED                                                  //!< Single value assigned to TypeAbove, TypeBelow
        }

        public virtual double AngleAbove { get; set; }

        public virtual double AngleBelow { get; set; }

        public virtual bool AroundWeld { get; set; }

        public virtual bool ConnectAssemblies { get; set; }

        public virtual WeldContourEnum ContourAbove { get; set; }

        public virtual WeldContourEnum ContourBelow { get; set; }

        public virtual double EffectiveThroatAbove { get; set; }

        public virtual double EffectiveThroatBelow { get; set; }

        public virtual WeldElectrodeClassificationEnum ElectrodeClassification { get; set; }

        public virtual double ElectrodeCoefficient { get; set; }

        public virtual double ElectrodeStrength { get; set; }

        public virtual WeldFinishEnum FinishAbove { get; set; }

        public virtual WeldFinishEnum FinishBelow { get; set; }

        public virtual WeldIntermittentTypeEnum IntermittentType { get; set; }

        public virtual double LengthAbove { get; set; }

        public virtual double LengthBelow { get; set; }

        /// <summary>
        /// Object references default to null; a weld constructed without arguments has no main or
        /// secondary object until one is assigned.
        /// </summary>
        public virtual IModelObject MainObject { get; set; }

        public virtual WeldNDTInspectionEnum NDTInspection { get; set; }

        public virtual double PitchAbove { get; set; }

        public virtual double PitchBelow { get; set; }

        /// <summary>
        /// String settings default to null rather than empty, so readers must allow for null.
        /// </summary>
        public virtual string PrefixAboveLine { get; set; }

        public virtual string PrefixBelowLine { get; set; }

        public virtual WeldProcessTypeEnum ProcessType { get; set; }

        public virtual string ReferenceText { get; set; }

        public virtual double RootFaceAbove { get; set; }

        public virtual double RootFaceBelow { get; set; }

        public virtual double RootOpeningAbove { get; set; }

        public virtual double RootOpeningBelow { get; set; }

        public virtual IModelObject SecondaryObject { get; set; }

        public virtual bool ShopWeld { get; set; }

        public virtual double SizeAbove { get; set; }

        public virtual double SizeBelow { get; set; }

        public virtual string Standard { get; set; }

        public virtual bool StitchWeld { get; set; }

        public virtual WeldTypeEnum TypeAbove { get; set; }

        public virtual WeldTypeEnum TypeBelow { get; set; }

        public virtual string WeldNumberPrefix { get; set; }

        #region IBaseWeld Members

        /// <summary>
        /// These two are the members required by IBaseWeld, and they default to zero.
        /// </summary>
        public virtual int IncrementAmountAbove { get; set; }

        public virtual int IncrementAmountBelow { get; set; }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public TBaseWeld()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TBaseWeld(object obj)
            : base(obj)
        {
        }
    }
}
