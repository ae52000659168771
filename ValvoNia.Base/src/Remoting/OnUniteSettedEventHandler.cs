using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// The unit itself is the argument.
    /// </summary>
    public delegate void OnUniteSettedEventHandler(object sender, Unite unite);
}
