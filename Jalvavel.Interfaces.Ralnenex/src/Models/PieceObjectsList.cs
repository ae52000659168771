/*
 * Concrete list of part wrappers, written as units plus a parts array.
 */
namespace Jalvavel.Interfaces.Ralnenex.Models {
    public class PieceObjectsList : ObjectsList<PartObject> {
    }
}
