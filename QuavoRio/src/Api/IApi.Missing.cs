namespace QuavoRio.Api
{
    /// <summary>
    /// Written piece: the typed form of CreateNewInstance that the Cam3D export calls
    /// (CreateNewInstance&lt;IMaterialItem&gt;()).
    /// </summary>
    public partial interface IApi
    {
        T CreateNewInstance<T>(params object[] args);
    }
}
