namespace ValvoNia.Base
{
    /// <summary>
    /// The unique id of a workstation, kept in a machine environment variable. The commit does not
    /// hold this class: the variable's name is chosen here.
    /// </summary>
    public static class UniqueComputerId
    {
        public const string EnvironmentVarUCId = "SpUCId";
    }
}
