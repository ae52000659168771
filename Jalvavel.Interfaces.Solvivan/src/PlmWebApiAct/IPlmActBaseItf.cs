/*
 * Internal contract for an action that holds a PlmWebApiStream and exposes two bool-returning
 * steps: executing a command and parsing an internal one.
 */
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct;

using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using ValvoNia.Base;

internal interface IPlmActBaseItf {
  PlmWebApiStream prcData { get; set; }

  bool ExecuteCommand(PlmWebApiStream prc);

  bool ParseInternalCommand ();

}
