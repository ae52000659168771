/*
 * Declares an empty public class in the GarteVia.Core namespace, with no members.
 */
namespace GarteVia.Core;
public class AssemblyRef {
}
