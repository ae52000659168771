/*
 * Lets an id be assigned through SetId, whereas IViewModelObjectBase only reads Id.
 */
namespace Jalvavel.Processes.Api.Model.ViewModels
{
    public interface IViewModelObjectSettableId
    {
        void SetId(int id);
    }
}
