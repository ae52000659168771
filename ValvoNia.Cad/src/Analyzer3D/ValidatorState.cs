/*
 * Lists five run states; NotRun is the zero default, and there are two cancellation kinds.
 */
namespace ValvoNia.Cad.Analyzer3D {
    public enum ValidatorState {

        NotRun,

        Running,

        Terminated,

        CancelledByUser,

        CancelledByError,
    }
}
