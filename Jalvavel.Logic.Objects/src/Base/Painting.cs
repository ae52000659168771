/*
 * Holds one painting record's name, description, thickness, part types, tooling status and a set
 * of bool flags as a plain mutable data object. Each property simply reads or writes its field. No
 * property derives one value from another or checks any value.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using ZalneBex.Enums.Base;
	using System.Diagnostics;

	[DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
	public class Painting : IPainting, ILogicObject
	{
		private int id;

		private string name;

		private string description;

		private double thickness;

		/// <summary>
		/// Holds a single ToolingPartType value as given; the setter stores it without checking it.
		/// </summary>
		private ToolingPartType partTypes;

		private ToolingStatus toolingStatus;

		private bool unitaryBundle;

		/// <summary>
		/// Three separate flags; the class does not keep SymmetryXY in step with SymmetryX and
		/// SymmetryY, so all eight combinations can be stored.
		/// </summary>
		private bool symmetryX;

		private bool symmetryY;

		private bool symmetryXY;

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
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

		public ToolingPartType PartTypes
		{
			get
			{
				return this.partTypes;
			}
			set
			{
				this.partTypes = value;
			}
		}

		public bool SymmetryX
		{
			get
			{
				return this.symmetryX;
			}
			set
			{
				this.symmetryX = value;
			}
		}

		public bool SymmetryXY
		{
			get
			{
				return this.symmetryXY;
			}
			set
			{
				this.symmetryXY = value;
			}
		}

		public bool SymmetryY
		{
			get
			{
				return this.symmetryY;
			}
			set
			{
				this.symmetryY = value;
			}
		}

		public double Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				this.thickness = value;
			}
		}

		public ToolingStatus ToolingStatus
		{
			get
			{
				return this.toolingStatus;
			}
			set
			{
				this.toolingStatus = value;
			}
		}

		public bool UnitaryBundle
		{
			get
			{
				return this.unitaryBundle;
			}
			set
			{
				this.unitaryBundle = value;
			}
		}

		/// <summary>
		/// Sets nothing, so a new instance has null strings, 0 thickness, false flags and the
		/// zero-valued member of both enums.
		/// </summary>
		public Painting()
		{
		}
	}
}
