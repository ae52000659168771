/*
 * Filter criterion that names, initializes and sets the default value of its WinForms control, and
 * also returns that control.
 */
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock {
	public interface IFilterCriteriaType {
		void SetControlName(string name);

		void InitializeControl();

		void SetDefaultValue();

		string GetControlTypeName();

		Control GetControl();
	}
}
