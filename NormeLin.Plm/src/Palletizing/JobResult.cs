/*
 * Reads a job result XML file and collects the pallet nesting entries found inside its job
 * element. Load streams the file with an XmlReader, and at each job element hands the reader to
 * LoadFragment. LoadFragment keeps reading until that element ends and passes each pallet nestings
 * element to JobPalletNesting.Load. A failed entry stops both loops and makes Load return false.
 */
using NormeLin;
using Jalvavel.Fnc;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace NormeLin.Plm.Palletizing
{
	public class JobResult
	{
		public string JobFile { get; internal set; }
		/// <summary>
		/// Stays null until the first entry loads, so a file without entries leaves it null even
		/// when Load returns true.
		/// </summary>
		public List<JobPalletNesting> JobPalletNestings { get; private set; }


		public JobResult(string xmlFile)
		{
			JobFile = xmlFile;
		}


		public bool Load()
		{
			var res = false;
			// A missing file returns false with nothing read.
			if (File.Exists(JobFile))
			{
				var lReaderParams = new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true };
				using (var lXmlReader = XmlReader.Create(JobFile, lReaderParams))
				{
				    res = true;  //because sometimes loading of only JobPalletNestings is true
					while (lXmlReader.Read() && res)
					{
						if (lXmlReader.NodeType == XmlNodeType.Element)
						{
                            // Names are lower-cased before the comparison, so the tag constants
                            // match only if they are lower case.
                            var nName = lXmlReader.Name.ToLowerInvariant();
							if (nName == XmlTagsAndAttributes.JOB)
							{
								res = LoadFragment(lXmlReader);
							}

						}
					}
				}
			}
			return res;
		}

        /// <summary>
        /// To used only if we need to load JobPalletNestings
        /// </summary>
        /// <param name="lXmlReader"></param>
        /// <returns></returns>
        private bool LoadFragment(XmlReader lXmlReader)
        {
            var res = true;
            while (lXmlReader.Read() && res)
            {
                if (lXmlReader.NodeType == XmlNodeType.Element)
                {
                    var nName = lXmlReader.Name.ToLowerInvariant();
                    if (nName == XmlTagsAndAttributes.JOB_PALLET_NESTINGS)
                    {
                        var lJobPalletNesting = JobPalletNesting.Load(lXmlReader);
                        if (lJobPalletNesting != null)
                        {
                            if (JobPalletNestings == null) JobPalletNestings = new List<JobPalletNesting>();
                            JobPalletNestings.Add(lJobPalletNesting);
                        }
                        else
                        {
                            res = false;
                            break;
                        }
                    }

                }
                else if (lXmlReader.NodeType == XmlNodeType.EndElement)
                {
                    var nName = lXmlReader.Name.ToLowerInvariant();
                    if (nName == XmlTagsAndAttributes.JOB)
                    {
                        // Stops at the end of the job element so that the loop in Load continues
                        // after it, and a later job element appends to the same list.
                        break;
                    }
                }
            }

            return res;
        }
	}
}
