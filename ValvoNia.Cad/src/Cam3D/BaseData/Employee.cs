using System;
using System.Diagnostics;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Cam3D.BaseData
{
	//--------------------------------------------------------------------------------------------------------------------------
	[DebuggerDisplay("ID={this.id} | {this.itemType} [label={this.empRegNum}]")]
	public class Employee : Cam3DList<ICam3DItem>
	{
		/// <summary>
		/// Registration number; when set through the property it also becomes the lookup key.
		/// </summary>
		string empRegNum;
		public string EmpRegNum
		{
			get { return empRegNum; }
			// An empty or null number falls back to a generated key of item type name plus id and
			// marks the key as not defined.
			set { empRegNum = value; if (string.IsNullOrEmpty(value)) { key = Enum.GetName(typeof(ItemType), itemType) + id.ToString(); isKeyDefined = false; } else { key = value; isKeyDefined = true; } }
		}

		string	empName;
		public	string			EmpName		{ get { return	empName;		}	set {	empName = value;	} }


		#region Constructors (3)
		//------------------------------------------------------------------------------------------------------------------------

		public Employee() : base(ItemType.Employee)
		{
			empRegNum			= string.Empty;
			empName				= string.Empty;
		}
		public Employee(string label) : this()
		{
			// Goes through the property, not the field, so the key is set from the label as well.
			EmpRegNum = label;
		}
		public Employee(Employee clone) : base (clone)
		{
			// Null strings in the source stay null in the copy, since the parameterless
			// constructor is not run here.
			if (clone.EmpRegNum		!= null)	empRegNum		= (string)	clone.EmpRegNum.Clone();
			if (clone.EmpName		!= null)	empName			= (string)	clone.EmpName.Clone();
		}
		//------------------------------------------------------------------------------------------------------------------------
		public override object Clone()		{ return new Employee(this); }
		#endregion Constructors


		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether two <see cref="Employee"/> objects are considered equals.
		/// </summary>
		/// <param name="left">The left object to compare.</param>
		/// <param name="right">The right object to compare.</param>
		/// <returns>True if the employees are equal.</returns>
		public static bool operator ==(Employee left, Employee right)
		{
			// Casts to object so the null checks do not call this operator again.
			if ((object)left == null && (object)right == null) { return true; }
			if ((object)left == null) { return false; }
			if ((object)right == null) { return false; }
			// Equality uses only the registration number and the name; id and children are not
			// compared.
			if (left.empRegNum == right.empRegNum && left.empName == right.empName)
			{
				return true;
			}

			return false;
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether two <see cref="Employee"/> objects are considered not equals.
		/// </summary>
		/// <param name="left">The left object to compare.</param>
		/// <param name="right">The right object to compare.</param>
		/// <returns>True if the employees are not equal.</returns>
		public static bool operator !=(Employee left, Employee right)
		{
			return !(left == right);
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether this <see cref="Employee"/> is considered equal to
		/// <paramref name="other"/>.
		/// </summary>
		/// <param name="other">An <see cref="Employee"/> object to compare to this instance.</param>
		/// <returns>True if the employees are equal.</returns>
		public bool Equals(Employee other) { return this == other; }
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Checks whether this <see cref="Employee"/> is considered equal to
		/// <paramref name="other"/>.
		/// </summary>
		/// <param name="other">An <see cref="System.Object"/> object to compare to this instance.</param>
		/// <returns>True if the <see cref="System.Object"/> is equal.</returns>
		public override bool Equals(object other)
		{
			// Only Employee objects can be equal; everything else, null included, gives false.
			if (other is Employee) return this == (Employee)other;

			return false;
		}
		//--------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Generates an hashcode from the registration number and the name, the same fields used by equality.
		/// </summary>
		/// <returns>An hascode generated from the registration number and the name.</returns>
		public override int GetHashCode() { return unchecked(((empRegNum != null ? empRegNum.GetHashCode() : 0) * 31) ^ (empName != null ? empName.GetHashCode() : 0)); }

	}
}
