/*
 * Holds one internal enum, LinkWDataActionType, with three members.
 */
using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base;
using NormeLin.Base;
using ZalneBex.Base;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using VelviLor;
using System.Net.Http.Formatting;
using System.Xml.Serialization;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using Jalvavel.Pni.Base;
using Jalvavel.Processes.Plm.WebApiTools;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;

namespace Jalvavel.Interfaces.Solvivan.WebApi;

using Jalvavel.Interfaces.Solvivan.PlmWebApiAct;

/// <summary>
/// Having no access modifier makes it assembly-internal, and implicit values give U 0, I 1, O 2, so
/// reordering members changes their numbers.
/// </summary>
enum LinkWDataActionType {
  U,
  I,
  O,
}
