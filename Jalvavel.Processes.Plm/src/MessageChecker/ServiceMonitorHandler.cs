/*
 * Callback returning, per service contract type, lists of string and EndpointAddress pairs; the
 * ref flag lets it change the caller's variable.
 */
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace Jalvavel.Processes.Plm.MessageChecker
{
    public delegate Dictionary<ServiceContractType, List<Tuple<string, EndpointAddress>>> CountServiceForCurrentDataBaseHandler(ServiceContractType[] serviceContractTypeList, ref bool firstRefresh3dServiceRun);
}
