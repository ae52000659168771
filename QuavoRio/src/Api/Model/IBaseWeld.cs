/*
 * Weld settings shared by plain and logical welds: the two objects joined, electrode and process
 * data, and many shape settings kept as Above and Below pairs, one value per side.
 */
namespace QuavoRio.Api.Model
{
    /// <summary>
    /// BaseWeld class is used to create a weld between parts and controlling attributes common to the different types of welds. BaseWeld is inherited by classes
    /// Weld and LogicalWeld.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IBaseWeld : IModelObject, ITekla
    {
        double AngleAbove { get; set; }
        double AngleBelow { get; set; }
        bool AroundWeld { get; set; }
        bool ConnectAssemblies { get; set; }
        TBaseWeld.WeldContourEnum ContourAbove { get; set; }
        TBaseWeld.WeldContourEnum ContourBelow { get; set; }
        double EffectiveThroatAbove { get; set; }
        double EffectiveThroatBelow { get; set; }
        /// <summary>
        /// Electrode data is split into a classification enum and two numeric values, the
        /// coefficient and the strength.
        /// </summary>
        TBaseWeld.WeldElectrodeClassificationEnum ElectrodeClassification { get; set; }
        double ElectrodeCoefficient { get; set; }
        double ElectrodeStrength { get; set; }
        TBaseWeld.WeldFinishEnum FinishAbove { get; set; }
        TBaseWeld.WeldFinishEnum FinishBelow { get; set; }
        TBaseWeld.WeldIntermittentTypeEnum IntermittentType { get; set; }
        double LengthAbove { get; set; }
        double LengthBelow { get; set; }
        /// <summary>
        /// MainObject and SecondaryObject hold the two welded model objects, both typed as
        /// IModelObject rather than as parts.
        /// </summary>
        IModelObject MainObject { get; set; }
        TBaseWeld.WeldNDTInspectionEnum NDTInspection { get; set; }
        double PitchAbove { get; set; }
        double PitchBelow { get; set; }
        string PrefixAboveLine { get; set; }
        string PrefixBelowLine { get; set; }
        TBaseWeld.WeldProcessTypeEnum ProcessType { get; set; }
        string ReferenceText { get; set; }
        double RootFaceAbove { get; set; }
        double RootFaceBelow { get; set; }
        double RootOpeningAbove { get; set; }
        double RootOpeningBelow { get; set; }
        IModelObject SecondaryObject { get; set; }
        /// <summary>
        /// ShopWeld and StitchWeld are plain flags, separate from the Above and Below pairs.
        /// </summary>
        bool ShopWeld { get; set; }
        double SizeAbove { get; set; }
        double SizeBelow { get; set; }
        string Standard { get; set; }
        bool StitchWeld { get; set; }
        TBaseWeld.WeldTypeEnum TypeAbove { get; set; }
        TBaseWeld.WeldTypeEnum TypeBelow { get; set; }
        /// <summary>
        /// WeldNumber is read-only, while WeldNumberPrefix and the increment amounts below remain
        /// settable.
        /// </summary>
        int WeldNumber { get; }
        string WeldNumberPrefix { get; set; }
        int IncrementAmountAbove { get; set; }
        int IncrementAmountBelow { get; set; }
        /// <summary>
        /// Returns the geometry as an untyped ArrayList, so each element must be cast before use.
        /// </summary>
        System.Collections.ArrayList GetWeldGeometries();
    }
}
