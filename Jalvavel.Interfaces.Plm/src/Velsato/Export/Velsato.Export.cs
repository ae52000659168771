/*
 * Two plain data holders, Speed and OffsetPunch, keep every value as a string behind read-write
 * properties, and each has a public parameterless constructor, which XmlSerializer needs to create
 * instances.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    [Serializable]
    public class Speed
    {
        private string diameter;
        private string vitesse;
        private string feed;
        private string work;

        public Speed() { }
        /// <summary>
        /// Stores the four arguments unchanged, with no parsing or checks, so null or empty strings
        /// reach the properties as given.
        /// </summary>
        public Speed(string _diameter, string _vitesse, string _feed, string _work)
        {
            diameter = _diameter;
            vitesse = _vitesse;
            feed = _feed;
            work = _work;
        }
        public string Diameter { get => diameter; set => diameter = value; }
        public string Vitesse { get => vitesse; set => vitesse = value; }
        public string Feed { get => feed; set => feed = value; }
        public string Work { get => work; set => work = value; }
    }

    [Serializable]
    public class OffsetPunch
    {
        private string punching;
        private string tool;
        private string offset;

        /// <summary>
        /// This is the only constructor, so values are set through the properties afterwards.
        /// </summary>
        public OffsetPunch() { }

        public string Punching { get => punching; set => punching = value; }
        public string Tool { get => tool; set => tool = value; }
        public string Offset { get => offset; set => offset = value; }
    }
}
