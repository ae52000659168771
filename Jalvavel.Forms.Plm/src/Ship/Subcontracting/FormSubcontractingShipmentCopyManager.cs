/*
 * Runs a copy-shipment dialog that either copies a source shipment to a chosen subcontractor or
 * copies it internally to a new shipment. The constructor loads the source shipment's supplier and
 * sets up the form for the chosen mode. The text-changed and key-selected handlers keep the
 * destination name and subcontractor id in fields, set or clear error-provider messages, and
 * enable OK only while no errors remain. OnOkClick checks the fields again and rejects a
 * destination name already used in the source shipment's company. The caller then reads the result
 * through DestinationShipmentData.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Support;
using NormeLin.Base;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Ship.Shipment;
using System;
using System.Linq;

namespace Jalvavel.Forms.Plm.Ship.Subcontracting
{
	/// <summary>
	/// Gère le formulaire pour la coppie d'expédition soit pour la sous-traitance, soit à l'interne
	/// </summary>
	public class FormSubcontractingShipmentCopyManager : FormManager<FormSubcontractingShipmentCopy>
	{
		#region Variables

		private Shipment_Row sourceShipmentRow;
		/// <summary>
		/// Supplier of the source shipment, loaded once in the constructor; it is shown as
		/// read-only text, not the chosen destination.
		/// </summary>
		private Supplier_Row subcontractor;
		private int companyId;
		private CopyMode copyMode;
		/// <summary>
		/// Set from the proposed auto-number or from non-blank text typed in the destination box;
		/// whitespace-only text leaves the previous value.
		/// </summary>
		private string destinationShipmentName;
		/// <summary>
		/// Stays 0 in ToShipment mode or until a subcontractor is picked.
		/// </summary>
		private int subcontractorId;
		#endregion //Variables

		#region Constructeur

		/// <summary>
		/// Passer le copyMode à "CopyMode.ToShipment si vous voulez faire la copie à l'interne.
		/// </summary>
		/// <param name="sourceShipmentRow">Row de l'expédition source</param>
		/// <param name="copyMode">Par défaut à ToSubContractor</param>
		public FormSubcontractingShipmentCopyManager(Shipment_Row sourceShipmentRow, CopyMode copyMode = CopyMode.ToSubContractor, int mefId = -1)
		{
			Form.Text = Traduction.TradWord(Form.Text);
			this.sourceShipmentRow = sourceShipmentRow;
			this.copyMode = copyMode;
			// This check must run before GetSubcontractor, which reads SUP_ID from the source row.
			if (this.sourceShipmentRow == null)
			{
				throw new NullReferenceException(Traduction.TradWord("La feuille d'expédition est null"));
			}
			this.subcontractor = GetSubcontractor();
			this.companyId = mefId;
			form.tbDestShipmentName.MandatoryField = true;
			form.dbstbSubcontractor.MandatoryField = true;
			if (copyMode == CopyMode.ToSubContractor)
			{
				Form.dbstbSubcontractor.ModeRequete = true;                
				// The default mefId of -1 means no company was given, so the general subcontractor
				// query is used instead of the company-filtered one.
				if (companyId > 0)
				{
					Form.dbstbSubcontractor.Requete = Supplier_Factory.SubContractorByComIdMefId(companyId, true, sourceShipmentRow.SUP_ID.ToInt32());
				}
				else
				{
                    Form.dbstbSubcontractor.Requete = Supplier_Factory.GetAllSubSuppliers(1, false,sourceShipmentRow.SUP_ID.ToInt32());
                }
				// When auto-numbering is enabled, the next number for the source company is
				// proposed as the destination name.
				if (Param.PackageAutoNumMode != PackageAutoNumMode.Disabled)
				{
					var nextShipmentNum = Shipment_Factory.GetShipmentNextNum(sourceShipmentRow.COM_ID.ToInt32());
					if (nextShipmentNum != null)
					{
						destinationShipmentName = nextShipmentNum.ToString();
					}
					form.tbDestShipmentName.Text = nextShipmentNum.ToString();
				}
			}
			else if (copyMode == CopyMode.ToShipment)
			{
				// Internal copies need no subcontractor, so the picker is disabled and hidden
				// along with its label.
				form.dbstbSubcontractor.Enabled = false;
				form.dbstbSubcontractor.Visible = false;
				form.lblDestSubcontractor.Visible = false;
			}
			form.tbSrcShipmentName.Text = this.sourceShipmentRow.SHP_NAM.ToString();
			form.tbSubcontractorName.Text = subcontractor.SUP_NAM.ToString();
		}
		#endregion //Constructeur

		#region Events

		private void OnOkClick(object sender, EventArgs e)
		{
			// Both the form validation and a zero error count are required, so errors left by the
			// change handlers also block the copy.
			if (Form.Validate() && form.errorProvider.ErrorCount == 0)
			{
				if (copyMode == CopyMode.ToSubContractor)
				{					
					var result = form.dbstbSubcontractor.ValeurCleInt;
					// -1 is the key value that means no subcontractor is selected.
					if (result == null || Convert.ToInt32(result) == -1)
					{
						form.errorProvider.SetError(form.dbstbSubcontractor, Traduction.TradWord("Sélectionnez un sous-traitant"));
						ElnoRa.MessageBox.Show($"{Traduction.TradWord("La copie n'est pas permise")}.{Environment.NewLine}{Traduction.TradWord("Sélectionnez un sous-traitant")}",Traduction.TradWord("Attention"),SP_Message_Image.Warning);
						return;		
					}
					else
					{
						form.errorProvider.SetError(form.dbstbSubcontractor,null);
					}
				}
				// Name uniqueness is checked only within the source shipment's company.
				var shipmentRow = Shipment_Factory.GetByName(destinationShipmentName, sourceShipmentRow.COM_ID.ToInt32()).ToList();
				if (shipmentRow.Count <= 0)
				{
					form.errorProvider.SetError(form.tbDestShipmentName, null);
					// Setting DialogResult on the modal form closes it with OK, and the caller
					// then reads DestinationShipmentData.
					Form.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					form.errorProvider.SetError(form.tbDestShipmentName, $"{Traduction.TradWord("Le nom d'expédition")}.{Environment.NewLine}{Traduction.TradWord("Entrez un nom différent")}");
					ElnoRa.MessageBox.Show($"{Traduction.TradWord("Le nom d'expédition")}.{Environment.NewLine}{Traduction.TradWord("Entrez un nom différent")}", Traduction.TradWord("Attention"), SP_Message_Image.Warning);
					return;
				}
			}else
			ElnoRa.MessageBox.Show(Traduction.TradWord("Veuillez remplir les champs obligatoires"),Traduction.TradWord("Attention"),SP_Message_Image.Warning);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
		#endregion //Events

		#region Method
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.btnOK.Click += OnOkClick;
			Form.tbDestShipmentName.TextChanged += OnDestShipmentNameChanged;
			Form.btnCancel.Click += OnCancelClick;
			// KeySelected is wired only in subcontractor mode, and UnhandleEvents uses the same
			// condition so it removes exactly what was added.
			if (copyMode == CopyMode.ToSubContractor)
			{
				Form.dbstbSubcontractor.KeySelected += OnDbstbSubcontractorKeySelected;
			}			
		}

		private void OnDestShipmentNameChanged(object sender, EventArgs e)
		{
			var destShipmentName = form.tbDestShipmentName.Text.Trim();
			if (!String.IsNullOrWhiteSpace(destShipmentName))
			{
				form.errorProvider.SetError(form.tbDestShipmentName, null);
				destinationShipmentName = destShipmentName;					
			}
			else
			{
				form.errorProvider.SetError(form.tbDestShipmentName, "Veuillez entrer le nom de l'expédition");
			}
			ValidateToEnableOkButton();
		}
		private void OnDbstbSubcontractorKeySelected(object sender, KeySelectedEventArgs e)
		{
			// A null key becomes -1 and is treated as no selection.
			if (form.dbstbSubcontractor.ValeurCleInt.ToInt32(-1) != -1)
			{
				form.errorProvider.SetError(form.dbstbSubcontractor, null);
				this.subcontractorId = form.dbstbSubcontractor.ValeurCleInt.ToInt32(0);
			}
			else
			{
				form.errorProvider.SetError(form.dbstbSubcontractor, "Sélectionnez un sous-traitant");
			}
			ValidateToEnableOkButton();
		}

		private void ValidateToEnableOkButton()
		{
			// The OK button is enabled only while the error provider holds no errors. For example,
			// a blank destination name keeps it disabled until a name is typed.
			if (form.errorProvider.ErrorCount == 0)
			{
				form.btnOK.Enabled = true;
			}
			else
			{
				form.btnOK.Enabled = false;
			}
		}
		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.btnOK.Click -= OnOkClick;
			Form.tbDestShipmentName.TextChanged -= OnDestShipmentNameChanged;
			Form.btnCancel.Click -= OnCancelClick;
			if (copyMode == CopyMode.ToSubContractor)
			{
				Form.dbstbSubcontractor.KeySelected -= OnDbstbSubcontractorKeySelected;
			}
		}
		#endregion //Method

		#region Functions
		private Supplier_Row GetSubcontractor()
		{
			// If no row is found, the constructor fails, so the dialog cannot open for a shipment
			// whose supplier no longer exists.
			var st = Supplier_Factory.GetById(sourceShipmentRow.SUP_ID.ToInt32());
			if (st.Count > 0)
				return st.GetFirst();
			else
				throw new Exception("Le sous-traitant a été supprimé");
		}
		#endregion //Functions

		#region Properties
		/// <summary>
		/// Returns the mode, the destination name and the subcontractor id (0 when none was chosen)
		/// as one tuple.
		/// </summary>
		public (CopyMode copyMode, string destShipmentName, int destSubcontractorId) DestinationShipmentData => (copyMode, destinationShipmentName, subcontractorId);
		#endregion //Properties
	}
}
