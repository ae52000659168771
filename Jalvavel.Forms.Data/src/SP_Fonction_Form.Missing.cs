// The routine of SP_Fonction_Form (FormStandardManager.DeletedData.cs) that ControlReadOnlyManager,
// FormEditBindingSourceManager and 053's stock screens call and that no piece holds: it sets one
// control read-only or back, and tells whether its children are to be walked too; its body did not
// come with the commit.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
	public static partial class SP_Fonction_Form
	{
		public static bool ControlReadOnlyRecursif(bool readOnly, Control control, List<Control> controlEnabledOriginalList = null)
		{
			throw new NotImplementedException("SP_Fonction_Form.ControlReadOnlyRecursif: its body did not come with the commit");
		}
	}
}
