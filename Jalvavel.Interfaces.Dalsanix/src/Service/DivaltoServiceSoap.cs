#region Using Directives

using System;
using System.ServiceModel;

#endregion

namespace Jalvavel.Interfaces.Dalsanix.Service
{
    /// <remarks/>
    [ServiceContract(Namespace = "http://www.Divalto.fr/WebService/", ConfigurationName = "DivaltoServiceSoap")]
    public interface DivaltoServiceSoap
    {
        /// <remarks/>
        [OperationContract(Action = "http://www.Divalto.fr/WebService/WebServiceDiva", ReplyAction = "*")]
        WebServiceDivaResponse WebServiceDiva(WebServiceDivaRequest request);
    }
}
