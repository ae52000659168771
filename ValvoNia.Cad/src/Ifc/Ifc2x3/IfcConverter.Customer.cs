/*
 * Builds the Customer and Address records for the converter from an already parsed IfcData object,
 * choosing the source through the options passed in. Each method first requires IfcData and its
 * Project, then switches on an option: read one property value of the project, walk the IFC actor
 * and organization entities, or do nothing. A hit is trimmed, passed through ToUnicode and
 * returned at once, while any miss falls through to null. Address also hands back a Country
 * through an out parameter, taken from the same postal address it reads.
 */
using Xbim.IO;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.XbimExtensions.SelectTypes;
using System;
using System.Resources;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Ifc.Ifc2x3;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    /// <summary>
    /// Descrive la funzione di un oggetto IfcConverter
    /// </summary>
    public static partial class IfcConverter
    {
        /// <summary>
        /// Descrive la funzione di un oggetto Customer
        /// </summary>
        private static Customer Customer(IfcData ifcData, IfcConverterOptions options)
        {
            // Null input, a missing project or a source that yields nothing all end at the final
            // return null, so callers must handle a missing customer.
            if (ifcData != null)
            {
                if (ifcData.Project!=null)
                {
                    // options is dereferenced here without a null check, so callers must always
                    // pass it.
                    switch (options.Customer)
                    {
                        case CustomerOption.NoCustomer:
                            break;
                        case CustomerOption.ByProperty:
                            // Without a property name no lookup is tried; the property set name is
                            // passed along without any check.
                            if (!String.IsNullOrEmpty(options.CustomerPropertyName))
                            {
                                IfcValue IfcValue = ifcData.GetPropertySingleValue(ifcData.Project, options.CustomerPropertyName, options.CustomerPropertySet);
                                if (IfcValue != null)
                                {
                                    // A value that is only whitespace counts as missing, so a
                                    // blank property gives no customer rather than one with an
                                    // empty name.
                                    if (!String.IsNullOrEmpty((IfcValue.ToString()).Trim()))
                                    {
                                        // The application name of the IFC data goes into
                                        // Description in every branch, so the customer records
                                        // which program produced the file.
                                        Customer Customer = new()
                                        {
                                          	Name	= (IfcValue.ToString()).ToUnicode().Trim(),
											Description		= ifcData.ApplicationName.ToUnicode()
                                        };

                                        return Customer;
                                    }
                                }
                            }
                            break;
                        case CustomerOption.ByIfcEntity:
                            // Both maps must have entries; roles and actors are paired through the
                            // same GUID key, so the role list under a key describes the actor
                            // stored under that key.
                            if (ifcData.Actors.Count>0 && ifcData.Roles.Count>0)
                            {
                                foreach (IfcGloballyUniqueId Key in ifcData.Roles.Keys)
                                {
                                    if (ifcData.Roles[Key].Count>0)
                                    {
                                        foreach (IfcRole IfcRole in ifcData.Roles[Key])
                                        {
                                            // Enum names are compared after upper-casing, so names
                                            // that differ only by letter case match, for example
                                            // Owner against OWNER; the first matching actor with a
                                            // usable name wins, in the order the Roles dictionary
                                            // enumerates its keys.
                                            if (Enum.GetName(typeof(IfcRole), IfcRole).ToUpper()==Enum.GetName(typeof(ActorRole), options.CustomerActorRole).ToUpper())
                                            {
                                                // A role key with no actor entry, a null entry or a
                                                // null TheActor is skipped and the search moves on
                                                // to the next role.
                                                if (ifcData.Actors.ContainsKey(Key))
                                                {
                                                    if (ifcData.Actors[Key]!=null)
                                                    {
                                                        if (ifcData.Actors[Key].TheActor!=null)
                                                        {
                                                            if (ifcData.Actors[Key].TheActor is IfcPerson)
                                                            {
                                                                IfcPerson IfcPerson = ifcData.Actors[Key].TheActorAsPerson;

                                                                // Only the family name becomes the customer name;
                                                                // given names are not read, and a person without a
                                                                // family name is passed over.
                                                                if (!String.IsNullOrEmpty(IfcPerson.FamilyName.HasValue ? (string)IfcPerson.FamilyName.Value : null))
                                                                {
                                                                    Customer Customer = new()
                                                                    {
                                                                        Name = (IfcPerson.FamilyName.ToString()).ToUnicode().Trim(),
																		Description = ifcData.ApplicationName.ToUnicode()
                                                                    };

                                                                    return Customer;
                                                                }
                                                            }
                                                            else if (ifcData.Actors[Key].TheActor is IfcOrganization)
                                                            {
                                                                IfcOrganization IfcOrganization = ifcData.Actors[Key].TheActorAsOrganization;

                                                                // An organization needs a non-empty name to be used;
                                                                // its optional description is copied into Comment1
                                                                // below.
                                                                if (!String.IsNullOrEmpty(IfcOrganization.Name))
                                                                {
                                                                    Customer Customer = new()
                                                                    {
                                                                        Name = (IfcOrganization.Name.ToString()).ToUnicode().Trim(),
																		Description = ifcData.ApplicationName.ToUnicode()
                                                                    };

																	// Comment1 is filled only when the description is
																	// present and non-empty, otherwise it keeps its
																	// default.
																	if (IfcOrganization.Description != null)
																		if (!String.IsNullOrEmpty((string)IfcOrganization.Description.Value))
																			Customer.Comment1 = (IfcOrganization.Description.ToString()).ToUnicode().Trim();

																	return Customer;
                                                                }
                                                            }
                                                            else if (ifcData.Actors[Key].TheActor is IfcPersonAndOrganization)
                                                            {
                                                                IfcPersonAndOrganization IfcPersonAndOrganization = ifcData.Actors[Key].TheActorAsPersonAndOrganization;
                                                                // The person side of the pair is tried before the
                                                                // organization side.
                                                                if (IfcPersonAndOrganization.ThePerson != null)
                                                                {
                                                                    IfcPerson IfcPerson = IfcPersonAndOrganization.ThePerson;
                                                                    if (!String.IsNullOrEmpty(IfcPerson.FamilyName.HasValue ? (string)IfcPerson.FamilyName.Value : null))
                                                                    {
                                                                        Customer Customer = new()
                                                                        {
																			Name = (IfcPerson.FamilyName.ToString()).ToUnicode().Trim(),
																			Description = ifcData.ApplicationName.ToUnicode()
                                                                        };

                                                                        return Customer;
                                                                    }
                                                                    // When a person exists but has no family name,
                                                                    // continue jumps to the next role, so the
                                                                    // organization of the same pair is not tried; only a
                                                                    // pair without a person reaches the organization
                                                                    // branch.
                                                                    continue;
                                                                }
                                                                if (IfcPersonAndOrganization.TheOrganization != null)
                                                                {
                                                                    IfcOrganization IfcOrganization = IfcPersonAndOrganization.TheOrganization;
                                                                    if (!String.IsNullOrEmpty(IfcOrganization.Name))
                                                                    {
                                                                        Customer Customer = new()
                                                                        {
																			Name = (IfcOrganization.Name.ToString()).ToUnicode().Trim(),
																			Description = ifcData.ApplicationName.ToUnicode()
                                                                        };


																		if (IfcOrganization.Description != null)
																			if (!String.IsNullOrEmpty((string)IfcOrganization.Description.Value))
																				Customer.Comment1 = (IfcOrganization.Description.ToString()).ToUnicode().Trim();

																		return Customer;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            // Reached for NoCustomer, for any failed property lookup and when no role yields a
            // named actor.
            return null;
        }

        /// <summary>
        /// Descrive la funzione di un oggetto Address
        /// </summary>
        private static Address Address(IfcData ifcData, IfcConverterOptions options, out Country country)
        {
            // country is cleared first so that every exit, including the null ones, leaves it
            // defined; it is set only when the postal address read has a country.
            country = null;
            if (ifcData != null)
            {
				if (ifcData.Project!=null)
                {
                    switch (options.Address)
                    {
                        case AddressOption.NoAddress:
                            break;
                        case AddressOption.ByIfcEntity:
                            // Only the addresses of the project organization are read, not those
                            // of any actor found by Customer.
                            if (ifcData.Organization!=null)
                            {
                                if (ifcData.Organization.Addresses!= null)
                                {
                                    Address Address = null;

                                    // Address is created on the first pass and the null check
                                    // below skips later passes, so only the first postal address
                                    // is used; with two postal addresses the second is ignored
                                    // entirely, including its country.
                                    foreach (IfcPostalAddress IfcPostalAddress in ifcData.Organization.Addresses.PostalAddresses)
                                    {
                                        if (Address==null)
                                        {
                                            Address = new Address();

                                            // The purpose enum name is upper-cased for the label,
                                            // and a missing purpose falls back to ADDRESS, the
                                            // same label the property route uses.
                                            if (IfcPostalAddress.Purpose.HasValue)
                                                Address.Label = (Enum.GetName(typeof(IfcAddressType), IfcPostalAddress.Purpose)).ToUpper();
                                            else
                                                Address.Label = "ADDRESS";

                                            // Only the first two address lines are copied, to
                                            // Address1 and Address2; further lines are dropped and
                                            // an empty line leaves its field unset.
                                            if (IfcPostalAddress.AddressLines != null)
                                            {
                                                if (IfcPostalAddress.AddressLines.Count > 0)
                                                    if (!String.IsNullOrEmpty(IfcPostalAddress.AddressLines[0]))
                                                        Address.Address1 = (IfcPostalAddress.AddressLines[0].ToString()).ToUnicode().Trim();

                                                if (IfcPostalAddress.AddressLines.Count > 1)
                                                    if (!String.IsNullOrEmpty(IfcPostalAddress.AddressLines[1]))
                                                        Address.Address2 = (IfcPostalAddress.AddressLines[1].ToString()).ToUnicode().Trim();
                                            }

                                            if (IfcPostalAddress.PostalCode.HasValue)
                                                Address.ZipCode = (IfcPostalAddress.PostalCode.ToString()).ToUnicode().Trim();

                                            // The country is returned as a separate object through
                                            // the out parameter, not stored on the Address.
                                            if (IfcPostalAddress.Country.HasValue)
                                            {
                                                country = new Country();
                                                country.Name = (IfcPostalAddress.Country.ToString()).ToUnicode().Trim();
                                            }

                                            if (IfcPostalAddress.Town.HasValue)
                                                Address.City = (IfcPostalAddress.Town.ToString()).ToUnicode().Trim();

                                            if (IfcPostalAddress.Region.HasValue)
                                                Address.State = (IfcPostalAddress.Region.ToString()).ToUnicode().Trim();
                                        }
                                    }
                                    
                                    // Telecom data is merged only when a postal address was found;
                                    // with no postal address the method returns null even if phone
                                    // numbers exist.
                                    if (Address!=null)
                                    {
                                        // The loop body returns on its first pass, so only the
                                        // first telecom address is read, and from it only the
                                        // first phone, fax and email entry.
                                        foreach (IfcTelecomAddress IfcTelecomAddress in ifcData.Organization.Addresses.TelecomAddresses)
                                        {
                                            if (IfcTelecomAddress.TelephoneNumbers!=null)
                                                if (IfcTelecomAddress.TelephoneNumbers.Count>0)
                                                    Address.PhoneNumber = (IfcTelecomAddress.TelephoneNumbers[0].ToString()).ToUnicode().Trim();

                                            if (IfcTelecomAddress.FacsimileNumbers!=null)
                                                if (IfcTelecomAddress.FacsimileNumbers.Count>0)
                                                    Address.FaxNumber = (IfcTelecomAddress.FacsimileNumbers[0].ToString()).ToUnicode().Trim();

                                            if (IfcTelecomAddress.ElectronicMailAddresses != null)
                                                if (IfcTelecomAddress.ElectronicMailAddresses.Count > 0)
                                                    Address.Email = (IfcTelecomAddress.ElectronicMailAddresses[0].ToString()).ToUnicode().Trim();

                                            return Address;
                                        }

                                        // Reached when there are no telecom addresses, giving the
                                        // postal data alone.
                                        return Address;
                                    }
                                }
                            }
                            break;
                        case AddressOption.ByProperty:
                            // This route reads the same project property as the customer lookup,
                            // using the customer property name and set from the options, and puts
                            // the whole trimmed text into Address1.
                            if (!String.IsNullOrEmpty(options.CustomerPropertyName))
                            {
                                IfcValue IfcValue = ifcData.GetPropertySingleValue(ifcData.Project, options.CustomerPropertyName, options.CustomerPropertySet);
                                if (IfcValue != null)
                                {
                                    if (!String.IsNullOrEmpty((IfcValue.ToString()).Trim()))
                                    {
                                        // No city, zip code or country is parsed out of the text,
                                        // so country stays null on this route.
                                        Address Address = new()
                                        {
											Label			= "ADDRESS",
											Description		= ifcData.ApplicationName.ToUnicode(),
											Address1		= (IfcValue.ToString()).ToUnicode().Trim()
										};

                                        return Address;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            // Reached for NoAddress, a missing organization or address list, no postal address, or
            // an empty property value; country is still null in each of these cases.
            return null;
        }
    }
}
