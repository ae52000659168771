#region using

using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics.Data;
using ValvoNia.Base;
using ValvoNia.Cad.Data;
using ValvoNia.Services.Cad;
using ValvoNia.Single;
using ValvoNia.UI.Cad;
using NormeLin.Plm;
using NormeLin.Plm.Control;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Order;
using NormeLin.Plm.Plan.ProjectProvisionalWeight;
using Jalvavel.Forms.Plm.Global;
using Jalvavel.Forms.Plm.Wbs;
#endregion using

namespace Jalvavel.Forms.Plm {
	public partial class FormProjectManager : Data.FormStandardManager<FormProject>, ILockField {
	}
}
