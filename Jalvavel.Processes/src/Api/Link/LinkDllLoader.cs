using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Api.Link
{
    public partial class LinkDllLoader
    {
        // загружаемая библиотека (сборка)
        // the loaded library (assembly)
        private Assembly dllAssembly;
        // полное имя DLL
        // the full name of the DLL
        private string filePath;
        // список типов в сборке
        // the list of types in the assembly
        List<Type> types = new List<Type>();

        // коллекция Link-объектов в сборке
        // the collection of Link – objects in the assembly
        private LinkTypeObjectCollection linkObjects;

        /// <summary>
        /// коллекция Link-объектов
        /// the collection of Link-objects
        /// </summary>
        public LinkTypeObjectCollection LinkObjectCollection { get { return linkObjects; } }

        /// <summary>
        /// Доступ к сборке
        /// Access to assembly
        /// </summary>
        public Assembly Assembly { get { return dllAssembly; } }

        //список интерфейсов, которые могут быть загружены из сборки
        // the list of interfaces that can be loaded from assembly
        private static string[] interfaceList;
        public static string[] InterfaceList
        {
            get
            {
                if (interfaceList == null)
                {
                    // One link-type interface a LinkType value, by its full name (MyInterfaceFilter compares full names).
                    interfaceList = new string[uint.Parse("10") + uint.Parse("10")];
                    interfaceList[int.Parse("0")] = "Jalvavel.Processes.Api.Model.Link.IProjectImport";
                    interfaceList[int.Parse("1")] = "Jalvavel.Processes.Base.Link.IProjectExport";
                    interfaceList[int.Parse("2")] = "Jalvavel.Processes.Base.Link.INestDorrevikImport";
                    interfaceList[int.Parse("3")] = "Jalvavel.Processes.Base.Link.INestDorrevikExport";
                    interfaceList[int.Parse("4")] = "Jalvavel.Processes.Base.Link.IPlmWorkstationImport";
                    interfaceList[int.Parse("5")] = "Jalvavel.Processes.Base.Link.IPlmWorkstationExport";
                    interfaceList[int.Parse("6")] = "Jalvavel.Processes.Api.Model.Link.IFabricationJobImport";
                    interfaceList[int.Parse("7")] = "Jalvavel.Processes.Base.Link.IFabricationJobExport";
                    interfaceList[int.Parse("8")] = "Jalvavel.Processes.Base.Link.IFeedbackDataImport";
                    interfaceList[int.Parse("9")] = "Jalvavel.Processes.Base.Link.IFeedbackDataExport";
                    interfaceList[int.Parse("10")] = "Jalvavel.Processes.Base.Link.IFabJobSimulationImport";
                    interfaceList[int.Parse("11")] = "Jalvavel.Processes.Base.Link.IFabJobSimulationExport";
                    interfaceList[int.Parse("12")] = "Jalvavel.Processes.Base.Link.IProjectExportInterface";
                    interfaceList[int.Parse("13")] = "Jalvavel.Processes.Base.Link.IFabJobProductionImport";
                    interfaceList[int.Parse("14")] = "Jalvavel.Processes.Base.Link.IDataImport";
                    interfaceList[int.Parse("15")] = "Jalvavel.Processes.Api.Model.Link.IStockInfoImport";
                    interfaceList[int.Parse("16")] = "Jalvavel.Processes.Base.Link.ILinkWebApi";
                    interfaceList[int.Parse("17")] = "Jalvavel.Processes.Base.Link.ILinkPostPro";
                    interfaceList[int.Parse("18")] = "Jalvavel.Processes.Base.Link.ILinkTransmission";
                    interfaceList[int.Parse("19")] = "Jalvavel.Processes.Base.Link.IStockDataExport";
                }
                return interfaceList;
            }
        }


        /// <summary>
        /// Конструктор
        /// Constructor
        /// </summary>
        /// <param name="filePath">
        /// полное имя DLL
        /// the full name of the DLL
        /// </param>

        //конструктор
        //constructor
        internal LinkDllLoader(string filePath)
        {
            // коллекция объектов 
            // the collection of object 
            linkObjects = new LinkTypeObjectCollection();
            Type[] Types = null;

            // установка имени файла
            // setting file name
            this.filePath = filePath;

            // загрузка сборки в память
            // loading the assembly  into the memory
            this.dllAssembly = Assembly.LoadFrom(this.filePath);
            Log.WriteLog(LogEventType.Information, $@"Assembly loaded | {this.dllAssembly.FullName}");
            try
            {
                // Abstract types are skipped, and interfaces are abstract too, so only concrete
                // classes are matched below.
                Types = dllAssembly.GetTypes()?.Where(ty => !ty.IsAbstract).ToArray();
            }
            #region Ошибка - типы не загружены  | Error - the types are not loaded

            catch (System.Exception E)
            {
                Log.WriteLog(LogEventType.Error, $@"Assembly loading error | {this.filePath}");
                    Log.WriteLog(E, "","" ,false);
                
                if (E is ReflectionTypeLoadException)
                {
                    Log.WriteLog(LogEventType.Error, $@"Exception has Loader Exceptions");

                    // получаем загруженные типы

                    var loadedTypes = ((ReflectionTypeLoadException)E).Types;
                    // ReflectionTypeLoadException.Types holds null in the slot of every type that
                    // failed to load; those slots and abstract types are dropped, as above.
                    Types = loadedTypes?.Where(type => type != null && !type.IsAbstract)?.ToArray();
                    foreach (var loadedType in Types)
                    {
                        Log.WriteLog(LogEventType.Information, $@"Loaded type -{loadedType.FullName}");                            
                    }

                }

                // The embedded-resource fallback runs only when no usable type was recovered. It
                // also requires at least one resource whose name ends in LINK.DLL, compared
                // without regard to case.
                if (Types==null || Types.Length==0)
                {
                    //получим Resources в сборке 
                    // to get the Resources in the assembly
                    var arrayOfResources = this.dllAssembly.GetManifestResourceNames();
                    var linkResources = arrayOfResources.Where(r=>r.ToUpper().EndsWith(@"LINK.DLL"))?.ToList();
                    //есть ли данные в ресурсах
                    // if there is a data in the resources
                    if (linkResources.Count > 0)
                    {
                        // The resolve handler is attached only for this second load, so embedded
                        // dependencies can be served while the types are read again.
                        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainAssemblyResolve;
                        try
                        {
                            dllAssembly = null;
                            this.dllAssembly = Assembly.LoadFrom(this.filePath);
                            Types = dllAssembly.GetTypes()?.Where(ty => !ty.IsAbstract).ToArray();
                        }
                        #region Отключение обработчика | Detaching the handler
                        finally
                        {
                            // The handler is detached in finally, even when GetTypes throws, so it
                            // does not stay hooked into later loads in the same AppDomain.
                            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomainAssemblyResolve;
                        }
                        #endregion
                    }
                    else
                    {
                        // With no embedded Link resources there is nothing to retry, so the
                        // original exception goes up to the caller.
                        throw E;
                    }
                }

            }
            #endregion


            // фильтр для типа
            // the filter for the type
            System.Reflection.TypeFilter myfilter = new System.Reflection.TypeFilter(MyInterfaceFilter);

            // The list is never null once the getter has run, so this else branch only guards
            // against that assumption changing.
            if (LinkDllLoader.InterfaceList != null)
            {
                // перебираем все типы в сборке
                // we go through all the types in the assembly
                foreach (Type type in Types)
                {
                    // перебираем все интерфейсы, которые можно загрузить 
                    // we go through all the interfaces that can be loaded  
                    for (int j = 0; j < LinkDllLoader.InterfaceList.Length; j++)
                    {
                        // если интерфейс имеется в типе
                        // if the interface exists in the type
                        if (type.FindInterfaces(myfilter, LinkDllLoader.InterfaceList[j]).Length != 0)
                        {
                            // добавляем соответствующий Link-объект в коллекцию
                            // adding the corresponding Link-object to the collection
                            linkObjects.Add(new LinkTypeObject((LinkType)j, type));
                            // и сам тип добавляем в список
                            // and add the type itself to the list 
                            this.types.Add(type);
                        }
                    }
                }
            }
            else
            {
                // если список интерфейсов отсутсвует
                // if there is no list of interfaces 
                throw new ArgumentNullException(@"interfaceList");
            }
        }

        private Assembly CurrentDomainAssemblyResolve(object sender, ResolveEventArgs e)
        {
            var arrayOfResources = this.dllAssembly.FullName;
            // The resource name is built from the loader assembly's simple name, the text of
            // FullName before the first comma. For example, "Acme.Link, Version=…" asked for
            // "Helper, Version=…" looks up "Acme.Link.Resources.Helper.dll".
            var current = new string(arrayOfResources.TakeWhile(a => a != ',').ToArray())+@".Resources." 
                + new AssemblyName(e.Name).Name+".dll";
            Log.WriteLog(LogEventType.Information, $@"Loading file:{current}");
            var fileStream = this.dllAssembly.GetManifestResourceStream(current);

            try
            {
                if (fileStream != null)
                {
                    // The whole embedded dependency is read into memory so it can be loaded from
                    // raw bytes, not from a file on disk.
                    var excSeqBuffer = new byte[fileStream.Length];

                    fileStream.Read(excSeqBuffer, 0, excSeqBuffer.Length);

                    // ReSharper disable once AssignNullToNotNullAttribute
                    var asm = Assembly.Load(excSeqBuffer);
                    Log.WriteLog(LogEventType.Information, @"Loaded successfully!");
                    return asm;
                }
                Log.WriteLog(LogEventType.Debug, @"Unable to get resource-stream!");
                // Returning null tells the runtime this handler could not supply the assembly, so
                // resolution goes on as if it were not attached.
                return null;
            }
            finally
            {
                fileStream?.Dispose();
            }
        }





        /// <summary>
        /// получения загрузчика из dll
        /// Loader receipt from dll 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static LinkDllLoader GetDllLoader(string filePath)
        {
            // Files that are not managed assemblies are rejected up front, before anything is
            // loaded, and the caller gets null.
            if (!IsAssemblyManaged(filePath))
                return null;
            try
            {
                return new LinkDllLoader(filePath);
            }
            catch (ReflectionTypeLoadException ReflectionTypeLoadException)
            {
                Log.WriteLog(LogEventType.Warning, $@"ReflectionTypeLoadException");
                Log.WriteLog(ReflectionTypeLoadException, "","" ,false);

                if (ReflectionTypeLoadException.InnerException != null)
                {
                    Log.WriteLog(LogEventType.Warning, $@"ReflectionTypeLoadException.InnerException");
                    Log.WriteLog(ReflectionTypeLoadException.InnerException,"","",false);
                }
                if (ReflectionTypeLoadException.LoaderExceptions != null
                    && ReflectionTypeLoadException.LoaderExceptions.Length > 0)
                {
                    Log.WriteLog(LogEventType.Warning, $@"ReflectionTypeLoadException.LoaderExceptions");
                    foreach (var exception in ReflectionTypeLoadException.LoaderExceptions)
                    {
                        Log.WriteLog(exception,"","",false);
                    }
                }
                Log.WriteLog(LogEventType.Warning, $@"Link library was not loaded");

            }
            catch (System.Exception E)
            {
                Log.WriteLog(E, "","" ,false);
            }

            // Every failure path ends here, so callers must treat null as "not a usable Link
            // library".
            return null;
        }

       

        /// <summary>
        /// статический метод сериализации настроек Link-plugin
        /// static method of serialization of Link-plugin settings
        /// </summary>
        /// <param name="layoutXmlSerialize"></param>
        /// <returns></returns>
        public static string Serialize(LinkOptions layoutXmlSerialize)
        {
            string returnString = null;
            try
            {
                var serializer = new XmlSerializer(layoutXmlSerialize.GetType());
                // The writer emits UTF-16 and the bytes are decoded with UnicodeEncoding, so the
                // XML is turned back into text with the same encoding it was written in.
                UnicodeEncoding encoding = new UnicodeEncoding();
                using (MemoryStream stream = new MemoryStream())
                {
                    using (XmlTextWriter textWriter = new XmlTextWriter(stream, Encoding.Unicode))
                    {
                        serializer.Serialize(textWriter, layoutXmlSerialize);
                        // The writer is closed before ToArray so that all buffered output reaches
                        // the MemoryStream.
                        textWriter.Close();
                        returnString = encoding.GetString((stream).ToArray());
                    }
                    stream.Close();
                }
            }
            #region Ошибка сериализации | Serialization error

            catch (System.Exception E)
            {
                Log.WriteLog(E, "","" ,false);
                // Null signals a failed serialization, and the exception is only logged.
                returnString = null;
            }
            #endregion
            return returnString;
        }

        /// <summary>
        /// статический метод десериализации настроек Link-plugin
        /// static method of deserialization of Link-plugin settings
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string xml)
            where T : LinkOptions
        {
            // This cast needs type T to match what was serialized. A null result passes through as
            // null.
            return (T)LinkDllLoader.Deserialize(xml, typeof(T));
        }

        /// <summary>
        /// статический метод десериализации настроек Link-plugin
        /// static method of Link-plugin settings deserialization
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static LinkOptions Deserialize(string xml, System.Type type)
        {
            LinkOptions retObject = null;
            try
            {
                // Null or empty input gives null, with no exception.
                if (string.IsNullOrEmpty(xml)) return null;
                var serializer = new XmlSerializer(type);

                UnicodeEncoding encoding = new UnicodeEncoding();
                // The text is encoded as UTF-16 again, which matches the form Serialize produces.
                using (MemoryStream stream = new MemoryStream(encoding.GetBytes(xml)))
                {
                    retObject = (LinkOptions)serializer.Deserialize(stream);
                    stream.Close();
                }
                
            }
            #region Ошибка десериализации | Deserialization error

            catch (System.Exception E)
            {
                // Malformed XML, or XML that does not fit the given type, is logged and returns
                // null instead of throwing.
                Log.WriteLog(E, "","" ,false);
            }
            #endregion
            return retObject;
        }


        /// <summary>
        /// This attribute stops the debugger from stepping into this method while probing files.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private static bool IsAssemblyManaged(string file)
        {
            try
            {
            #region 64 bit .NET
            // In a 64-bit process GetAssemblyName reads the file's metadata without loading it. It
            // throws for a native image, and that throw is caught and mapped to false.
            if (Environment.Is64BitProcess)
            #endregion
            {

                try
                {
                    AssemblyName.GetAssemblyName(file);
                    return true;
                }
                catch
                {
                    return false;
                }

            }
            else
            {
                // 32 bit .NET

                {
                    bool bManaged = false;

                    UInt32[] dataDictionaryRva = new uint[16];
                    UInt32[] dataDictionarySize = new uint[16];

                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            // смещение PE-заголовка
                            // offset of the PE header
                            fs.Position = 0x3c;
                            // The 32-bit offset stored at 0x3c gives the position of the PE
                            // signature.
                            UInt32 peHeader = br.ReadUInt32();

                            fs.Position = peHeader;
                            // These reads skip the 4-byte PE signature and the 20-byte COFF file
                            // header, leaving the stream at the start of the optional header.
                            br.ReadUInt32();
                            br.ReadUInt16();
                            br.ReadUInt16();
                            br.ReadUInt32();
                            br.ReadUInt32();
                            br.ReadUInt32();
                            br.ReadUInt16();
                            br.ReadUInt16();

                            // начало каталогов данных
                            // start of the data directories
                            UInt16 dataDictionaryStart = Convert.ToUInt16(Convert.ToUInt16(fs.Position) + 0x60);
                            fs.Position = dataDictionaryStart;

                            var val = 0;
                            // Only the first 15 directories are read, which is enough to reach
                            // index 14, the CLR runtime header. A non-zero RVA there marks a
                            // managed image.
                            while (val < 15)
                            {

                                dataDictionaryRva[val] = br.ReadUInt32();
                                dataDictionarySize[val] = br.ReadUInt32();
                                val++;

                            }
                            // заголовок CLR
                            // the CLR header
                            if (dataDictionaryRva[14] != 0)
                            {
                                bManaged = true;
                            }
                            fs.Close();
                        }
                    }

                    return bManaged;

                }
            }
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e,"","",false);
                return false;
            }
        }
        #region // Есть ли в файле интерфейсы, которые мы ищем

        // Are there any interfaces in the file that we are looking for 

        private static bool MyInterfaceFilter(Type typeObj, Object criteriaObj)
        {
            // The match is made by comparing strings, not Type identity. Each interface found on
            // the type is compared as text with the name passed as criteria.
            if (typeObj.ToString() == criteriaObj.ToString()) return true;
            return false;
        }
        #endregion
    }
}
