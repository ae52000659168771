namespace Jalvavel.Forms.Plm.Nesting
{
	using System;
	using System.Collections.ObjectModel;

	public class FieldBindingList : KeyedCollection<FieldName, FieldBinding>
	{
		/// <summary>
		/// The local-settings keys under which the 3D cutting screen keeps its preview's layout and options (other-version
		/// names; their texts did not come: chosen, named after themselves).
		/// </summary>
		public const string PreviewControlConfigurationNest3DCutting = "PreviewControlConfigurationNest3DCutting";
		public const string PreviewControlOptionsConfigurationNest3DCutting = "PreviewControlOptionsConfigurationNest3DCutting";

		public FieldBindingList()
		{
		}

		/// <summary>
		/// Keys by Name, so adding a second binding with the same FieldName throws.
		/// </summary>
		protected override FieldName GetKeyForItem(FieldBinding item)
		{
			if (item == null)
				throw new ArgumentNullException(global::aps.aicm(343578));

			return item.Name;
		}
	}
}
