/*
 * Holds one employee's identity fields as a plain mutable data object behind IEmployee and
 * ILogicObject. Each property reads and writes its own backing field with no checks, so null
 * strings and any integer pass through unchanged.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using System.Diagnostics;

	[DebuggerDisplay("Id={this.Id}, Name={this.Name}, FirstName={this.FirstName}, Badge={this.Badge}")]
	public class Employee : IEmployee, ILogicObject
	{
		private int id;

		private string name;

		private string firstName;

		private string matricule;

		private string badge;

		/// <summary>
		/// Nullable, so an employee can exist with no linked user id; it stays null unless a caller
		/// sets it.
		/// </summary>
		private int? userId;

		public string Badge
		{
			get
			{
				return this.badge;
			}
			set
			{
				this.badge = value;
			}
		}

		public string FirstName
		{
			get
			{
				return this.firstName;
			}
			set
			{
				this.firstName = value;
			}
		}

		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Matricule
		{
			get
			{
				return this.matricule;
			}
			set
			{
				this.matricule = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public int? UserId
		{
			get
			{
				return this.userId;
			}
			set
			{
				this.userId = value;
			}
		}

		public Employee()
		{
		}
	}
}
