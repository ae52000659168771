// Stand-in for the devDept Eyeshot library (devDept.Serialization), which no registry serves.
namespace devDept.Serialization
{
    /// <summary>
    /// The form in which an object of type T is written: built from the object, and turned back into
    /// one when read.
    /// </summary>
    public abstract class Surrogate<T>
    {
        protected Surrogate()
        {
        }

        protected Surrogate(T obj)
        {
            CopyDataFromObject(obj);
        }

        protected abstract T ConvertToObject();

        protected abstract void CopyDataToObject(T obj);

        protected abstract void CopyDataFromObject(T obj);
    }
}
