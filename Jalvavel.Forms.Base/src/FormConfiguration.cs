using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

using ElnoRa; // Pour  tbSearch
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin;
using NormeLin.Base.ParamView;
using ElnoRa.Data;
using NormeLin.Plm;

namespace Jalvavel.Forms.Base
{
}
