using ElnoRa;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Forms.Plm.Ship;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using System.Data.SqlClient;

namespace Jalvavel.Forms.Plm
{
   [Description("Permet de sélectionner une vue de gestion des employés.")]
   internal sealed class EmployeesManagementModeSelector : EnumSelectorItem<EmployeesManagementMode>
   {
      public EmployeesManagementModeSelector()
	      : base()
      {
      }

      protected override void ButtonNeeded()
      {
         AddNewButton(EmployeesManagementMode.Employees, aps.aicm(23903), Properties.Resources.Employee, eShortcut.AltF1, false);
         AddNewButton(EmployeesManagementMode.Workstations, aps.aicm(23992), Properties.Resources.Workstation, eShortcut.AltF2, false);
      }

      protected override string GetTitle()
      {
	      return aps.aicm(23945);
      }
   }
}
