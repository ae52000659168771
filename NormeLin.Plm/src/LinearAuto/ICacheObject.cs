/*
 * Object that accepts a Cache value through its single setter method.
 */
namespace NormeLin.Plm.LinearAuto
{
    public interface ICacheObject
    {
        void SetCacheValue(Cache value);
    }
}
