/*
 * Keeps a list of Employee entries with deep copying and in-order searches. The copy constructor
 * clones each employee, and Items returns a new List snapshot rather than this collection.
 * FindItem returns the first stored employee equal by value to the argument. FindByLabel returns
 * the first one whose registration number matches the label. Both return null when nothing
 * matches.
 */
using ValvoNia.Cad.Macro.Ini;
using System.Diagnostics.Contracts;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Xml.Serialization;
//------------------------------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Cam3D.BaseData
{
	using System.Collections.Generic;
	//--------------------------------------------------------------------------------------------------------------------------
	public class Employees : Cam3DList<Employee>
	{
		//************************************************************************************************************************
		// Properties
		//------------------------------------------------------------------------------------------------------------------------
		public override List<Employee> Items { get { return new List<Employee>(this); } }
		//************************************************************************************************************************
		// Constructors
		//------------------------------------------------------------------------------------------------------------------------
		public Employees() : base(ItemType.Employee) { }

		public Employees(Employees clone) : base (clone)
		{
			// Cloning goes through the Employee copy constructor, which copies the registration
			// number and name strings.
			for (int i = 0; i < clone.Count; i++)
				Add((Employee)clone[i].Clone());
		}
		//************************************************************************************************************************
		// Methods
		//------------------------------------------------------------------------------------------------------------------------

		public override object Clone() { return new Employees(this); }
		//------------------------------------------------------------------------------------------------------------------------
		public Employee FindItem(Employee address)
		{
			// Employee == compares only the registration number and the name. For example, a probe
			// built as new Employee("E7") with an empty name matches a stored E7 whose name is
			// also empty, whatever its id.
			foreach (Employee i in this) { if (i == address) return i; }
			return null;
		}
		//------------------------------------------------------------------------------------------------------------------------
		public Employee FindByLabel(string label)
		{
			foreach (Employee i in this) { if (i.EmpRegNum == label) return i; }
			return null;
		}
		//************************************************************************************************************************
	}
}
