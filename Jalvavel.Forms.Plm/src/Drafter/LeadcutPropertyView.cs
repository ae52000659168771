/*
 * Exposes a leadcut tooling item to a property grid, forwarding machining and lead-in/lead-out
 * properties to the wrapped item. Changing a lead type or dimension while automatic leadcut is off
 * first recomputes the origin of a clone of the item's 3D path using the company leadcut options.
 * It then stores that path, turns automatic leadcut on and applies the new value. UpdateView
 * resets the default visibility and hides one more property for multi-selections, and the advanced
 * action opens a modal manager.
 */
using System;
using System.ComponentModel;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Robot;
using Jalvavel.Forms.Plm.Drafter.AdvancedTooling;

namespace Jalvavel.Forms.Plm.Drafter
{
	public sealed class LeadcutPropertyView : ToolingPropertyView<PartLeadcutView>
	{

		#region "propriete"

		/// <summary>
		/// Group and Sequence, like Compensation and Process below, read and write the wrapped item
		/// directly with no checks.
		/// </summary>
		[Category("Usinage")]
		[DisplayName("Groupe")]
		[SpDescription("Numero groupe")]
		[Browsable(true)]
		[ReadOnly(false)]
		[System.ComponentModel.TypeConverter(typeof(SpIntConverter))]
		public int Group
		{
			get { return item.Group; }
			set { item.Group = value;  }
		}


		[Category("Usinage")]
		[DisplayName("Sequence")]
		[SpDescription("Numero sequence")]
		[Browsable(true)]
		[ReadOnly(false)]
		public int Sequence
		{
			get { return item.Sequence; }
			set
			{
				item.Sequence = value;
			}
		}

		[Category("Usinage")]
		[DisplayName("Compensation")]
		[SpDescription("Compensation")]
		[Browsable(true)]
		[ReadOnly(false)]
		[System.ComponentModel.TypeConverter(typeof(SpEnumConverter))]
		public PartLeadcutCompensationType Compensation
		{ 
			get
			{
				return item.Compensation;
			} 
			set
			{
				item.Compensation = value;
			}
		}

		[Category("Usinage")]
		[DisplayName("Procede")]
		[SpDescription("Procede de fabrication")]
		[Browsable(true)]
		[ReadOnly(false)]
		[System.ComponentModel.TypeConverter(typeof(SpEnumConverter))]
		public PartLeadcutProcess Process
		{
			get
			{
				return item.Process;
			}
			set
			{
				item.Process = value;
			}
		}

		[Category("Amorcages")]
		[DisplayName("Type amorcage entree")]
		[SpDescription("Type amorçage entree")]
		[Browsable(true)]
		[ReadOnly(false)]
		[System.ComponentModel.TypeConverter(typeof(SpEnumConverter))]
		public LeadInType LeadInType
		{
			get { return item.LeadInType;  }
			set
			{
				// Setting the same type does nothing, so the path is left untouched.
				if (item.LeadInType != value)
				{
					var newPath = (this.item.Path3D.Clone() as Path3D);

					// desactivation auto leadcut au premier changement d'un type
					if (item.Leadcut.AutomaticLeadIn == true) if (item.LeadInType == LeadInType.None && item.LeadOutType == LeadOutType.None) item.Leadcut.AutomaticLeadIn = false;
					if (item.Leadcut.AutomaticLeadIn == false)
					{
						// Recompute only for a real type with a dimension above 0.01: going from
						// None to a lead-in type with dimension 5 updates the origin, while
						// dimension 0 just stores the type and leaves automatic leadcut off.
						if (value != LeadInType.None && item.Leadcut.LeadInDimension > 0.01)
						{
							bool isInPartZone = false;
							// Default options are used when the company string is empty; if
							// deserialization yields null, isInPartZone stays false.
							LeadcutOptions opt = new LeadcutOptions();

							if (!string.IsNullOrEmpty(CurrentCompany.LeadcutOptions))
							{
								opt = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);
							}
							if (opt != null) isInPartZone = opt.LeadinLocationMode == LeadinLocationMode.LowestLength;
							// The origin is updated on the clone and the clone is assigned back,
							// so the item's path is replaced rather than edited in place; this
							// happens before the new type is stored.
							newPath.UpdateOrigin(null, 0.000001, isInPartZone, 10d);

							this.item.Path3D = newPath;
							// With automatic leadcut marked on, later changes skip this
							// recomputation unless the reset step above switches it off again.
							item.Leadcut.AutomaticLeadIn = true;
						}
					}

					item.LeadInType = value;
				}

			}
		}

