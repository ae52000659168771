/*
 * Event data that pairs a tool path info kind with its text value; both are set once in the
 * constructor and exposed through read-only properties.
 */
using System;
namespace ElnoRa.ToolPath
{
    public class ToolPathInfoEventArgs : EventArgs
    {
        public ToolPathInfoType LabelInfoType
        {
            get
            {
                return labelInfoType;
            }
        }
        public string Value
        {
            get
            {
                return value;
            }
        }
        /// <summary>
        /// The only constructor overwrites both initial values, so a null value argument reaches
        /// Value unchanged.
        /// </summary>
        ToolPathInfoType labelInfoType = ToolPathInfoType.Distance;
        string value = string.Empty;
        public ToolPathInfoEventArgs(ToolPathInfoType labelInfoType, string value)
        {
            this.labelInfoType = labelInfoType;
            this.value = value;
        }
    }
}
