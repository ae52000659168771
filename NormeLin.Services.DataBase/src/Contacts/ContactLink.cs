using System;
using NormeLin.Lib.Enums;
// The domain types as another version named them (Data.<Domain>.<Type>), joined to this tree's NormeLin namespaces.
using Data = NormeLin;

namespace NormeLin.Services.DataBase.Contacts;

public partial class ContactLink : DomainLink<Data.Contacts.Contact, ContactLink.AdditionalProperties, ContactLink.ExpandLinks>
{
	/// <summary>
	/// specifies which additional properties shall be loaded from db and will be added to the data layer object
	/// </summary>
	[Flags]
	public enum AdditionalProperties
	{
		None = 0,
		/// <summary>
		/// Flags are single bits, so CreationUserName | ModificationUserName gives 3.
		/// </summary>
		CreationUserName = 1 << 0,
		ModificationUserName = 1 << 1,

		/// <summary>
		/// All combines every flag above; a new flag must be added here too, or All will not load
		/// it.
		/// </summary>
		All = CreationUserName
		      | ModificationUserName
	}
}
