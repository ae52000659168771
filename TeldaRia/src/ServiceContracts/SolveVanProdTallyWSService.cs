/*
 * Declares a session contract: Login returns an int code and hands back a token, the user's last
 * workstation and an error text as out parameters, and ChangeWorkstation takes that token string.
 */
using System.ComponentModel;
using System.ServiceModel;

namespace TeldaRia.ServiceContracts
{
    [ServiceContract(Namespace = "EvnoRen")]
    [OperationsHiddenInWsdlExportExtension]
    public interface SolveVanProdTallyWSService
    {
        [OperationContract]
        [Description("Start a session for user")]
        int Login(string userName, out string token, out string lastWorkstation, out string error);

        [OperationContract]
        [Description("Change workstation for user")]
        int ChangeWorkstation(string tokenString, string newWorkstation, out string error);
    }
}
