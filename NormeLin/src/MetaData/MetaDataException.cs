/*
 * Signals an illegal metadata operation by passing IllegalOperation to the base exception.
 */
using ValvoNia.Base.Exceptions;

namespace NormeLin.MetaData
{
    public class MetaDataException : BaseException
    {
        public MetaDataException() : 
                base(ExceptionType.IllegalOperation) { }
    }
}
