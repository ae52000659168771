using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.DorviLia;
using Jalvavel.SolrozoCam.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Jalvavel.Solrozo.SolrozoCam
{
    /// <summary>
    /// This class should be used to wrap up bring the drafter functions to SolrozoCAM.
    /// </summary>
    partial class Drafter : DrafterApplication
    {
        /// <summary>
        /// Filled lazily from SolrozoCamBase on first use through SolrozoCamRemot and kept for the
        /// lifetime of this instance.
        /// </summary>
        private SolrozoCamRemoting solrozoCamRemoting;

        private SolrozoCamRemoting SolrozoCamRemot 
        { 
            get
            {
                if (solrozoCamRemoting == null)
                {
                    solrozoCamRemoting = DorviLiaBase.DorviLiaRemoting;
                }
                return solrozoCamRemoting;
            }
        }
        public override string ExeName => "sp.acutlt.agi.exe";
        public override ActcutVersion Version => ActcutVersion.SolrozoCam;

        public override void ExportPartToSolrozoCam(string partGuid, string partCamBuffer, bool force, SolrozoCamDrafterToolingGrants toolingGrants, string materialCodeName, List<StartingPoint> bradavanStartingPoints)
        {
            ExportPartResult exportPartResult = ExportPartResult.Failed;

            //Set culture to english
            CultureInfo culture = Variables.Culture;
            // This writes the separator into the shared Variables.Culture object itself, not a
            // copy, so every later user of that culture sees "." as well.
            culture.NumberFormat.NumberDecimalSeparator = ".";
            //Set local cultura to english
            Thread.CurrentThread.CurrentCulture = (CultureInfo)culture.Clone();

            //Get part information
            SolrozoCamRemotingBase.RemoteItem part = SolrozoCamRemot.Part.GetPart(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, partGuid);

            //Find the part emf file path
            string partEmfFilePath = SolrozoPathHelper.GetEmfPartPath(partGuid, 0, -1);

            //Create the starting point list
            List<StartingPoint> startingPointList = new List<StartingPoint>();

            //Add the itens in the bradavanStart
            if (bradavanStartingPoints != null)
            {
                bradavanStartingPoints.ForEach(item => startingPointList.Add(item));
            }

            //Start to convert the cam3d object
            List<RemoteTool> toolList = null;

            //Check if it is complex part
            if (toolingGrants.IsComplexPart == true)
            {
                //Raise event
                RaisePartConvertedEvent(partGuid, partGuid, ExportPartResult.HasCam, toolList);
                // Complex parts are never sent to the CAM; listeners get HasCam with a null tool
                // list and the part guid as the name.
                return; 
            }

            //Load the cam 3D from the buffer
            Cam3DFile cam3DFile = new Cam3DFile();
            // The buffer is always parsed as a busbar object, whatever the part type is.
            cam3DFile.LoadFromString(partCamBuffer, Cam3DObjectType.Busbar);
            Cam3D cam3D = cam3DFile.Cam3D;

            //Check if Cam is contoured
            if (cam3D != null)
            {
                //Get the contoured toolings
                List<PartContour> partContours = cam3D.Toolings.Parts.Contours;

                //Check if is contoured part
                if (partContours != null && partContours.Count > 0)
                {
                    //Checks if the part already exists in solrozo
                    if (part != null)
                    {
                        //Update in solrozo the changed Cam3D only when it is forced
                        if (force == true && SolrozoCamRemot.Part.PartUpdateFromCam3D(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, cam3D, partGuid, partEmfFilePath, toolingGrants, materialCodeName, CustomizedMethod, startingPointList, out toolList) == true)
                        {
                            //Set updated state
                            exportPartResult = ExportPartResult.Updated;
                        }
                    }
                    //Create the part in solrozo from 3d file
                    else if (SolrozoCamRemot.Part.PartCreateFromCam3D(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, cam3D, partGuid, partEmfFilePath, toolingGrants, materialCodeName, CustomizedMethod, startingPointList, out toolList) == true)
                    {
                        // The update and create calls fill toolList through their out parameter,
                        // and it is passed on in the event below.
                        exportPartResult = ExportPartResult.Created;
                    }
                    else
                    {
                        // Reached only when the part is new and creation failed. An existing part
                        // whose update was not forced, or failed, keeps InError instead.
                        exportPartResult = ExportPartResult.HasCam;
                    }

                    //Raise event
                    RaisePartConvertedEvent(partGuid, cam3D.ProjectStructure.Parts.GetFirst().Name, exportPartResult, toolList);
                    // The event fires only for contoured parts. A buffer with no Cam3D or no
                    // contours returns without raising any event.
                    return;
                }
            }
        }

        /// <summary>
        /// No event is raised when the creation fails, so callers only hear about success.
        /// </summary>
        public override void Export3DFileToSolrozoCam(string partGuid, string filePath, string materialCodeName, double partThickness)
        {
            //Declares the list of remote itens
            string partEmfFilePath;
            List<RemoteTool> toolList = null;


            //Set culture to english
            CultureInfo culture = Variables.Culture;

            culture.NumberFormat.NumberDecimalSeparator = ".";
            //Set local cultura to english
            Thread.CurrentThread.CurrentCulture = (CultureInfo)culture.Clone();

            //Find the part emf file path
            partEmfFilePath = SolrozoPathHelper.GetEmfPartPath(partGuid, 0, -1);

            //Create the part in solrozo from 3d file
            if (SolrozoCamRemot.Part.PartCreateFrom3DFile(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, filePath, partGuid, partThickness, partEmfFilePath, materialCodeName, out toolList) == true)
            {
                //Raise event
                RaisePartConvertedEvent(partGuid, partGuid, ExportPartResult.Created, toolList);
            }
        }

        public override bool SetCurrentMachine(string wsName, bool is3DMachine = false)
        {
            //Check if is 3D machine or 2D
            if (is3DMachine == true)
                return SolrozoCamRemot.SetCurrentMachine3D(wsName); 

            return SolrozoCamRemot.SetCurrentMachine(wsName);
        }

        /// <summary>
        /// A null or empty argument does nothing, and no exit event is raised for it.
        /// </summary>
        public override void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false)
        {
            //Check if the arguments are valid
            if (!string.IsNullOrEmpty(arguments))
            {
                //Important to start all objects
                SolrozoCamRemotingBase.RemoteItem tube = null;
                string EmfPathAux;
                bool isTubePageFace;
                bool success = false;

                //Check if there is separator
                if (arguments.Contains("°"))
                {
                    // The character after the "°" separator is the tube-face flag; only "1"
                    // selects the tube path. A "°" as the last character makes Substring throw,
                    // since one character is always read after it.
                    isTubePageFace = arguments.Substring(arguments.IndexOf("°") + 1, 1) == "1";
                    // The flag suffix is removed before the quotes, so the guid that remains is
                    // the text before the "°".
                    arguments = arguments.Substring(0, arguments.IndexOf("°"));
                }
                else isTubePageFace = false;

                //Fix arguments
                string entityGuid = arguments.Replace("\"", "");

                //Check if it belongs to offcut
                if (entityGuid.EndsWith(SP.Solrozo.CADProducts.Constants.GUIDOFFCUT))
                {
                    //Select current machine if null
                    if (SolrozoCamRemot.CurrentMachine == null && !SolrozoCamRemot.SetDefaultMachine()) return;

                    //Create the offcut if needed
                    success = SolrozoCamRemot.RemotingUI.OpenDrafterAgi(SolrozoCamRemot.Context, SolrozoCamRemot.User, Path.GetFileNameWithoutExtension(entityGuid));
                }
                //Check the path name
                else if (entityGuid.EndsWith(SP.Solrozo.CADProducts.Constants.GUIDTUBE) && Path.GetDirectoryName(entityGuid).EndsWith(SolrozoConstants.Mef.MetOffcutFolderName))
                {
                    //Open the drafter using a temporary offcut
                    SolrozoCamRemotingBase.RemoteItem offcutRemote = SolrozoCamRemot.Part.GetOffcut(SolrozoCamRemot.Context, Path.GetFileNameWithoutExtension(entityGuid));

                    // A missing offcut is created on the fly from the file name, so the drafter
                    // can always open it.
                    if (offcutRemote == null)
                        offcutRemote = SolrozoCamRemot.Part.CreateOffcut(SolrozoCamRemot.Context, Path.GetFileNameWithoutExtension(entityGuid));

                    if (offcutRemote != null)
                    {
                        // Start events are forwarded only during this open call and are
                        // unsubscribed right after it, so handlers do not pile up across runs.
                        SolrozoCamRemot.RemotingUI.DorviLiaStarted += RaiseProcessStartedEvent;

                        success = SolrozoCamRemot.RemotingUI.OpenDrafterOffcut(SolrozoCamRemot.Context, SolrozoCamRemot.User, offcutRemote);

                        SolrozoCamRemot.RemotingUI.DorviLiaStarted -= RaiseProcessStartedEvent;
                    }
                }
                else
                {
                    //Find the Emf path
                    EmfPathAux = SolrozoPathHelper.GetEmfPartPath(entityGuid, 0, -1);

                    //Select current machine if null
                    if (SolrozoCamRemot.CurrentMachine == null && !SolrozoCamRemot.SetDefaultMachine()) return;

                    if (isTubePageFace)
                    {
                        // Error events from the tube lookup are forwarded only while GetTube runs.
                        SolrozoCamRemot.Tube.SolrozoCAMError += RaiseProcessErrorEvent;

                        //Get the tube guid
                        tube = SolrozoCamRemot.Tube.GetTube(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, entityGuid);

                        SolrozoCamRemot.Tube.SolrozoCAMError -= RaiseProcessErrorEvent;

                        if (tube != null)
                        {
                            SolrozoCamRemot.RemotingUI.DorviLiaStarted += RaiseProcessStartedEvent;

                            success = SolrozoCamRemot.RemotingUI.OpenDrafterTube(SolrozoCamRemot.Context, SolrozoCamRemot.User, tube, EmfPathAux);
                                                            
                            SolrozoCamRemot.RemotingUI.DorviLiaStarted -= RaiseProcessStartedEvent;
                        }
                        else
                        {
                            //Rise tube to part convert event
                            RaisePartConvertedEvent(entityGuid, null, ExportPartResult.IsTube, null);
                        }
                    }
                    else
                    {
                        //Get the part
                        SolrozoCamRemotingBase.RemoteItem part = SolrozoCamRemot.Part.GetPart(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, entityGuid);

                        // A part that is not found gives no event here, and the exit event below
                        // reports 0.
                        if (part != null)
                        {
                            SolrozoCamRemot.RemotingUI.DorviLiaStarted += RaiseProcessStartedEvent;

                            //Get the Part
                            success = SolrozoCamRemot.RemotingUI.OpenDrafter(SolrozoCamRemot.Context, SolrozoCamRemot.User, part, EmfPathAux);

                            SolrozoCamRemot.RemotingUI.DorviLiaStarted -= RaiseProcessStartedEvent;
                        }
                    }
                    
                    //Check if open dialog was successfull executed
                    if (success == true)
                    {
                        //Rise success to part convert event
                        RaisePartConvertedEvent(entityGuid, null, ExportPartResult.Updated, null);
                    }
                }

                //Send the closed event
                RaiseProcessExiteddEvent(success ? 1 : 0);
                // The exit code is 1 when the drafter was opened and 0 otherwise, and it is sent
                // for every branch, including the offcut branches.
                return;
            }
        }

        /// <summary>
        /// The EMF file is removed only after the CAM confirms the delete, so a failed delete
        /// leaves both the part and its file.
        /// </summary>
        public override void DeletePart(string partGuid)
        {
            //Select current machine if null
            if (SolrozoCamRemot.CurrentMachine == null && !SolrozoCamRemot.SetDefaultMachine()) return;

            //Delete the part in solrozo
            if (SolrozoCamRemot.Part.DeletePart(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, partGuid) == true)
            {
                //Find the part emf file path
                string partEmfFilePath = SolrozoPathHelper.GetEmfPartPath(partGuid, 0, -1);

                //Checks if file exists
                if (File.Exists(partEmfFilePath))
                {
                    //Delete the file
                    SolrozoHelper.TryDeleteFile(partEmfFilePath);
                }
            }
        }

        public override bool PartExists(string partGuid)
        {
            // This uses CurrentMachine without selecting a default machine first, unlike the other
            // part operations.
            return SolrozoCamRemot.Part.GetPart(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, partGuid) != null;
        }

        /// <summary>
        /// Spaces are removed before the lookup. ExportOffcutToSolrozoCam passes the raw guid in and
        /// relies on this cleaning.
        /// </summary>
        public override bool OffcutExists(string offcutGuid)
        {
            //Get the guid clean
            string offcutGuidClean = offcutGuid.Replace(" ", "");

            //Return call
            return SolrozoCamRemot.Part.GetOffcut(SolrozoCamRemot.Context, offcutGuidClean) != null; 
        }

        public override void ExportOffcutToSolrozoCam(string offcutGuid, string plateContour, string materialCodeName, double thickness)
        {
            //Select current machine if null
            if (SolrozoCamRemot.CurrentMachine == null && !SolrozoCamRemot.SetDefaultMachine()) return;

            //Find the offcut automatic Emf file path
            string offcutEmfFilePath = SolrozoPathHelper.GetEmfOffcutFilePath(offcutGuid, -1);

            //Checks if it has face associated to it
            if (plateContour != null)
            {
                //Create the face fom loaded profile
                byte[] faceBytes = new UnicodeEncoding().GetBytes(plateContour);
                // The contour string is turned into bytes as UTF-16, so the face serializer must
                // read the same encoding.
                Face3D face3D = FaceSerializer.GetFace3DFromBytes(faceBytes);

                //Create the offcut
                SolrozoCamRemot.Part.OffcutCreateFromFace(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, OffcutExists(offcutGuid), face3D, offcutGuid, offcutEmfFilePath, materialCodeName, thickness);

                return;
            }

            //Create the offcut
            SolrozoCamRemot.Part.OffcutCreateFromFace(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, OffcutExists(offcutGuid), null, offcutGuid, offcutEmfFilePath, materialCodeName, thickness);
        }

        /// <summary>
        /// The path argument is not used. The offcut name is the file name of partGuid without its
        /// extension.
        /// </summary>
        public override void RotatePart(string path, string partGuid, double angle)
        {
            //Get the offcuts
            if (!string.IsNullOrEmpty(partGuid))
            {
                //Get the offcut name
                string offcutName = Path.GetFileNameWithoutExtension(partGuid);

                //Select current machine if null
                if (SolrozoCamRemot.CurrentMachine == null && !SolrozoCamRemot.SetDefaultMachine()) return;

                //Rotate the offcut
                SolrozoCamRemot.Part.RotateOffcut(SolrozoCamRemot.Context, SolrozoCamRemot.CurrentMachine, offcutName, angle);

                //Export the offcut
                SolrozoCamRemot.Part.ExportSolrozoOffcut(SolrozoCamRemot.Context, offcutName);
            }
        }
    
        public override void DeleteOffcuts(List<string> deletedOffcuts)
        {
            if (deletedOffcuts != null && deletedOffcuts.Count > 0)
            {
                //Delete in server
                if (SolrozoCamRemot.Part.DeleteOffcut(SolrozoCamRemot.Context, deletedOffcuts)) 
                {
                      //Delete file
                      foreach (string item in deletedOffcuts)
                      {
                          //Get files
                          string pattern = item + "*";
                          // The prefix pattern removes every file whose name starts with the
                          // offcut name, including related files with other extensions.
                          string[] files = System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), pattern);

                          for (int i = 0; i < files.Length; i++)
                          {
                              //Get pgg file path
                              string pgg = files[i];

                              //Checks if had success deleting
                              if (!SolrozoHelper.TryDeleteFile(pgg))
                              {
                                  // A file that cannot be deleted is logged and skipped, so the
                                  // remaining files are still tried.
                                  Log.WriteLog(LogEventType.Warning, "Failed to delete " + pgg, "","");
                              }
                          }

                      }
                }
            }
        }
    }
}
