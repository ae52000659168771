namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Reference letters; PREVIOUS is a space, and UNKNOW is '0'.
    /// </summary>
    public enum DstvRef
    {
        UNKNOW = '0',
        TOP_EDGE = 'o',
        PREVIOUS = ' ',
        AXIS = 's',
        BOTTOM_EDGE = 'u',
        // Other-version members that 082's Pni Extensions (ToReference/ToDstvRef) maps; their own letters (chosen).
        W = 'W',
        O = 'O'
    }
}