		[Category("Amorcages")]
		[DisplayName("Type amorcage sortie")]
		[SpDescription("Type amorçage sortie")]
		[Browsable(true)]
		[ReadOnly(false)]
		[System.ComponentModel.TypeConverter(typeof(SpEnumConverter))]
		public LeadOutType LeadOutType
		{
			get { return item.LeadOutType; }
			set
			{
				if (item.LeadOutType != value)
				{
					var newPath = (this.item.Path3D.Clone() as Path3D);

					// desactivation auto leadcut au premier changement d'un type
					if (item.Leadcut.AutomaticLeadIn == true) if (item.LeadInType == LeadInType.None && item.LeadOutType == LeadOutType.None) item.Leadcut.AutomaticLeadIn = false;
					if (item.Leadcut.AutomaticLeadIn == false)
					{
						if (value != LeadOutType.None && item.Leadcut.LeadOutDimension > 0.01)
						{
							bool isInPartZone = false;
							LeadcutOptions opt = new LeadcutOptions();

							if (!string.IsNullOrEmpty(CurrentCompany.LeadcutOptions))
							{
								opt = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);
							}
							if (opt != null) isInPartZone = opt.LeadinLocationMode == LeadinLocationMode.LowestLength;
							newPath.UpdateOrigin(null, 0.000001, isInPartZone, 10d);

							this.item.Path3D = newPath;
							item.Leadcut.AutomaticLeadIn = true;
						}
					}

					item.LeadOutType = value;

				}
			}
		}

		[Category("Amorcages")]
		[DisplayName("Dimension amorcage entree")]
		[SpDescription("Dimension amorcage entree")]
		[Browsable(true)]
		[ReadOnly(false)]
		public double LeadInDimension
		{
			get { return item.LeadInDimension; }
			set {
				if (item.LeadInDimension != value)
				{
					var newPath = (this.item.Path3D.Clone() as Path3D);
					// Unlike the type setters, there is no reset step and no dimension threshold:
					// the origin is recomputed only when automatic leadcut is off and a lead-in
					// type is set.
					if (item.Leadcut.AutomaticLeadIn == false)
					{
						if (item.LeadInType != LeadInType.None)
						{
							bool isInPartZone = false;
							LeadcutOptions opt = new LeadcutOptions();

							if (!string.IsNullOrEmpty(CurrentCompany.LeadcutOptions))
							{
								opt = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);
							}
							if (opt != null) isInPartZone = opt.LeadinLocationMode == LeadinLocationMode.LowestLength;
							newPath.UpdateOrigin(null, 0.000001, isInPartZone, 10d);
							
							this.item.Path3D = newPath;
							item.Leadcut.AutomaticLeadIn = true;
						}
					}

					item.LeadInDimension = value; 
				}
			}
		}

		[Category("Amorcages")]
		[DisplayName("Dimension amorcage sortie")]
		[SpDescription("Dimension amorcage sortie")]
		[Browsable(true)]
		[ReadOnly(false)]
		public double LeadOutDimension
		{
			get { return item.LeadOutDimension; }
			set {
				if (item.LeadOutDimension != value)
				{
					var newPath = (this.item.Path3D.Clone() as Path3D);
					// Mirrors LeadInDimension, keyed on the lead-out type.
					if (item.Leadcut.AutomaticLeadIn == false)
					{
						if (item.LeadOutType != LeadOutType.None)
						{
							bool isInPartZone = false;
							LeadcutOptions opt = new LeadcutOptions();

							if (!string.IsNullOrEmpty(CurrentCompany.LeadcutOptions))
							{
								opt = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);
							}
							if (opt != null) isInPartZone = opt.LeadinLocationMode == LeadinLocationMode.LowestLength;
							newPath.UpdateOrigin(null, 0.000001, isInPartZone, 10d);

							this.item.Path3D = newPath;
							item.Leadcut.AutomaticLeadIn = true;
						}
					}

					item.LeadOutDimension = value; 

				}
			}
		}

		#endregion

		public LeadcutPropertyView(PartLeadcutView item) : base(item)
		{
		}

		/// <summary>
		/// After the base defaults, two properties are made visible and editable.
		/// </summary>
		protected override void SetDefaultView()
		{
			base.SetDefaultView();

			SetPropertyBrowsable(global::aps.aicm(159442), true);
			SetPropertyReadOnly(global::aps.aicm(159442), false);
			SetPropertyReadOnly(global::aps.aicm(159011), false);
			SetPropertyBrowsable(global::aps.aicm(159011), true);
		}

		protected override void UpdateView()
		{
			SetDefaultView();
			// With more than one selected tooling, one property is hidden on top of the defaults.
			if (selection != null && selection.Count > 1) SetPropertyBrowsable(global::aps.aicm(159020), false);
		}

		public override void OpenAdvancedProperties()
		{
			// The dialog is loaded before being shown modally and disposed when it closes.
			using (var fm = new FormAdvancedLeadcutManager(this.item, null))
			{
				fm.Load();
				fm.ShowDialog();
			}
		}

	}
}
