namespace ValvoNia.Services.Cad.Modeler
{
    public enum ModelComputationProfileModelling
    {
        /// <summary>
        /// Fast is zero and therefore the default modelling mode.
        /// </summary>
        Fast,
        Real
    }
}
