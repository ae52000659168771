/*
 * Grid column whose cells are SPProfileCategoryCell and which holds the ProfileTypeCollection
 * those cells use for icons. The collection is built in the constructor and rebuilt whenever
 * NullValue changes, so it always matches that flag.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ValvoNia.Base.TradCombos;



namespace ElnoRa
{
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SPProfileCategoryColumn : DataGridViewColumn
	{
		public const bool DefaultNullValue = false;

		private bool nullValue;

		private ProfileTypeCollection profileTypeCollection;

		[Browsable(true)]
		[Category("Fabrikam-Works")]
		[Description("Sélection de la valeur null possible.")]
		[DefaultValue(false)]
		public bool NullValue
		{
			get
			{
				return nullValue;
			}
			set
			{
				// The collection is rebuilt only on a real change, so setting the same value again
				// is cheap.
				if (nullValue != value)
				{
					nullValue = value;
					UpdateProfileTypeCollection();
				}
			}
		}

		public ProfileTypeCollection ProfileTypeCollection => profileTypeCollection;

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// Any template whose type is not SPProfileCategoryCell or one of that class's base
				// types is rejected with InvalidCastException; null passes.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(SPProfileCategoryCell)))
				{
					throw new InvalidCastException(cp.eab(7306));
				}
				base.CellTemplate = value;
			}
		}

		public SPProfileCategoryColumn()
			: base(new SPProfileCategoryCell())
		{
			// The constructor builds the collection for the default NullValue of false, so
			// ProfileTypeCollection is set before any cell paints.
			UpdateProfileTypeCollection();
		}

		private void UpdateProfileTypeCollection()
		{
			if (nullValue)
			{
				profileTypeCollection = ProfileTypeCollection.GetAllWithNullValue();
			}
			else
			{
				profileTypeCollection = ProfileTypeCollection.GetAll();
			}
		}
	}
}
