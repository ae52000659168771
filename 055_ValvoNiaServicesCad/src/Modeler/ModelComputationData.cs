namespace ValvoNia.Services.Cad.Modeler
{
    public enum ModelComputationData
    {
        /// <summary>
        /// RawVolume is zero and therefore the default when no kind is chosen.
        /// </summary>
        RawVolume,
        NetVolume
    }

}
