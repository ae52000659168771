using System;
using Jalvavel.Base.Tekla.Common;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Object representing the info of a project.
	/// </summary>
	[Serializable]
	public class TProjectInfo : QuavoRio.Api.Model.TProjectInfo
	{
		/// <summary>
		/// Contructor.
		/// </summary>
		/// <param name="obj">Tekla object.</param>
		public TProjectInfo( object obj ) : base( obj ) { }

		/// <summary>
		/// Address.
		/// </summary>
		public override string Address
		{
			get
			{
				// Every string property below follows this pattern: an empty string when nothing
				// is wrapped, and writes then ignored. Writes stay local until Modify is called.
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Address;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Address = value;
			}
		}

		/// <summary>
		/// Builder.
		/// </summary>
		public override string Builder
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Builder;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Builder = value;
			}
		}

		/// <summary>
		/// Description.
		/// </summary>
		public override string Description
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Description;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Description = value;
			}
		}

		/// <summary>
		/// Designer name.
		/// </summary>
		public override string Designer
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Designer;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Designer = value;
			}
		}

		/// <summary>
		/// Planned end date for the project.
		/// </summary>
		public override string EndDate
		{
			get
			{
				// Dates are passed through as strings with no parsing or format check.
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).EndDate;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).EndDate = value;
			}
		}

		/// <summary>
		/// General info.
		/// </summary>
		public override string Info1
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Info1;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Info1 = value;
			}
		}

		/// <summary>
		/// General info.
		/// </summary>
		public override string Info2
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Info2;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Info2 = value;
			}
		}

		/// <summary>
		/// Local path for model sharing.
		/// </summary>
		public override System.IO.DirectoryInfo ModelSharingLocalPath
		{
			get
			{
				// Always null; values assigned to this property are discarded.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Server path for model sharing.
		/// </summary>
		public override System.Uri ModelSharingServerPath
		{
			get
			{
				// Always null; values assigned to this property are discarded.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Name of the project.
		/// </summary>
		public override string Name
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Name;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Name = value;
			}
		}

		/// <summary>
		/// Name of the object being built.
		/// </summary>
		public override string Object
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Object;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Object = value;
			}
		}

		/// <summary>
		/// Project number.
		/// </summary>
		public override string ProjectNumber
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).ProjectNumber;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).ProjectNumber = value;
			}
		}

		/// <summary>
		/// Planned start date for the project.
		/// </summary>
		public override string StartDate
		{
			get
			{
				return ( TInstance.Type.IsValid( obj ) == false ) ? string.Empty : ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).StartDate;
			}
			set
			{
				if ( TInstance.Type.IsValid( obj ) == true ) ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).StartDate = value;
			}
		}

		/// <summary>
		/// Returns a hashtable of all project UserDefinedAttributes of the type double.
		/// </summary>
		/// <param name="Values">Hashtable</param>
		/// <returns>True, if the retrieving was succesfull.</returns> 
		public override bool GetDoubleUserProperties( ref Hashtable Values )
		{
			// None of the methods below check validity first. With no wrapped ProjectInfo, the
			// cast or call throws instead of returning false.
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).GetDoubleUserProperties( ref Values );
		}

		/// <summary>
		/// Returns a hashtable of all project UserDefinedAttributes of the type integer.
		/// </summary>
		/// <param name="Values">Hashtable</param>
		/// <returns>True, if the retrieving was succesfull.</returns> 
		public override bool GetIntegerUserProperties( ref Hashtable Values )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).GetIntegerUserProperties( ref Values );
		}

		/// <summary>
		/// Returns a hashtable of all project UserDefinedAttributes of the type string.
		/// </summary>
		/// <param name="Values">Hashtable</param>
		/// <returns>True, if the retrieving was succesfull.</returns> 
		public override bool GetStringUserProperties( ref Hashtable Values )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).GetStringUserProperties( ref Values );
		}

		/// <summary>
		/// Returns an attribute of type double.
		/// </summary>
		/// <param name="Name">Attribute name.</param>
		/// <param name="Value">Attribute value.</param>
		/// <returns>True, if the retrieving was succesfull.</returns> 
		public override bool GetUserProperty( string Name, ref double Value )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).GetUserProperty( Name, ref Value );
		}

		/// <summary>
		/// Returns an attribute of the type integer.
		/// </summary>
		/// <param name="Name">Attribute name.</param>
		/// <param name="Value">Attribute value.</param>
		/// <returns>True, if the retrieving was succesfull.</returns> 
		public override bool GetUserProperty( string Name, ref int Value )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).GetUserProperty( Name, ref Value );
		}

		/// <summary>
		/// Returns an attribute of type string.
		/// </summary>
		/// <param name="Name">Attribute name.</param>
		/// <param name="Value">Attribute value.</param>
		/// <returns>True, if the retrieving was succesfull.</returns> 
		public override bool GetUserProperty( string Name, ref string Value )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).GetUserProperty( Name, ref Value );
		}

		/// <summary>
		/// Commits the changes made to the project info to the database.
		/// </summary>
		/// <returns>True, if the modification is succesfull.</returns> 
		public override bool Modify()
		{
			// Property setters change only the wrapped object; this call stores them.
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).Modify();
		}

		/// <summary>
		/// Set an attribute of type double.
		/// </summary>
		/// <param name="Name">Name of attribute.</param>
		/// <param name="Value">Value of attribute.</param>
		/// <returns>True, if the setting is succesfull.</returns> 
		public override bool SetUserProperty( string Name, double Value )
		{
			// Each overload forwards to the Tekla overload of the same value type, so the static
			// type of the argument decides the attribute type.
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).SetUserProperty( Name, Value );
		}

		/// <summary>
		/// Set an attribute of type integer.
		/// </summary>
		/// <param name="Name">Name of attribute.</param>
		/// <param name="Value">Value of attribute.</param>
		/// <returns>True, if the setting is succesfull.</returns> 
		public override bool SetUserProperty( string Name, int Value )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).SetUserProperty( Name, Value );
		}

		/// <summary>
		/// Set an attribute of type string.
		/// </summary>
		/// <param name="Name">Name of attribute.</param>
		/// <param name="Value">Value of attribute.</param>
		/// <returns>True, if the setting is succesfull.</returns> 
		public override bool SetUserProperty( string Name, string Value )
		{
			return ( (global::Tekla.Structures.Model.ProjectInfo) this.obj ).SetUserProperty( Name, Value );
		}
	}
}
