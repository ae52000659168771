/*
 * Property-grid view for a draft tooling item: UpdateView only reapplies the base default layout,
 * and OpenAdvancedProperties loads the advanced draft manager, shows it modally and disposes it on
 * close.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Forms.Plm.Drafter.AdvancedTooling;

namespace Jalvavel.Forms.Plm.Drafter
{
    public sealed class DraftPropertyView : ToolingPropertyView<PartDraftView>
	{
		public DraftPropertyView(PartDraftView item) : base(item)
		{
		}

		protected override void SetDefaultView()
		{
			base.SetDefaultView();
		}

		protected override void UpdateView()
		{
			SetDefaultView();
		}

		public override void OpenAdvancedProperties()
		{
			using (var fm = new FormAdvancedDraftManager(this.item, null))
			{
				fm.Load();
				fm.ShowDialog();
			}
		}

	}
}
