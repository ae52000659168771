namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// A nesting of the model as the nesting manager lists it (only its entity id is read).
    /// </summary>
    public class SolrozoCamNesting
    {
        public long Id { get; set; }
    }
}
