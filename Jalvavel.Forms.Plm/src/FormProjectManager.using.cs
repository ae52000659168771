#region using

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Services.Cad;
using ValvoNia.Single;
using ValvoNia.UI.Cad;
using NormeLin.Plm;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Plan.ProjectProvisionalWeight;
#endregion using

namespace Jalvavel.Forms.Plm {
	public partial class FormProjectManager : Data.FormStandardManager<FormProject>, ILockField {
	}
}
