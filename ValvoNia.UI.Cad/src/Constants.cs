namespace ValvoNia.UI.Cad
{
    public static class Constants
    {
        /// <summary>
        /// Finite length of 999999 model units, used where a line must act as unbounded.
        /// </summary>
        public const double INFINITE_LINE_LENGTH = 999999;

        public const int PICK_SIZE = 6;

        public const string STEEL_MATERIAL = "Steel";

        /// <summary>
        /// Line type name, looked up by this exact string.
        /// </summary>
        public const string DASHED_LINE_TYPE = "SP$DASHED";

        public const string BLOCK_BOUNDING_BOX = "SP$BOUNDING_BOX";

        /// <summary>
        /// The section and key of the viewport background colour in the user's settings file (names chosen).
        /// </summary>
        public const string DATA_MANAGER_SECTION = "DataManager";

        public const string BACKGROUND_COLOR = "BackgroundColor";

        /// <summary>
        /// Put before a one-digit hexadecimal channel so that every channel takes two characters.
        /// </summary>
        public const string APPEND_NUMBER_ZERO = "0";
 
    }
}
