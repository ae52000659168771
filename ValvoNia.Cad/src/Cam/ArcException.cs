/*
 * Defines an Info-level exception that hands the base two fixed resource key names and empty
 * detail text.
 */
using ValvoNia.Base.Exceptions;

namespace ValvoNia.Cad.Cam
{
    public class ArcException
        : BaseException
    {
        public ArcException()
            : base(nameof(ValvoNia.Base.LangRessource.T4771), nameof(ValvoNia.Base.LangRessource.T4794), "", ExceptionType.Info)
        {

        }
    }

}
