/*
 * Application components with explicit values from Unknown at 0 through Interface_IFC at 18, so
 * reordering members never changes their numbers.
 */
namespace ObvaTec.Permissions;

public enum ApplicationComponent
{
    Unknown = 0,
    Users = 1,
    Groups = 2,
    Permissions = 3,
    Profiles = 4,
    Materials = 5,
    Vehicles = 6,
    Suppliers = 7,
    Companies = 8,
    Addresses = 9,
    Contacts = 10,
    Subcontractors = 11,
    VehicleClasses = 12,
    Contracts = 13,
    Projects = 14,
    Drawings = 15,
    Assemblies = 16,
    Parts = 17,
    Interface_IFC = 18,
}
