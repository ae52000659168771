/*
 * XML-serializable list of auto processings, with helpers to prune and filter it. Validate drops
 * entries that ParamUtils rejects, and PrepareBeforeExecution drops operations forbidden during
 * import post-processing. Serialize and Deserialize convert between an instance and a UTF-16 XML
 * string. Both log failures and return null instead of throwing.
 */
using NormeLin.Plm.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.AutoProcessing
{
    [Serializable]
    [XmlRoot("ActiveAutoProcessings")]
    public class AutoProcessingConfiguration
    {
        /// <summary>
        /// Backing field for List. It is null until set or deserialized, and Validate and
        /// PrepareBeforeExecution both assume it is not null.
        /// </summary>
        List<ProcessingObject> list;

        [XmlArray("Processings"), XmlArrayItem("Processing")]
        public List<ProcessingObject> List { get => list; set => list = value; }

        /// <summary>
        /// vaidates, that all configured operations (AutoProcessing types) are runnable
        /// within the system. If not, remove it from config
        /// </summary>
        /// <param name="exceptionOnFailure"></param>
        public void Validate(bool exceptionOnFailure = false)
        {
            ProcessingObject po;

            for (int i = 0; i < List.Count; i++)
            {
                po = List[i];
                if (!IsAutoProcessingValid(po))
                {
                    this.List.Remove(po);
                    // Remove shifts later items down one slot, so stepping back keeps the next
                    // item from being skipped. For example, in [A, B, C] with B invalid, removing
                    // B at i=1 resets i to 0, and the loop then moves on to C at index 1.
                    i--;
                    // The throw comes after the removal, so the invalid entry is already gone and
                    // any entries after it are left unchecked.
                    if (exceptionOnFailure)
                    {
                        throw new System.IO.InvalidDataException(abc.lch(168501) + po.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// validate by ParamUtils that the value is well defined type ... not Invalid one
        /// </summary>
        /// <param name="processingObject"></param>
        /// <returns></returns>
        private bool IsAutoProcessingValid(ProcessingObject processingObject)
        {
            return ParamUtils.IsParamValid(processingObject.AutoProcessing);
        }

        public bool ContainsProcessing(NormeLin.Plm.Enums.AutoProcessing autoProcessing)
        {
            if (List == null || List.Count == 0)
            {
                return false;
            }
            // Find returns null when no entry has the requested processing, which gives false.
            return List.Find((po) => po.AutoProcessing == autoProcessing) != null;
        }


        /// <summary>
        /// Serialize this configuration to string.
        /// </summary>
        /// <param name="autoProcessingConfiguration"></param>
        /// <returns></returns>
        public static string Serialize(AutoProcessingConfiguration autoProcessingConfiguration)
        {
            string xml = null;

            try
            {
                XmlSerializer XmlSerializer = new XmlSerializer(typeof(AutoProcessingConfiguration));
                System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.Unicode))
                {
                    XmlSerializer.Serialize(writer, autoProcessingConfiguration);
                    // Closing the writer flushes its buffered output into the memory stream before
                    // the bytes are read back.
                    writer.Close();
                    // The writer produced UTF-16 bytes, so they are decoded with a matching UTF-16
                    // encoding.
                    xml = encoding.GetString(memoryStream.ToArray());
                    memoryStream.Close();
                }

            }
            catch (Exception ex)
            {
                var message = abc.lch(168266);
                Log.WriteLog(LogEventType.Error, message + abc.lch(168168) + ex.Message, abc.lch(168189), autoProcessingConfiguration.ToString());
            }

            return xml;
        }

        /// <summary>
        /// deserialize this configuration from a string.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static AutoProcessingConfiguration Deserialize(string xml)
        {
            AutoProcessingConfiguration list = null;
            // A null or empty string returns null without logging.
            if (!string.IsNullOrEmpty(xml))
            {
                try
                {
                    XmlSerializer XmlSerializer = new XmlSerializer(typeof(AutoProcessingConfiguration));
                    // The text is turned back into UTF-16 bytes so the serializer reads the same
                    // encoding that Serialize produced.
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml)))
                    using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.Unicode))
                    {
                        list = (AutoProcessingConfiguration)XmlSerializer.Deserialize(memoryStream);
                        memoryStream.Close();
                    }

                }
                catch (Exception ex)
                {
                    var message = abc.lch(168084);
                    Log.WriteLog(LogEventType.Error, message + abc.lch(168023) + ex.Message, abc.lch(168042), xml);
                }
            }
            return list;
        }

        /// <summary>
        /// A new array is built on each read, so a caller that changes the returned array affects
        /// no other caller.
        /// </summary>
        public static NormeLin.Plm.Enums.AutoProcessing[] ForbiddenOperationsDuringImportPostProcessing =>
            new NormeLin.Plm.Enums.AutoProcessing[] {
                    NormeLin.Plm.Enums.AutoProcessing.WG,
                    NormeLin.Plm.Enums.AutoProcessing.ER,
                };

        public static NormeLin.Plm.Enums.AutoProcessing[] AllowedOperationsDuringImportPostProcessing
        {
            get
            {
                // Every declared enum value, in Enum.GetValues order, minus the forbidden ones;
                // for example, values X, WG, ER, Y give X, Y.
                NormeLin.Plm.Enums.AutoProcessing[] allowedOperationsDuringPostProcessing = (NormeLin.Plm.Enums.AutoProcessing[])Enum.GetValues(typeof(NormeLin.Plm.Enums.AutoProcessing));
                var forbiddenOperations = ForbiddenOperationsDuringImportPostProcessing.ToList();
                return allowedOperationsDuringPostProcessing
                    .Where((processing) => !forbiddenOperations.Contains(processing))
                    .ToArray();
            }
        }

        public void PrepareBeforeExecution(bool runningFromImportMode = false)
        {
            if (runningFromImportMode)
            {
                var forbiddenAutoProcessings = ForbiddenOperationsDuringImportPostProcessing.ToList();
                // Replaces List with a new filtered list rather than editing it in place; outside
                // import mode the list is left unchanged.
                this.List = this.List.Where((po) => !forbiddenAutoProcessings.Contains(po.AutoProcessing)).ToList();
            }
        }
    }
}
