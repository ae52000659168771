/*
 * Immutable pair of an id and an optional quantity, which stays null when none is given.
 */
namespace Jalvavel.Processes.Plm.Feedback
{
    public class DecreaseProcessing
    {
        public int Id { get; }

        public int? Quantity { get; }

        public DecreaseProcessing(int id, int? quantity = null)
        {
            Id = id;
            Quantity = quantity;
        }
    }
}
