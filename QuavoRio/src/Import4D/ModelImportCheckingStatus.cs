/*
 * Lists import check outcomes, with Valid first and so equal to zero, the enum default.
 */
namespace QuavoRio.Import4D
{
    public enum ModelImportCheckingStatus
    {
        Valid,
        InvalidModelName,
        IncorrectProgramVersion,
        NumberingNotUpToDate,
        EmptyModel
    }
}
