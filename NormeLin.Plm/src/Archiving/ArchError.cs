/*
 * Holds one archiving error: the entity it concerns, its severity and a message, which defaults to
 * an empty string when unset.
 */
namespace NormeLin.Plm.Archiving
{
    public class ArchError
    {

        public ArchEntity Entity { get; set; }

        public ArchSeverity Severity { get; set; }

        public string Message { get; set; } = "";

        public ArchError()
        {

        }

        public ArchError(ArchEntity entity, ArchSeverity severity, string message)
        {
            this.Entity = entity;
            this.Severity = severity;
            this.Message = message;
        }
    }
}
