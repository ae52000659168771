/*
 * Holds one named field's current value next to a snapshot that Init takes, so ValueChanged can
 * tell whether the value moved since then.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	using ValvoNia.Base.Extensions;

	public class FieldBinding
	{
		private FieldName name;
		private object? value;
		private object? valueHasToBeCheckedBefore;

		public FieldName Name
		{
			get
			{
				return this.name;
			}
		}

		public object? Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public FieldBinding(FieldName name)
		{
			this.name = name;
		}

		public bool IsNull()
		{
			return this.value.IsNullOrDbNull();
		}

		public bool ValueChanged()
		{
			// Uses object.Equals, so two nulls count as unchanged and a boxed int never equals a
			// boxed double.
			return (!object.Equals(this.valueHasToBeCheckedBefore, this.Value));
		}

		public void Init()
		{
			this.valueHasToBeCheckedBefore = this.Value;
		}
	}
}
