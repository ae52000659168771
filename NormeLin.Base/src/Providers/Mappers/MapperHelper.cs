/*
 * Returns the row's attached logic object when it already has type T, and otherwise a new T, so
 * that mappers fill either one in place.
 */
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Providers.Mappers
{
    public static class MapperHelper
    {
        public static T GetLogicObjectReference<T>(this Row row) where T : ILogicObject, new()
        {
            T destination = default;

            //get reference from row
            var rowObject = row?.LogicObject;
            // A null row gives a null rowObject, which fails this type test, so a new T is
            // returned.
            if (rowObject is T)
                destination = (T)rowObject;
            else
                //new poco type object
                destination = new T();

            return destination;
        }
    }
}
