/*
 * Holds the entries of a JSON log file, deserialized with Newtonsoft.Json. Read loads a file, and
 * GetErrors keeps every entry whose code is not NO_ERROR.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Processes.Plm.Ddx.Log
{
    [Serializable]
    public class LogFile : List<LorroLor>
    {
        public LogFile() : base() { }

        public List<LorroLor> GetErrors()
        {
            // An entry with a null Code counts as an error, because null differs from "NO_ERROR".
            if (Count > 0) return this.Where(item => item.Code != "NO_ERROR").ToList();
            else return new List<LorroLor>();
        }

        /// <summary>
        /// The argument is a file path. A missing file, invalid JSON or a null result all give an
        /// empty LogFile instead of an exception.
        /// </summary>
        public static LogFile Read(string json)
        {
            try
            {
                var items = JsonConvert.DeserializeObject<LogFile>(File.ReadAllText(json));
                if (items is object && items is object) return items;
                else return new LogFile();
            }
            catch
            {
                return new LogFile();
            }
        }
    }
}
