/*
 * Runs once per selected assembly row: it measures the assembly's bounding box through the 3D
 * engine and writes the resulting length, width and depth back onto the row.
 * UpdateDimensionsOptions carries values both ways: ActionAssemblyRow validates it, passes it to
 * ComputeAssemblyBoundingBox.Run, and then reads IsValid, Length, Width and Depth back from it.
 * The row's table filter and edition manager are set up for each row and released in a finally
 * block. The options also round-trip through XML, and Deserialize falls back to defaults on empty,
 * unreadable or invalid text.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public class UpdateDimensionsAssemblyAction : AssemblyActionBase
    {
        public override string Name => Translations.GetText("Update dimensions");

        public override bool CheckMultiAssemly => false;

        public UpdateDimensionsAssemblyAction(IAssemblyActionContext assemblyActionForm, object parameter = null) : base(assemblyActionForm, parameter)
        {

        }

        /// <summary>
        /// Runs the base step and then rejects options that fail Validate by throwing. A param that
        /// is null or of another type passes without a check.
        /// </summary>
        protected override void OnProcessStarting(object param)
        {
            base.OnProcessStarting(param);

            if (param is UpdateDimensionsOptions options && !options.Validate())
            {
                throw new ArgumentException(Translations.GetText("Error, invalid values in parameter"));
            }
        }

        protected override string GetDescription() => Translations.GetText("Update dimensions of selected assembly(ies)");

        /// <summary>
        /// Returns the outcome and a success flag. The flag is true only on the Processed path.
        /// Ignored is returned when the manager has no graphics. NotUpdated is returned when the 3D
        /// engine is off, when the computation clears IsValid, or after an exception.
        /// </summary>
        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(
            Assembly_Row assemblyRow,    //Current assembly selected
            Part_Table partTable,        //not used
            PartTool_Table parttoolTable,//not used           
            string checkedElementName,   //Translated name for generating log
            object param)
        {
            // The check runs again here, outside the try, so invalid options throw to the caller
            // before the filter or the manager is touched.
            OnProcessStarting(param);

            var result = false;
            var mode = ActionAssemblyRowResult.NotUpdated;

            // A missing or foreign param means defaults are used: IsValid is true and every
            // dimension is 0.
            if (param is not UpdateDimensionsOptions options)
            {
                options = new UpdateDimensionsOptions();
            }

            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                Assembly_Table table = ((Assembly_Row)assemblyRow).Table as Assembly_Table;
                try
                {
                    // Limits the table to this assembly's ASS_ID before the table is handed to the
                    // bounding-box process. The finally block clears the filter again.
                    table.Filter = string.Format(Assembly_Table.FILTER_WHERE_KEY_ELEMENT, assemblyRow.ASS_ID);

                    var manager = assemblyRow.GetManager();
                    // This throw is caught below, which zeroes the row's dimensions and logs a
                    // warning.
                    if (manager == null)
                    {
                        throw new ApplicationException(Traduction.TradWord(Translations.NO_EDITION_MANAGER));
                    }

                    if (manager.Graphics == null)
                    {
                        mode = ActionAssemblyRowResult.Ignored;
                    }

                    else
                    {
                        using (var process = new ComputeAssemblyBoundingBox(table, null))
                        {
                            process.Run(options);
                        }

                        // The computation left the options marked invalid, so the row keeps its
                        // current dimensions and NotUpdated with false is returned. The finally
                        // block still runs.
                        if (!options.IsValid)
                        {
                            return (mode, result);
                        }

                        // The row is only updated through OnInvokeMethod, using the values the
                        // computation left in options.
                        OnInvokeMethod(() => {  assemblyRow.UpdateDimensions(options.Length, options.Width, options.Depth); });
                        result = true;
                        mode = ActionAssemblyRowResult.Processed;

                        return (mode, result);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, whether in GetManager, Run or the update, resets the dimensions
                    // to 0, 0, 0. The logged reason is always the NO_EDITION_MANAGER text,
                    // whatever the exception was. The mode keeps the value it had, which is
                    // NotUpdated on these paths.
                    OnInvokeMethod(() => { assemblyRow.UpdateDimensions(0, 0, 0); });

                    result = false;
                    OnLog(LogEventType.Warning, string.Format(Translations.ASSEMBLY_ACTION_UPDATE_DIMENSION_ACTION_FAILED, checkedElementName, Traduction.TradWord(Translations.NO_EDITION_MANAGER)), "");
                    ValvoNia.Base.Log.WriteLog(ex,"UpdateDimensionsAssemblyAction::ActionAssemblyRow", "", false);
                }

                finally
                {
                    // Runs on every exit from the 3D branch, including the early and normal
                    // returns, so the table is never left filtered and the manager is disposed.
                    table.Filter = string.Empty;
                    assemblyRow.DisposeManager();
                }
            }

            else
            {
                // Without the 3D engine no measurement is possible, so only a warning is logged
                // and NotUpdated with false is returned.
                OnLog(LogEventType.Warning, string.Format(Translations.ASSEMBLY_ACTION_UPDATE_DIMENSION_ACTION_FAILED, checkedElementName, Traduction.TradWord(Translations.OPEN_FIRST_MESSAGE_OPEN3D_VIEW)), "");
            }

            return (mode, result);
        }
    }

    /// <summary>
    /// XmlSerializer reads and writes the public properties. PropertyChanged is declared, but none
    /// of the setters raise it.
    /// </summary>
    [Serializable]
    public class UpdateDimensionsOptions : INotifyPropertyChanged
    {
        #region Property

        private bool isValid;

        public bool IsValid
        {
            get => isValid;
            set => isValid = value;
        }

        private double length;

        public double Length
        {
            get => length;
            set => length = value;
        }

        private double width;

        public double Width
        {
            get => width;
            set => width = value;
        }

        private double depth;

        public double Depth
        {
            get => depth;
            set => depth = value;
        }

        #endregion Property

        public UpdateDimensionsOptions()
        {
            isValid = true;
            length = 0d;
            width = 0d;
            depth = 0d;
        }

        #region Validate
        /// <summary>
        /// Fails when IsValid is false or any dimension is negative. The !(x &gt;= 0) form also
        /// rejects NaN: for length = NaN, NaN &gt;= 0 is false, so the method returns false.
        /// </summary>
        public bool Validate()
        {
            if (isValid == false)
                return false;

            if (!(length >= 0)) 
                return false; 

            if (!(width >= 0)) 
                return false; 

            return depth >= 0;
        }

        #endregion Validate

        #region Serialize Deserialize

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Never returns null: empty input, a parse error, a null result or a result that fails
        /// Validate all yield a fresh default instance. The text is turned into UTF-16 bytes with
        /// UnicodeEncoding before it is parsed.
        /// </summary>
        public static UpdateDimensionsOptions Deserialize(string xml)
        {
            UpdateDimensionsOptions options = null;

            if (string.IsNullOrEmpty(xml))
            {
                options = new UpdateDimensionsOptions();
            }

            else
            {
                try
                {
                    var ser = new XmlSerializer(typeof(UpdateDimensionsOptions));
                    using (var memStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        options = (UpdateDimensionsOptions)ser.Deserialize(memStream);
                        memStream.Close();
                    }
                }
                catch (Exception exc)
                {
                    System.Console.WriteLine(exc);
                    options = new UpdateDimensionsOptions();
                }

                if (options == null || !options.Validate())
                {
                    options = new UpdateDimensionsOptions();
                }

            }

            return options;
        }

        /// <summary>
        /// Produces compact XML with no declaration and no indentation. Any exception is written to
        /// the console and null is returned instead of a string.
        /// </summary>
        public static string Serialize(UpdateDimensionsOptions options)
        {
            string xml = null;

            try
            {
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = false;
                settings.Encoding = Encoding.UTF8;

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Registering an empty prefix with an empty namespace stops the serializer
                    // from adding the xsi and xsd declarations to the root element.
                    ns.Add("", "");
                    XmlSerializer ser = new XmlSerializer(typeof(UpdateDimensionsOptions));
                    ser.Serialize(writer, options, ns);
                    writer.Close();
                }

                xml = sb.ToString();
            }
            catch (Exception exc)
            {
                System.Console.WriteLine(exc);
                xml = null;
            }

            return xml;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Serialize Deserialize
    }
}
