/*
 * Shows one balance analysis for a workshop display item. The constructor copies the item's ID and
 * comment and parses the item's Name into a BalanceAnalysis value. It also packs the company ID
 * and item ID into one loader-argument object that the child control receives. BuildControl then
 * picks the balance control that matches that value and docks it to fill. AddControl swaps it in
 * through the invoker and copies the child's title into Title. The invoker is created before
 * BuildControl runs because AddControl depends on it.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.Analysis;
using Jalvavel.WorkshopDisplay.Controls.BalanceControls;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using NormeLin.Plm.Enums;
using Core = ValvoNia;
using Data = NormeLin;

namespace Jalvavel.WorkshopDisplay.Controls
{
	public class BalanceItemControl : UserControl
	{
		#region Proprietes
		public int ComId { get { return comId; } }
		public int CpyId { get { return cpyId; } }
		public string Title { get { return title; } }
		public string Comment { get { return comment; } }
		public BalanceAnalysis TypeBalance { get { return typeBalance; } }
		#endregion

		private int comId;
		private int cpyId;
		private BalanceAnalysis typeBalance;
		private BilanAnalysisLoaderArgs arguments;
		private ValvoNia.UI.MultiThreading invoker;
		private Control currentControl;
		private string title = string.Empty;
		private string comment = string.Empty;

		#region Constructeurs
		/// <summary>
		/// Used by the designer: only the layout is set up, so no balance control is built and
		/// Title stays empty.
		/// </summary>
		public BalanceItemControl()
		{
			InitializeComponent();
		}

		public BalanceItemControl(BalanceDisplayItem balanceItem, int cpyId)
		{
			this.InitializeComponent();

			this.comId = balanceItem.ID;
			this.cpyId = cpyId;
			this.comment = balanceItem.Comment;

			// If Name matches no BalanceAnalysis member, TryParse sets typeBalance to the enum's
			// default value, and BuildControl acts on that value.
			Enum.TryParse(balanceItem.Name, out this.typeBalance);

			// The same argument object is passed to whichever child is built, so the item's ID
			// reaches it as the analysis filter's ComId.
			this.arguments = new BilanAnalysisLoaderArgs() { CpyId = this.cpyId, AnalysisFilterObject = new Data.Plm.Analysis.AnalysisFilterObject() { ComId = this.comId } };
			this.invoker = new Core.UI.MultiThreading(this);
			this.BuildControl();
		}
		#endregion

		#region Methodes Privées

		/// <summary>
		/// The checks are separate ifs, but typeBalance holds a single value, so at most one branch
		/// assigns control; with no match, control stays null and nothing is added.
		/// </summary>
		private void BuildControl()
		{
			Control control = null;
			if (this.typeBalance == BalanceAnalysis.Job)
			{
				control = new BalanceInMefControl(this.arguments);
			}
			if (this.typeBalance == BalanceAnalysis.Nestings)
			{
				control = new BalanceNestingControl(this.arguments);
			}
			if (this.typeBalance == BalanceAnalysis.Operations)
			{
				control = new BalanceOperationControl(this.arguments);
			}
			if (this.typeBalance == BalanceAnalysis.Production)
			{
				control = new BalanceProductionControl(this.arguments);
			}
			if (this.typeBalance == BalanceAnalysis.FeedbackType)
			{
				control = new BalanceFbkTypeControl(this.arguments);
			}

			if (control != null) { control.Dock = DockStyle.Fill; }

			this.AddControl(control);
			this.currentControl = control;
		}
		private void AddControl(Control control)
		{
			// Layout is suspended while the previous child is removed and the new one added, so
			// the swap is laid out once at ResumeLayout; Title is only filled once this delegate
			// has run.
			this.invoker.InvokeMethod(() =>
			{
				SuspendLayout();

				if (this.currentControl != null) { this.Controls.Remove(this.currentControl); }

				if (control != null) { this.Controls.Add(control); }

				// recupération du titre du controle
				if (control is BalanceFbkTypeControl)
				{
					title = (control as BalanceFbkTypeControl).Title;
				}
				else if (control is BalanceInMefControl)
				{
					title = (control as BalanceInMefControl).Title;
				}
				else if (control is BalanceNestingControl)
				{
					title = (control as BalanceNestingControl).Title;
				}
				else if (control is BalanceOperationControl)
				{
					title = (control as BalanceOperationControl).Title;
				}
				else if (control is BalanceProductionControl)
				{
					title = (control as BalanceProductionControl).Title;
				}

				this.ResumeLayout();
			});
		}

		#endregion

		/// <summary>
		/// Only the designer container is released here; child controls held in Controls are
		/// disposed by the base Control.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer		

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BalanceItemControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "BalanceItemControl";
			this.Size = new System.Drawing.Size(378, 236);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
