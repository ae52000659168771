using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Jalvavel.Processes.Plm.CncMessageCommand
{
    /*

    - Appeler un message command qui obtient la dernière version des outils pour une racine
    
    - sauvegarder le zip des outils dans un répertoire temporaire,
    
    - déplacer les outils du zip dans le répertoire racine par défaut (si il existe)
     
    
    - logger les actions
    
    */

    public abstract class CncBaseMessageCommandProcess : BaseMessageCommand.BaseMessageCommand
    {
        /// <summary>
        /// Inactive means the next received message is treated as a command result; InProgress and
        /// Completed mean messages are download chunks for the current entry of commandResultList.
        /// </summary>
        private enum WorkingStatus
        {
            Inactive,
            InProgress,
            Completed
        }

        /// <summary>
        /// One entry per GetAllFileList result: chunks are appended to TempFileName, then extracted
        /// and moved into RootDestDir.
        /// </summary>
        private struct WorkingInfos
        {
            public string ZipFileName;
            public string RootDestDir;
            public string TempFileName;
            public int CommandIndex;
            public int CommandNumber;
        }

        /// <summary>
        /// An empty or null value falls back to the TelsazoDefaultTools folder under
        /// Param.sBaseFolder, so the getter returns that folder once any empty value has been set.
        /// </summary>
        public string WsTelsazoRootDir
        {
            get => wsTelsazoRootDir;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    wsTelsazoRootDir = value;
                    return;
                }

                wsTelsazoRootDir = Path.Combine(Param.sBaseFolder, "TelsazoDefaultTools");
            }
        }

        private WorkingStatus workingStatus;
        private List<WorkingInfos> commandResultList;
        private int commandResultIndex;
        private readonly System.Diagnostics.Stopwatch noCommunicationTimer = new System.Diagnostics.Stopwatch();
        private string wsTelsazoRootDir;

        public CncBaseMessageCommandProcess()
        {
            
        }

        /// <summary>
        /// Handles every received message as a small state machine; the timer is restarted on each
        /// message so silence can be measured between chunks.
        /// </summary>
        internal override void SvcCommunicationConsumerCommandReceived(object sender, EventArgs e)
        {
            if (Cancel)
                return;

            if (e is not RabbitMQMessageEvent messageResult) 
                return;

            {
                //reset du timer sur requête reçue
                noCommunicationTimer.Restart();

                if (workingStatus == WorkingStatus.Inactive)
                {
                    // If no GetAllFileList result started a download, the status stays Inactive
                    // and the process ends here.
                    ProcessCommandResult(messageResult);

                    if (workingStatus == WorkingStatus.Inactive)
                        Result = true;

                    return;
                }

                // Precondition: commandResultList is non-null and commandResultIndex is in range
                // whenever the status is not Inactive.
                var infos = commandResultList[commandResultIndex];

                //imprimer dans un fichier le résultat de l'exécution des commandes distantes
                WriteMessageResult(infos.TempFileName, messageResult);

                // WriteMessageResult sets Completed when a chunk reports Complete, so the current
                // file is finished only after all its chunks are written.
                if (workingStatus == WorkingStatus.Completed)
                {
                    noCommunicationTimer.Stop();

                    //decompresser le fichier dans le répertoire racine
                    UnzipMessageResult(infos.TempFileName, infos.ZipFileName, infos.RootDestDir);

                    // Only after the last entry is unzipped is the result set; otherwise the next
                    // entry starts with progress reset to 0.
                    if (commandResultIndex == commandResultList.Count - 1)
                    {
                        Result = true;
                        //attendre le prochain appel du WS du cnc
                        workingStatus = WorkingStatus.Inactive;
                    }
                    else
                    {
                        //reset du timer sur passage à une nouvelle requête
                        noCommunicationTimer.Restart();

                        //passer à la prochaine requête pour récupérer l'exécutable des outils 
                        commandResultIndex++;

                        infos = commandResultList[commandResultIndex];

                        OnLog(LogEventType.Header, $"{Traduction.TradWord("Téléchargement du fichier")} {infos.CommandIndex} / {infos.CommandNumber}");

                        workingStatus = WorkingStatus.InProgress;

                        NbProcessed = 0;
                    }
                }
            }

            // A cancel during this message still sets the result and returns to Inactive, so the
            // caller is not left waiting.
            if (Cancel)
            {
                Result = true;

                workingStatus = WorkingStatus.Inactive;
            }
        }

        /// <summary>
        /// Each chunk is appended in arrival order, so chunks must arrive in order; progress is
        /// reported only when the percentage changes.
        /// </summary>
        private void WriteMessageResult(string tempFileName, RabbitMQMessageEvent messageResult)
        {
            foreach (var content in messageResult.MessageContents)
            {
                if (Cancel)
                    return;

                var progressMessage = MessageHelper.Deserialize<MessageProgress>(content.Args);

                if (NbProcessed != progressMessage.PercentProgress)
                {
                    NbProcessed = progressMessage.PercentProgress;

                    OnProgressChanged(progressMessage.PercentProgress, "", null);
                }

                // The file is reopened per chunk in Append mode, so a temp file that already holds
                // data is extended rather than replaced.
                using (var resultOutputStream = new FileStream(tempFileName, FileMode.Append, FileAccess.Write))
                {
                    resultOutputStream.Write(Encoding.UTF8.GetBytes(content.Message), 0, Encoding.UTF8.GetByteCount(content.Message));
                    resultOutputStream.Flush();
                }

                if (progressMessage.Complete)
                {
                    NbProcessed = 100;

                    workingStatus = WorkingStatus.Completed;

                    OnLog(LogEventType.Header, string.Format("{0} : downloaded", Traduction.TradWord("Récupération des outils de l'icépc")));
                }
            }
        }

        /// <summary>
        /// Extraction always goes into TelsazoDefaultTools before the files are moved to
        /// rootDestDir.
        /// </summary>
        private void UnzipMessageResult(string tempFileName, string zipFileName, string rootDestDir)
        {
            //récupère le chemin racine des tools TELSAZO
            var toolsExtractFolder = Path.Combine(Param.sBaseFolder, "TelsazoDefaultTools");

            var fnCancel = GetCancelSuccess;

            List<string> extractedFileList = null;

            try
            {
                OnLog(LogEventType.Header, $"{Traduction.TradWord("Décompression du répertoire")}");

                // Exceptions from extraction and from moving are logged and not rethrown, so a
                // failed file does not stop the remaining downloads.
                extractedFileList = MessageCommandResult.ExtractZipToRootDirectory(toolsExtractFolder, zipFileName, tempFileName, fnCancel);
            }
            catch (Exception ex)
            {
                OnLog(ex, $"{nameof(CncBaseMessageCommandProcess)}.{nameof(UnzipMessageResult)} {zipFileName}.");
            }

            //s'il y a des fichiers extraits, le déplacer dans le répertoire racine du projet
            if (!Cancel && extractedFileList != null && extractedFileList.Count > 0)
            {
                try
                {
                    OnLog(LogEventType.Header, $"{Traduction.TradWord("Déplacement des fichiers dans le répertoire")}");

                    MessageCommandGetFileResult.MoveFileList(toolsExtractFolder, rootDestDir, zipFileName, extractedFileList, fnCancel);

                    OnLog(LogEventType.Header, $"{Traduction.TradWord("Fichiers déplacés dans le répertoire")} {rootDestDir}");
                }
                catch (Exception ex)
                {
                    OnLog(ex, $"{nameof(CncBaseMessageCommandProcess)}.{nameof(UnzipMessageResult)} {rootDestDir}.");
                }
            }
        }

        /// <summary>
        /// GetFileList results are extracted and moved at once; GetAllFileList results only queue a
        /// chunked download, handled later by SvcCommunicationConsumerCommandReceived.
        /// </summary>
        internal void ProcessCommandResult(RabbitMQMessageEvent messageResult)
        {
            //liste qui contient les fichiers extraits du zip
            List<string> extractedFileList = null;

            //créer le répertoire racine pour stocker les fichiers temporaires
            var baseRootFolder = Path.Combine(Param.sBaseFolder, "Temp");

            var dirInfo = new DirectoryInfo(baseRootFolder);

            if (!dirInfo.Exists)
                dirInfo.Create();

            var fnCancel = GetCancel;

            int communicationsIndex = 1;

            foreach (var messageContent in messageResult.MessageContents)
            {
                if (Cancel)
                    break;

                //désérialise le contenu du message
                var messageCommandResult = MessageCommandResult.Deserialize(messageContent.Message);

                if (messageCommandResult.Status == MessageCommandStatus.Ok)
                {
                    if (messageCommandResult.MessageCommand == MessageCommand.CommandGetFiles)
                    {
                        OnLog(LogEventType.Header, $"{Traduction.TradWord("Fichier de décompression")} {communicationsIndex}/{messageResult.MessageContents.Count}");

                        extractedFileList = MessageCommandResult.ExtractResultToRootDirectory(messageCommandResult, baseRootFolder, messageContent.Issuer, fnCancel);

                        if (extractedFileList.Count > 0)
                        {
                            var rootDestDir = messageCommandResult.Args ?? Param.sBaseFolder;

                            // This condition is always true inside the GetFileList branch, so
                            // files always go to Param.sBaseFolder and Args is not used.
                            if (messageCommandResult.MessageCommand == MessageCommand.CommandGetFiles || messageCommandResult.MessageCommand == MessageCommand.CommandGetDirectory)
                            {
                                rootDestDir = Param.sBaseFolder;
                            }

                            try
                            {
                                OnLog(LogEventType.Header, Traduction.TradWord("Téléchargement du fichier"));

                                MessageCommandGetFileResult.MoveFileList(baseRootFolder, rootDestDir, messageContent.Issuer, extractedFileList, fnCancel);
                            }
                            catch (Exception ex)
                            {
                                OnLog(ex, $"{nameof(CncBaseMessageCommandProcess)}." +
                                      $"{nameof(CheckCncService)} " +
                                      $"{Text}.");
                            }
                        }
                    }
                    else if (messageCommandResult.MessageCommand == MessageCommand.CommandGetDirectory)
                    {
                        // The list is created anew for each message while Inactive, so results
                        // of one message are appended and commandResultIndex is reset to 0 each time.
                        if (commandResultList == null || workingStatus == WorkingStatus.Inactive)
                        {
                            commandResultList = new List<WorkingInfos>();

                            OnLog(LogEventType.Header, $"{Traduction.TradWord("Fichier de décompression")} {communicationsIndex}/{messageResult.MessageContents.Count}");
                        }

                        // Example: with 3 message contents, the second GetAllFileList result gets
                        // CommandIndex 2 and CommandNumber 3, shown as "2 / 3".
                        var workingInfos = new WorkingInfos()
                        {
                            RootDestDir = WsTelsazoRootDir,
                            TempFileName = Path.GetTempFileName(),
                            ZipFileName = messageContent.Issuer,
                            CommandIndex = communicationsIndex,
                            CommandNumber = messageResult.MessageContents.Count
                        };

                        //créer un fichier temporaire pour chaque résultat de message command

                        workingStatus = WorkingStatus.InProgress;

                        NbTotal = 100;

                        NbProcessed = 0;

                        commandResultIndex = 0;

                        commandResultList.Add(workingInfos);
                    }
                }
                else if (messageCommandResult.MessageCommand == MessageCommand.CommandGetFiles || messageCommandResult.MessageCommand == MessageCommand.CommandGetDirectory)
                {
                    OnLog(LogEventType.Header, $"{Traduction.TradWord("Fichier de décompression")} {communicationsIndex}/{messageResult.MessageContents.Count}");
                }

                //passer à l'itération suivante pour les messages reçus du cnc-server
                communicationsIndex++;
            }

            if (workingStatus == WorkingStatus.InProgress)
                OnLog(LogEventType.Header, Traduction.TradWord("Téléchargement du fichier"));
        }

        /// <summary>
        /// Registers the listener before sending, so the reply cannot arrive before the consumer
        /// exists; a failed registration throws.
        /// </summary>
        internal void CheckCncService(int wsId)
        {
            /*
            - se mettre à l'écoute du consumer
            */
            OnLog(LogEventType.Header, Traduction.TradWord("1- Test De connectivité De la machine CNC "));

            if (RegisterCommunicationConsumer(MessageCommandCategory.PNI, wsId, true) == false)
            {
                throw new Exception(Traduction.TradWord("Impossible d'enregistrer l'écoute du cette machine centrale"));
            }

            //Envoyer une commande à PNI, on utilise des messages command
            List<MessageContent> messageContents = new();

            //créer les arguments de message command pour obtenir la liste des outils sur le cnc (SendCommand)
            var messageContent = new MessageContent()
            {
                Message = MessageCommand.PNIGetToolsList.ToString(),
                Stamp = Guid.NewGuid().ToString(),
                IssuerId = CurrentUser.ID,
                IssuerType = MessageTypeEx.User,
                Issuer = CurrentUser.Name,
            };

            //stocker le message command dans la liste des messages à transmettre
            messageContents.Add(messageContent);

            //timeout utilisateur pour ce message command
            var cncCommandTimeout = 10000;

            //envoi du message command au serveur d'ICEPCs, 
            //PNI server établit la connexion avec le microservice cnc-service 
            //fait suivre les messages aux icepc,
            //retour des résultats par le web service sur le client asip
            SendCommand(MessageCommandCategory.CncServer,
                wsId,
                messageContents,
                cncCommandTimeout,
                Traduction.TradWord("Obtention de la liste des outils sur le cnc"));
        }
        /// <summary>
        /// Passed as a delegate so long extraction and move loops can check Cancel while they run.
        /// </summary>
        private bool GetCancel()
        {
            return Cancel;
        }

        private bool GetCancelSuccess()
        {
            return Cancel;
        }

    }
}
