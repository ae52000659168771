using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using TeldaRia;

using Jalvavel.Logic;
using Jalvavel.ActionScript;
using ValvoNia.Base;
using Newtonsoft.Json;
using System.Data.SqlClient;
using ValvoNia.Cn;


namespace Jalvavel.Processes.Plm.Import
{
    public partial class CamProjectImportManager : FileProjectImportManager
    {
       
    }
   
}
