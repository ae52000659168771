/*
 * Signals a state error from ImagesManager.Load, reported through BaseException as the
 * BadParameter type.
 */
using ValvoNia.Base.Exceptions;

namespace ElnoRa.SpInfo
{
    public class ImagesManagerException : BaseException
    {
        #region Constructor
        public ImagesManagerException()
            : base(ValvoNia.Base.Exceptions.ExceptionType.BadParameter)
        {
        }
        #endregion
    }
}
