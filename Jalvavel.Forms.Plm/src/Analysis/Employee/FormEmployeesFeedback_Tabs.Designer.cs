using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.Plan;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Plan;
using Jalvavel.Forms;
namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    partial class FormEmployeesFeedback
    {
    }
}
