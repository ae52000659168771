namespace QuavoRio.Api
{
    /// <summary>
    /// Written piece: the typed form of CreateNewInstance, which hands the type on to the version's
    /// CreateNewInstance(Type, ...) and casts what it builds.
    /// </summary>
    public abstract partial class TApi
    {
        public T CreateNewInstance<T>(params object[] args)
        {
            return (T)CreateNewInstance(typeof(T), args);
        }
    }
}
