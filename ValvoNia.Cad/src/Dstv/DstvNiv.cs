namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Face letters; UNKNOW is a space.
    /// </summary>
    public enum DstvNiv
    {
        UNKNOW = ' ',
        TOP_FLANGE = 'o',
        WEB = 'v',
        BOTTOM_FLANGE = 'u',
        BACK_WEB = 'h',
        // Other-version member that 082's Pni Extensions (ToPartPlane/ToDstvNiv) maps; its own letter (chosen).
        O = 'O'
    };
}
