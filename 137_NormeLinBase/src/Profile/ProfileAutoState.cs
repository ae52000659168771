namespace NormeLin.Base.Profile
{
    public enum ProfileAutoState
    {
        /// <summary>
        /// AlreadyExist is zero and is the default state.
        /// </summary>
        AlreadyExist = 0,
        Creation = 1,
        UseSimilarOne = 2
    }
}
