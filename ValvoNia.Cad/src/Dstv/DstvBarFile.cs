/*
 * Holds a list of DSTV bars and writes them out as one ASCII file, as separate per-bar files or as
 * a string. The list is filled either by the constructors or by ConvertFromCam3D, which turns each
 * optimized cutting of a Cam3D model into a bar through DstvConverter and raises ReportProgress as
 * it goes. The OpenFile overloads only attach a StreamReader, whose presence drives IsLoaded,
 * IsValid and GraphicsResult. The unit is fixed from the global Param.Unite when the instance is
 * built, and most graphics properties return null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Dstv.Export;
using devDept.Geometry;

namespace ValvoNia.Cad.Dstv
{
    public class DstvBarFile : INotifyPropertyChanged, ICloneable
    {
        protected string fileName;
        /// <summary>
        /// Set only by the OpenFile overloads; IsLoaded tests nothing but whether this reference
        /// exists.
        /// </summary>
        private StreamReader streamReader;
        /// <summary>
        /// Bars are written in list order; ConvertFromCam3D replaces this list instead of appending
        /// to it.
        /// </summary>
        private List<DstvBar> dstvList;
        private DstvBar actualDstv;
        private DstvOptions options;
        private linearUnitsType unit;

        public delegate void ReportProgressEventHandler(int percentProgress);

        private ReportProgressEventHandler reportProgress;

        public bool IsLoaded => streamReader != null;

        /// <summary>
        /// A loaded instance counts as valid without touching the disk; otherwise the path must be
        /// non-empty and the file must exist at the moment of the call.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (IsLoaded)
                    return true;

                if (string.IsNullOrEmpty(fileName))
                    return false;

                return File.Exists(fileName);
            }
        }

        public string FileName => string.IsNullOrEmpty(fileName)
            ? null
            : Path.GetFileName(fileName);    

        public string FilePath => fileName;

        public object Cam3DGraphics => null;

        public bool GraphicsResult => IsLoaded;

        public int GraphicsUnit => (int) unit;

        public List<object> GraphicsEntities => null;

        public List<object> GraphicsLayers => null;

        public List<object> GraphicsBlocks => null;

        public List<object> GraphicsLineTypes => null;

        public List<object> GraphicsTextStyles => null;

        public List<DstvBar> DstvCollection => dstvList;

        public DstvOptions Options => options;

        public event ReportProgressEventHandler ReportProgress
        {
            add => reportProgress += value;
            remove => reportProgress -= value;
        }

        public DstvBarFile()
        {
            actualDstv = new DstvBar();
            dstvList = new List<DstvBar>();
            options = new DstvOptions();
            
            // The unit follows the global parameter when the instance is created; any other value
            // leaves the unit as Unitless.
            switch (Param.Unite)
            {
                case Unite.Metrique:
                    unit = linearUnitsType.Millimeters;                    
                    break;

                case Unite.Imperial:

                    unit = linearUnitsType.Inches;
                    break;

                default:
                    unit = linearUnitsType.Unitless;
                    break;
            }
        }

        /// <summary>
        /// Crée et renvoi l'instance de la classe dstvBarFile à partir du chemin vers le fichier DSTV.
        /// </summary>
        /// <param name="fileName">Le chemin vers le fichier DSTV.</param>
        public DstvBarFile(string fileName) : this()
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Only this overload and the one chained to it reject null options; the other constructors
        /// keep the default DstvOptions created by the parameterless constructor.
        /// </summary>
        public DstvBarFile(string fileName, DstvOptions options) : this()
        {
            if (options == null)
                throw new ArgumentNullException("Options is null.");

            this.fileName = fileName;
            this.options = options;
        }

        public DstvBarFile(string fileName, DstvBar dstv) : this(fileName)
        {
            if (dstv == null)
                throw new ArgumentNullException(nameof(dstv));

            dstvList.Add(dstv);
        }

        /// <summary>
        /// An empty list is rejected with the same ArgumentNullException as a null one. The bars
        /// are copied into this instance's own list, so later changes to the caller's list are not
        /// seen, though the bar objects themselves are shared.
        /// </summary>
        public DstvBarFile(string fileName, List<DstvBar> dstvList) : this(fileName)
        {
            if (dstvList == null || dstvList.Count == 0)
                throw new ArgumentNullException(nameof(dstvList));
            
            foreach (var dstv in dstvList)
            {
                this.dstvList.Add(dstv);    
            }
        }
        
        public DstvBarFile(string fileName, DstvOptions options, DstvBar dstv) : this(fileName, options)
        {
            if (dstv == null)
                throw new ArgumentNullException(nameof(dstv));

            dstvList.Add(dstv);
        }

        /// <summary>
        /// Only the path is copied, so the clone starts with no bars, default options and a unit
        /// read again from Param.Unite.
        /// </summary>
        public DstvBarFile(DstvBarFile clone) : this()
        {
            if (!string.IsNullOrEmpty(clone.FilePath))
                fileName = (string) clone.FilePath.Clone();
        }

        public virtual bool IsConverter()
        {
            return true;
        }

        /// <summary>
        /// Writes to the stored path; with no path set, the StreamWriter constructor throws.
        /// </summary>
        public void Write()
        {
            SaveTo(fileName);
        }

        public void WriteTo(string fileName)
        {
            SaveTo(fileName);
        }

        #region ICloneable
        public object Clone()
        {
            return new DstvBarFile(this);
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Returns true whenever a path is set, including when a reader already exists; a missing
        /// file makes the StreamReader constructor throw instead of returning false.
        /// </summary>
        public bool OpenFile()
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                if (streamReader == null || streamReader.BaseStream == null)
                    streamReader = new StreamReader(fileName, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));

                return true;
            }

            return false;
        }
        
        /// <summary>
        /// The stream is rewound to its start, so a non-seekable stream makes Seek throw
        /// NotSupportedException. If a reader already exists, the call does nothing and the given
        /// stream is not used.
        /// </summary>
        public void OpenFile(Stream stream)
        {
            if(stream == null)
                throw new ArgumentNullException("Stream is null");
            if (streamReader == null)
            {
                stream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(stream, ValvoNia.Base.Tools.Encoding.GetEncoding(Param.CodePage));
            }
        }

        public void CloseFile()
        {
            if (streamReader != null)
            {
                streamReader.Close();
                streamReader.Dispose();
            }
        }

        public void ConvertFromCam3D(Cam3D.Cam3D cam3D , DstvExportOptions options = null, string exportPath = null, string exportName = null)
        {
            // When Optimizing or Cuttings is null, the lifted comparison is false, so the existing
            // list is kept and no progress is reported.
            if (cam3D != null && cam3D.Optimizing?.Cuttings?.Count > 0)
            {
                var barCount = cam3D.Optimizing.Cuttings.Count;

                if (barCount > 0)
                {
                    if(options == null)
                        options = new DstvExportOptions();

                    dstvList = new List<DstvBar>();

                    var step = 0;
                    var progress = 0;

                    // Reports 0 before the first bar so listeners see the start even when the
                    // first conversion is slow.
                    CallReportProgress(progress);

                    foreach (BarNesting barNesting in cam3D.Optimizing.Cuttings)
                    {
                        // Any exception from a converter step drops only that bar; the loop still
                        // advances the step count and reports progress.
                        try
                        {
                            var dstv = new DstvBar();

                            // The || short-circuits, so once a step returns false the later steps
                            // are skipped and the bar is not added.
                            var noWritedBar = !DstvConverter.WriteBarHeader(barNesting, dstv, options, exportName);

                            noWritedBar = noWritedBar || !DstvConverter.WriteBarProfile(barNesting, dstv, options);

                            noWritedBar = noWritedBar || !DstvConverter.WriteItems(barNesting, dstv, options, exportPath);

                            if (!noWritedBar)
                                dstvList.Add(dstv);
                        }
                        catch {}
                        
                        step++;
                        
                        // Rounded percentage of cuttings processed. With 3 cuttings the reports
                        // are 33, 67 and 100, so the last report is always 100 whether or not
                        // every bar succeeded.
                        progress = (int) System.Math.Round((double) step / barCount * 100);
                        
                        CallReportProgress(progress);
                    }
                }
            }
        }

        /// <summary>
        /// Ecrit des fichiers bars séparés
        /// </summary>
        public void WriteToPartFiles(string outputFolderPath)
        {
            // Each bar creates its own file in the folder through DstvBar.WriteToBarFile,
            // independently of SaveTo.
            foreach (var bar in dstvList)
            {
                bar.WriteToBarFile(outputFolderPath);
            }
        }

        public void SaveTo(string filePath)
        {
            // Overwrites any existing file. ASCII encoding replaces characters outside 7-bit ASCII
            // with '?'.
            using (var writer = new StreamWriter(filePath, false, System.Text.Encoding.ASCII))
            {
                SaveTo(writer);

                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// The writer is neither flushed nor closed here, so the caller owns it; an empty list
        /// writes nothing.
        /// </summary>
        public void SaveTo(StreamWriter writer)
        {
            foreach (var dstv in dstvList)
            {
                dstv.WriteTo(writer);
            }
        }

        /// <summary>
        /// Unlike the file save, this uses StreamWriter's default UTF-8 encoding. The flush and the
        /// position reset are both needed for the reader to see the buffered text from the start.
        /// An empty list gives an empty string.
        /// </summary>
        public string ToDstvString()
        {
            string output = null;

            using (var memoryStream = new MemoryStream())
            {
                using (var streamWriter = new StreamWriter(memoryStream))
                {
                    SaveTo(streamWriter);

                    streamWriter.Flush();

                    memoryStream.Position = 0;

                    using (StreamReader streamReader = new StreamReader(memoryStream))
                    {
                        output = streamReader.ReadToEnd();
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Handlers run synchronously on the thread that calls ConvertFromCam3D.
        /// </summary>
        private void CallReportProgress(int percentProgress)
        {
            if (reportProgress != null)
            {
                reportProgress(percentProgress);
            }
        }
    }
}
