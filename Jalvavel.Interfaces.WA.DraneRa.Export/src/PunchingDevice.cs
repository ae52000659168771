/*
 * Describes one punching device as the strings Level, YCode, MFunction and Name, plus Name2, which
 * starts as a copy of the name. The four-argument constructor fills every field, while the empty
 * one leaves Level, YCode and MFunction null and both names empty.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Dstv.Export;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable()]
    public class PunchingDevice
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild instances, such as the
        /// devices in ExportOptions, from XML.
        /// </summary>
        public PunchingDevice() { }

        /// <summary>
        /// Name and Name2 both end up holding the name argument, and the arguments are stored as
        /// given.
        /// </summary>
        public PunchingDevice(string level, string yCode, string mFunction, string name)
            : this()
        {
            Name = "";
            name2 = "";
            this.level = level;
            this.name = name;
            name2 = name;
            this.mFunction = mFunction;
            this.yCode = yCode;
        }

        string level;

        public string Level
        {
            get { return level; }
            set { level = value; }
        }

        string yCode;

        public string YCode
        {
            get { return yCode; }
            set { yCode = value; }
        }

        string mFunction;

        public string MFunction
        {
            get { return mFunction; }
            set { mFunction = value; }
        }

        string name = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string name2 = "";

        public string Name2
        {
            get { return name2; }
            set { name2 = value; }
        }
    }
}
