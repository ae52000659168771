/*
 * Holds the data for one CAD layer: its name, description, entity number, colour text and
 * visibility. The string fields start as empty strings. The setters assign only when the new value
 * differs, and the second constructor fills all five fields at once.
 */
#region Using Directives

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
#endregion

namespace ElnoRa.Cad
{
	public class CadLayer
	{
		#region Variable Declaration

		private string _Name = "";
		private string _Description = "";
		private int _EntityNumber;
		private string _Color = "";
		private bool _Visible;
		#endregion

		#region Properties
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if (_Name != value)
				{
					_Name = value;
				}
			}
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				if (_Description != value)
				{
					_Description = value;
				}
			}
		}

		public int EntityNumber
		{
			get
			{
				return _EntityNumber;
			}
			set
			{
				if (_EntityNumber != value)
				{
					_EntityNumber = value;
				}
			}
		}

		public string Color
		{
			get
			{
				return _Color;
			}
			set
			{
				if (_Color != value)
				{
					_Color = value;
				}
			}
		}

		public bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				if (_Visible != value)
				{
					_Visible = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Leaves EntityNumber at 0, Visible false and the strings empty.
		/// </summary>
		public CadLayer()
		{
		}

		/// <summary>
		/// Arguments are stored without checks, so a null name, description or colour passes
		/// through unchanged.
		/// </summary>
		public CadLayer(string name, string description, int entityNumber, string color, bool visible)
		{
			_Name = name;

			_Description = description;

			this._EntityNumber = entityNumber;

			this._Visible = visible;

			this._Color = color;
		}
	}
}
