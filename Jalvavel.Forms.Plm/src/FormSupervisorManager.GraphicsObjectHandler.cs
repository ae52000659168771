/*
 * Adds to the supervisor manager form a private delegate type for methods that take one graphics
 * object and return nothing.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using Ionic.Zip;
using Microsoft.Web.WebView2.Core;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Graphics;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.WsBench;
using Jalvavel.Edition;
using Jalvavel.Fnc;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Graphics;
using Jalvavel.Hmi;
using VelviLor;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Enums.Plm;
using Jalvavel.Pni;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.RabbitMQ;
using TeldaRia;
using System.Drawing;
using System.Net.Sockets;
using System.ServiceModel;
using System.Web;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        /// <summary>
        /// Being private and nested, this delegate type can be named only inside
        /// FormSupervisorManager, in any of its partial parts; any method with a matching signature
        /// can be wrapped by it. The parameter is fully qualified so it binds to
        /// Jalvavel.Graphics.GraphicsObject even if another imported namespace, such as
        /// ElnoRa.Graphics, declares a type of the same name.
        /// </summary>
        private delegate void GraphicsObjectHandler(Jalvavel.Graphics.GraphicsObject graphics);
    }
}
