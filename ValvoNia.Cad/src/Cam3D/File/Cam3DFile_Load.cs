/*
 * Loads a Cam3DFile instance from a file path, from envelope XML text, or from a bare CncPart XML
 * string, filling the instance's header fields and buffer and then building the cam3D object. The
 * path and text loaders parse an outer Cam3DFile envelope and check it with CheckFile. They then
 * read the first Cam3DString entry as plain XML (traced payloads in debug-tech mode), or rebuild
 * the payload with GetCData and decrypt it (normal payloads). A serializer exception that carries
 * a partial item with details is accepted as the body, with its Log set. The stored hash code is
 * compared with GetHashCode() before ReadBuffer builds cam3D, and each of the three private
 * loaders raises LoadingStarted at its start and LoadingCompleted at its end.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.File.CncPart;
using ValvoNia.Cad.Cam3D.File.Default;
using ValvoNia.Cad.Cam3D.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Variables = ValvoNia.Base.Variables;

namespace ValvoNia.Cad.Cam3D.File
{
    public sealed partial class Cam3DFile
    {
        /// <summary>
        /// Returns true only when the envelope, the body, the hash check and ReadBuffer all
        /// succeed. With isHeader true it stops after the envelope and copies only its fields,
        /// without deserializing the body. Instance fields are overwritten whenever the envelope
        /// deserializes, even if the load then fails.
        /// </summary>
        private bool LoadFrom(string path, Cam3DFileOptions options, bool isDebug = false, bool isHeader = false)
        {
            // LoadingStarted is raised before the argument checks, so a throw below leaves
            // listeners with no LoadingCompleted.
            OnCAM3DFileLoad(new Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus.LoadingStarted));

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            if (!System.IO.File.Exists(path))
            {
                throw new FileNotFoundException();
            }
            // A debug load is honoured only while Variables.IsModeDebugTech is set; otherwise the
            // call behaves as a normal load.
            if (isDebug)
            {
                if (!Variables.IsModeDebugTech)
                {
                    isDebug = false;
                }
            }

            bool result = true;
            Cam3DFile cam3Dx = null;
            _Cam3D cam3Dx2 = null;
            try
            {
                var cam3DSerializer = new Cam3DSerializer<Cam3DFile>();
                // Reads the outer envelope; the header fields and the payload list Cam3DString
                // come from it.
                cam3Dx = cam3DSerializer.DeserializePath(path);
                if (CheckFile(cam3Dx))
                {
                    // A missing or empty payload is not an error here: result stays true and no
                    // body is produced, so success then rests on ReadBuffer producing cam3D.
                    if ((cam3Dx.Cam3DString != null) && (cam3Dx.Cam3DString.Count > 0) && (cam3Dx.Cam3DString[0] != null) && (cam3Dx.Cam3DString[0].Length > 0))
                    {
                        if (cam3Dx.Cam3DString[0].Length > 6)
                        {
                            // A payload starting with the $XMLTRACE$ marker is a traced plain-XML
                            // payload; the debug field is set and stays set for the checks below.
                            if (cam3Dx.Cam3DString[0].ToString().StartsWith("$XMLTRACE$", StringComparison.Ordinal))
                            {
                                debug = true;
                            }
                        }
                        // Header-only loads skip the body, the hash check and ReadBuffer.
                        if (!isHeader)
                        {
                            // The payload kind and the requested mode must agree. A plain payload
                            // requested in debug mode fails here, and a traced payload requested
                            // in normal mode falls to the final else and fails. Example: debug
                            // false with isDebug false takes the decrypt branch; debug true with
                            // isDebug true takes the plain-XML branch.
                            if ((debug == false) && (isDebug))
                            {
                                result = false;
                            }
                            else if ((!debug) || (isDebug))
                            {
                                if (!isDebug)
                                {
                                    var cam3DSerializer3 = new Cam3DSerializer<_Cam3D>();
                                    // Normal payloads are rebuilt with GetCData from the whole
                                    // Cam3DString list, then decrypted while deserializing.
                                    cam3Dx2 = cam3DSerializer3.DeserializeXmlAndDecrypt(GetCData(cam3Dx.Cam3DString));
                                    if (cam3Dx2 == null)
                                    {
                                        result = false;
                                    }
                                }
                                else
                                {
                                    var cam3DSerializer2 = new Cam3DSerializer<_Cam3D>();
                                    // Traced payloads are read as plain XML from the first entry
                                    // only.
                                    cam3Dx2 = cam3DSerializer2.DeserializeXml(cam3Dx.Cam3DString[0]);
                                    if (cam3Dx2 == null)
                                    {
                                        result = false;
                                    }
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (PrivoVik3DSerializerException internalException)
            {
                // A deserialize failure that still yields a _Cam3D item and details counts as
                // recovered: the item becomes the body, its Log holds the details, and result
                // stays true. Any other shape of this exception, or an error while inspecting it,
                // fails the load. If the envelope itself failed, cam3Dx is still null and the
                // recovered body is dropped below.
                try
                {
                    if (internalException.Type == Cam3DSerializerExceptionType.Deserialize)
                    {
                        if (!string.IsNullOrEmpty(internalException.Details))
                        {
                            if (internalException.Item != null)
                            {
                                if (internalException.Item is _Cam3D)
                                {
                                    cam3Dx2 = (_Cam3D)internalException.Item;
                                    cam3Dx2.Log = internalException.Details;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
            }
            catch
            {
                // Any other exception fails the load without being rethrown.
                result = false;
            }
            // Fields are copied only when the envelope was read, so a load that failed before that
            // leaves the previous field values untouched.
            if (cam3Dx != null)
            {
                type = cam3Dx.type;
                timestamp = cam3Dx.timestamp;
                version = cam3Dx.Version;
                program = cam3Dx.Program;
                programVersion = cam3Dx.ProgramVersion;
                library = cam3Dx.Library;
                libraryVersion = cam3Dx.LibraryVersion;
                programData = cam3Dx.programData;
                // buffer takes the body, which is null when no body was produced.
                buffer = cam3Dx2;
                // Check HashCode (not when only the header is loaded).
                if ((result) && (!isHeader))
                {
                    // GetHashCode() here is the class's own string-returning method, called after
                    // buffer is assigned. An empty stored Cam3DBuffer.HashCode skips the
                    // comparison, and any mismatch fails the load.
                    string hashCode = GetHashCode();
                    if ((buffer != null) && (!string.IsNullOrEmpty(Cam3DBuffer.HashCode)) && (Cam3DBuffer.HashCode != hashCode))
                    {
                        result = false;
                    }
                }
                if ((result) && (!isHeader))
                {
                    // A null options is replaced with defaults, so ReadBuffer always receives an
                    // instance.
                    if (options == null)
                    {
                        options = new Cam3DFileOptions();
                    }
                    // ReadBuffer turns buffer into the cam3D object; a null cam3D afterwards marks
                    // the load as failed.
                    ReadBuffer(options);
                    if (cam3D == null)
                    {
                        result = false;
                    }
                }
            }

            // LoadingCompleted is raised on both success and failure.
            OnCAM3DFileLoad(new Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus.LoadingCompleted));
            return result;
        }

        /// <summary>
        /// Default and unknown types load the string as envelope XML in normal mode and return
        /// null. Because LoadFromDefault returns nothing, their outcome shows only in the fields it
        /// sets. CncPart goes through LoadFromDebugString and returns the exceptions it collected.
        /// </summary>
        public AggregateException LoadFromString(string cam3DObject, Cam3DObjectType objectType = Cam3DObjectType.Default)
        {
            AggregateException aggregateException = null;
            switch (objectType)
            {
                case Cam3DObjectType.Default:
                default:
                    {
                        LoadFromDefault(cam3DObject, new Cam3DFileOptions(), false);
                        break;
                    }

                case Cam3DObjectType.CncPart:
                    {
                        aggregateException = LoadFromDebugString(cam3DObject, objectType);
                        break;
                    }
            }
            return aggregateException;
        }

        /// <summary>
        /// Same dispatch as LoadFromString, except that Default asks for a debug load when
        /// Variables.IsModeDebugTech is set, and CncPart goes straight to LoadFromCncPart.
        /// </summary>
        public AggregateException LoadFromDebugString(string cam3DObject, Cam3DObjectType objectType = Cam3DObjectType.Default)
        {
            AggregateException aggregateException = null;
            switch (objectType)
            {
                case Cam3DObjectType.Default:
                default:
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            LoadFromDefault(cam3DObject, new Cam3DFileOptions(), true);
                        }
                        else
                        {
                            LoadFromDefault(cam3DObject, new Cam3DFileOptions(), false);
                        }
                        break;
                    }

                case Cam3DObjectType.CncPart:
                    {
                        aggregateException = LoadFromCncPart(cam3DObject);
                        break;
                    }
            }
            return aggregateException;
        }

        /// <summary>
        /// Same steps as LoadFrom, but the argument is the envelope XML text itself rather than a
        /// file path, and there is no header-only mode. It returns nothing, so success is
        /// observable only through the fields it sets.
        /// </summary>
        private void LoadFromDefault(string path, Cam3DFileOptions options, bool isDebug = false)
        {
            OnCAM3DFileLoad(new Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus.LoadingStarted));

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path_1");
            }
            if (isDebug)
            {
                if (!Variables.IsModeDebugTech)
                {
                    isDebug = false;
                }
            }

            bool result = true;
            Cam3DFile cam3Dx = null;
            _Cam3D cam3Dx2 = null;
            try
            {
                var cam3DSerializer = new Cam3DSerializer<Cam3DFile>();
                // The text is wrapped in a StringBuilder for DeserializeXml; no file is opened.
                cam3Dx = cam3DSerializer.DeserializeXml(new StringBuilder(path));
                if (CheckFile(cam3Dx))
                {
                    if ((cam3Dx.Cam3DString != null) && (cam3Dx.Cam3DString.Count > 0) && (cam3Dx.Cam3DString[0] != null) && (cam3Dx.Cam3DString[0].Length > 0))
                    {
                        if (cam3Dx.Cam3DString[0].Length > 6)
                        {
                            if (cam3Dx.Cam3DString[0].ToString().StartsWith("$XMLTRACE$", StringComparison.Ordinal))
                            {
                                debug = true;
                            }
                        }
                        if ((debug == false) && (isDebug))
                        {
                            result = false;
                        }
                        else if ((!debug) || (isDebug))
                        {
                            if (!isDebug)
                            {
                                var cam3DSerializer3 = new Cam3DSerializer<_Cam3D>();
                                cam3Dx2 = cam3DSerializer3.DeserializeXmlAndDecrypt(GetCData(cam3Dx.Cam3DString));
                                if (cam3Dx2 == null)
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                var cam3DSerializer2 = new Cam3DSerializer<_Cam3D>();
                                cam3Dx2 = cam3DSerializer2.DeserializeXml(cam3Dx.Cam3DString[0]);
                                if (cam3Dx2 == null)
                                {
                                    result = false;
                                }
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (PrivoVik3DSerializerException internalException)
            {
                try
                {
                    if (internalException.Type == Cam3DSerializerExceptionType.Deserialize)
                    {
                        if (!string.IsNullOrEmpty(internalException.Details))
                        {
                            // Unlike LoadFrom, an item of another type is ignored here without
                            // setting result to false.
                            if (internalException.Item != null)
                            {
                                if (internalException.Item is _Cam3D)
                                {
                                    cam3Dx2 = (_Cam3D)internalException.Item;
                                    cam3Dx2.Log = internalException.Details;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            if (cam3Dx != null)
            {
                type = cam3Dx.type;
                timestamp = cam3Dx.timestamp;
                version = cam3Dx.Version;
                program = cam3Dx.Program;
                programVersion = cam3Dx.ProgramVersion;
                library = cam3Dx.Library;
                libraryVersion = cam3Dx.LibraryVersion;
                // Only this loader copies header from the envelope.
                header = cam3Dx.Header;
                programData = cam3Dx.programData;
                buffer = cam3Dx2;
                // Check HashCode.
                if (result)
                {
                    string hashCode = GetHashCode();
                    if ((buffer != null) && (!string.IsNullOrEmpty(Cam3DBuffer.HashCode)) && (Cam3DBuffer.HashCode != hashCode))
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    if (options == null)
                    {
                        options = new Cam3DFileOptions();
                    }
                    ReadBuffer(options);
                    if (cam3D == null)
                    {
                        result = false;
                    }
                }
            }

            OnCAM3DFileLoad(new Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus.LoadingCompleted));
        }

        /// <summary>
        /// Loads a bare CncPart XML string, with no envelope and no decryption, and returns an
        /// AggregateException wrapping whatever was caught, or null when nothing was thrown. A
        /// failure without an exception, such as a null deserialization, still returns null.
        /// </summary>
        private AggregateException LoadFromCncPart(string path)
        {
            AggregateException aggregateException = null;

            OnCAM3DFileLoad(new Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus.LoadingStarted));

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path_2");
            }

            bool result = true;
            Cam3DFile cam3Dx = null;
            _CncPart cam3Dx2 = null;
            try
            {
                // A fresh Cam3DFile is built around the string as the sole Cam3DString entry, so
                // that CheckFile and the same payload checks can be applied. Its header fields
                // keep the values of a new instance, and those are what get copied below.
                cam3Dx = new Cam3DFile();
                cam3Dx.cam3DString = new List<StringBuilder>();
                cam3Dx.cam3DString.Add(new StringBuilder(path));
                if (CheckFile(cam3Dx))
                {
                    if ((cam3Dx.Cam3DString != null) && (cam3Dx.Cam3DString.Count > 0) && (cam3Dx.Cam3DString[0] != null) && (cam3Dx.Cam3DString[0].Length > 0))
                    {
                        string cncPartRootName = typeof(_CncPart).GetXmlRootName();
                        if (cam3Dx.Cam3DString[0].Length > 6)
                        {
                            // The trace marker here is $XMLTRACE: followed by
                            // cncPartRootName.Left(8). It only sets the debug field and does not
                            // change how the payload is read.
                            if (cam3Dx.Cam3DString[0].ToString().StartsWith("$XMLTRACE:" + cncPartRootName.Left(8), StringComparison.Ordinal))
                            {
                                debug = true;
                            }
                        }
                        var cam3DSerializer = new Cam3DSerializer<_CncPart>();
                        // The part is always read as plain XML, whatever the marker or debug mode.
                        cam3Dx2 = cam3DSerializer.DeserializeXml(cam3Dx.Cam3DString[0]);
                        if (cam3Dx2 == null)
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (PrivoVik3DSerializerException internalException)
            {
                // The exception is reported even when a partial _CncPart is recovered from it
                // below.
                aggregateException = new AggregateException(new Exception[] { internalException });
                try
                {
                    if (internalException.Type == Cam3DSerializerExceptionType.Deserialize)
                    {
                        if (!string.IsNullOrEmpty(internalException.Details))
                        {
                            if (internalException.Item != null)
                            {
                                if (internalException.Item is _CncPart)
                                {
                                    cam3Dx2 = (_CncPart)internalException.Item;
                                    cam3Dx2.Log = internalException.Details;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Other exceptions are reported as well and fail the load.
                aggregateException = new AggregateException(new Exception[] { ex });
                result = false;
            }
            // cam3Dx is set first in the try block, so this branch runs unless constructing it
            // threw.
            if (cam3Dx != null)
            {
                // type is fixed to Part rather than taken from an envelope.
                type = Cam3DType.Part;
                timestamp = cam3Dx.timestamp;
                version = cam3Dx.Version;
                program = cam3Dx.Program;
                programVersion = cam3Dx.ProgramVersion;
                library = cam3Dx.Library;
                libraryVersion = cam3Dx.LibraryVersion;
                programData = cam3Dx.programData;
                buffer = cam3Dx2;
                if (result)
                {
                    // Parts get no hash check; BufferToObject takes the place of ReadBuffer and
                    // must leave cam3D non-null.
                    BufferToObject();
                    if (cam3D == null)
                    {
                        result = false;
                    }
                }
            }

            OnCAM3DFileLoad(new Cam3DFileLoadEventArgs(Cam3DFileLoadEventStatus.LoadingCompleted));

            return aggregateException;
        }

        /// <summary>
        /// Returns a new instance even when loading fails; isValid carries the outcome. An empty
        /// path throws before any instance is created.
        /// </summary>
        public static Cam3DFile Open(string path, out bool isValid, Cam3DObjectType objectType = Cam3DObjectType.Default)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path_3");
            }

            isValid = true;
            Cam3DFile cam3Dx = new Cam3DFile();
            if (!cam3Dx.LoadFrom(path, objectType))
            {
                isValid = false;
            }
            return cam3Dx;
        }

        /// <summary>
        /// Same as Open, but loads through LoadFromDebug.
        /// </summary>
        public static Cam3DFile OpenDebug(string path, out bool isValid, Cam3DObjectType objectType = Cam3DObjectType.Default)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path_4");
            }

            isValid = true;
            Cam3DFile cam3Dx = new Cam3DFile();
            if (!cam3Dx.LoadFromDebug(path, objectType))
            {
                isValid = false;
            }
            return cam3Dx;
        }

        /// <summary>
        /// Same as Open, but loads through LoadHeaderFrom.
        /// </summary>
        public static Cam3DFile OpenHeader(string path, out bool isValid, Cam3DObjectType objectType = Cam3DObjectType.Default)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path_5");
            }

            isValid = true;
            Cam3DFile cam3Dx = new Cam3DFile();
            if (!cam3Dx.LoadHeaderFrom(path, objectType))
            {
                isValid = false;
            }
            return cam3Dx;
        }
    }
}
