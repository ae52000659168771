/*
 * Describes one measurement unit: its name, symbol, category, a conversion coefficient and three
 * bool flags. It is a plain mutable data object behind IUnit and ILogicObject. Each property reads
 * or writes its field directly with no checks.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using ValvoNia.Base.Extensions;
	using System.Diagnostics;

	[DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
	public class Unit : IUnit, ILogicObject
	{
		private int id;

		private string name;

		private string symbol;

		private string category;

		/// <summary>
		/// The three flags are independent fields; nothing here keeps them consistent with each
		/// other or with Coefficient.
		/// </summary>
		private bool isBaseUnit;

		private bool isMetricUnit;

		/// <summary>
		/// Starts at 0 because the constructor sets nothing, so a caller that divides by it must
		/// make sure it has been set.
		/// </summary>
		private double coefficient;

		private bool isSystemUnit;

		public double Coefficient
		{
			get
			{
				return this.coefficient;
			}
			set
			{
				this.coefficient = value;
			}
		}

		public string Category
		{
			get
			{
				return this.category;
			}
			set
			{
				this.category = value;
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

		public bool IsBaseUnit
		{
			get
			{
				return this.isBaseUnit;
			}
			set
			{
				this.isBaseUnit = value;
			}
		}

		public bool IsMetricUnit
		{
			get
			{
				return this.isMetricUnit;
			}
			set
			{
				this.isMetricUnit = value;
			}
		}

		public bool IsSystemUnit
		{
			get
			{
				return this.isSystemUnit;
			}
			set
			{
				this.isSystemUnit = value;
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

		public string Symbol
		{
			get
			{
				return this.symbol;
			}
			set
			{
				this.symbol = value;
			}
		}

		public Unit()
		{
		}
	}
}
