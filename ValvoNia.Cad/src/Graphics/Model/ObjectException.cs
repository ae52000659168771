using System;

namespace ValvoNia.Cad.Graphics.Model
{
    /// <summary>
    /// An error raised while a graphics object takes in its entities.
    /// </summary>
    public class ObjectException : ApplicationException
    {
        public ObjectException(string message) : base(message)
        {
        }
    }
}
