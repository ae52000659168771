using System.Net.Http;
using System.Web.Http;
using ValvoNia.Base;
using ValvoNia.Base.Commun;
using ValvoNia.Base.MultipartForm;
using NormeLin.Base;
using ZalneBex.Base;
using ZalneBex.ProdManagementSpace;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.DataAdapter;
using Jalvavel.Processes.Base.Export;
using Jalvavel.Processes.Base.Ged;
using Jalvavel.Processes.Base.Ged.Datas;
using Jalvavel.Processes.Indus.Managers;
using Jalvavel.Processes.Plm;
using VelviLor;
using ZalneBex.Base.Attributes;
using System.Net.Http.Formatting;
using System.Xml.Serialization;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Datas;
using NormeLin.Base.Factory;
using NormeLin.Base.Sql;
using ZalneBex.TradingPlaceSpace;
using ZalneBex.UserSpace;
using Jalvavel.Pni.Base;
using Jalvavel.Pni.Base.Attributes;
using Jalvavel.Pni.Base.Extensions;
using Jalvavel.Pni.Base.HtmlCtrl;
using Jalvavel.Pni.Base.MultiCommand;
using Jalvavel.Processes.Base.Selector;
using Jalvavel.Processes.Plm.Native;
using Jalvavel.Processes.Plm.WebApiTools;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using NormeLin.Base.DsBuilder;
using ZalneBex.Base.Plm;
using Jalvavel.Processes.Plm.CreationAttribute;
using Jalvavel.Processes.Plm.SocietyTbl;
using ZalneBex.ProductManagementSpace.Base;
using ZalneBex.Base.PnForm;
using Jalvavel.Processes.Plm.DiagControler;
using ZalneBex.VarianteSpace;
using ZalneBex.UserSpace.Base;

namespace Jalvavel.Interfaces.Solvivan.WebApi;

using Jalvavel.Interfaces.Solvivan.PlmWebApiAct;
using Jalvavel.Processes.Properties;
using Jalvavel.Processes.Join.MaterialStark;

/// <summary>
/// No access modifier, so this enum is visible only inside this assembly.
/// </summary>
enum LinkWDataActionType {
  U,
  I,
  O,
}
