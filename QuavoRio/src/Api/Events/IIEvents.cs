using QuavoRio.Api.Model;

namespace QuavoRio.Api.Events
{
    /// <summary>
    /// IEvents interface defines Events interfaces for each and every class DataChange, UserInteraction, Modeling and CheckClash.
    /// This interface is implemented in Model.Events, UserInteraction.Events,Clashcheck.Events and modeling.Events as Events.DataChange, Events.UserInteraction, Events.Modeling and Events.ClashCheck.
    /// QuavoRio will be implicitly  linked with Model.
    /// </summary>
    public interface IIEvents : ITekla
    {
        /// <summary>
        /// Call Register before the ClashCheckDone and ClashDetected events are raised, and
        /// Unregister when done.
        /// </summary>
        void Register();
        /// <summary>
        /// Call Unregister after Register so the events stop being raised.
        /// </summary>
        void Unregister();

        /// <summary>
        /// Create the event handler for triggering an event when the clash
        /// check completed checking model. Usage: Create the event handler for triggering an event when the clash check completed checking model.
        /// </summary>
        event TEvents.ClashCheckDoneDelegate ClashCheckDone;

        /// <summary>
        /// Create the event handler for triggering an event when one or more clashes are detected. Usage: Clashes are detected during a lightweight clash check.
        /// </summary>
        event TEvents.ClashDetectedDelegate ClashDetected;
    }
}
