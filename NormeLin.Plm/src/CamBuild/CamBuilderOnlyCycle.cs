/*
 * Specialises the workstation CAM builder so that it runs with onlyCncCycle set, forwarding every
 * constructor argument to the base and passing false for its final parameter.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using Jalvavel.Fnc;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel.Processes;
using System.Data.SqlClient;
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using NormeLin.Plm.CamBuild;

namespace NormeLin.Plm.CamBuild
{
    public class CamBuilderOnlyCycle : CamBuilderMefWorkstation
    {
        public CamBuilderOnlyCycle(int mefId, System.Collections.Generic.List<int> bradavanWs, bool removePlateNesting = false, int subContractor = -1) : base(mefId, bradavanWs, removePlateNesting, subContractor, false)
        {
            // Set after the base constructor returns, so base construction runs before the flag is
            // raised.
            onlyCncCycle = true;            
        }              
    }
}
