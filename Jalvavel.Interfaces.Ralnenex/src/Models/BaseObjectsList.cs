/*
 * Empty abstract base so that typed object lists of different kinds can be held in one collection.
 */
namespace Jalvavel.Interfaces.Ralnenex.Models {
    public abstract class BaseObjectsList {
    }
}
