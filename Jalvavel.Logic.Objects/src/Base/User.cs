/*
 * Holds one user account's names, login, password text, enabled and visible flags, group name,
 * group limit and an admin flag. Apart from GetFullName, every member is a direct field
 * pass-through with no checks. GetFullName builds a display name from the two name fields and
 * falls back to Login when they give nothing.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using ValvoNia.Base.Extensions;

	public class User : IUser, ILogicObject
	{
		private int id;

		private string name;

		private string firstName;

		private string login;

		private string pwd;

		private bool enabled;

		private bool visible;

		private string groupName;

		/// <summary>
		/// A double with no range check, so any amount, including 0 or a negative value, is stored
		/// as given.
		/// </summary>
		private double groupMaxAmount;

		private bool isAdmin;

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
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

		public double GroupMaxAmount
		{
			get
			{
				return this.groupMaxAmount;
			}
			set
			{
				this.groupMaxAmount = value;
			}
		}

		public string GroupName
		{
			get
			{
				return this.groupName;
			}
			set
			{
				this.groupName = value;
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

		public bool IsAdmin
		{
			get
			{
				return this.isAdmin;
			}
			set
			{
				this.isAdmin = value;
			}
		}

		public string Login
		{
			get
			{
				return this.login;
			}
			set
			{
				this.login = value;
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

		public string Pwd
		{
			get
			{
				return this.pwd;
			}
			set
			{
				this.pwd = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		public User()
		{
		}

		/// <summary>
		/// Builds the display name only from the current FirstName, Name and Login values, so it
		/// changes as soon as any of them is reassigned.
		/// </summary>
		public string GetFullName()
		{
			// String concatenation treats a null part as empty, so FirstName null and Name
			// "Dupont" give " Dupont" before ToTrim is applied.
			string item = (this.FirstName + " " + this.Name).ToTrim();
			// IsNullOrWhiteSpace covers a null, empty or blank result, so both names null or blank
			// falls back to Login, which is returned even if it is null.
			bool isEmpty = string.IsNullOrWhiteSpace(item);
			if (isEmpty)
			{
				item = this.Login;
			}
			return item;
		}
	}
}
