/*
 * Event argument types that pass data between the remoting code and its subscribers: a heartbeat
 * signal, a visibility flag, a dynamically loaded library, a translation dictionary for a
 * language, logging session settings, and a sink for remoting descriptions. Three of them hold
 * only values fixed at construction. DynamicDllEventArgs and RemotingDescriptionEventArgs instead
 * let handlers hand data back to whoever raised the event.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace ValvoNia.Base.Remoting
{
    /// <summary>
    /// Carries no data because the event itself is the signal; RemotingServer handles it by
    /// restarting its idle timer.
    /// </summary>
    public class HeartBeatEventArgs : EventArgs
    {
    }

    public class VisibleEventArgs : EventArgs
    {
        private bool visible;
        public bool Visible => visible;

        public VisibleEventArgs(bool visible)
        {
            this.visible = visible;
        }
    }

    public class DynamicDllEventArgs<T> : EventArgs
    {
        private T dll;
        private string fileName;
        /// <summary>
        /// Unlike FileName, this has a public setter, so a subscriber can assign the loaded object
        /// and the code that raised the event can read it back afterwards.
        /// </summary>
        public T Dll
        {
            get => dll;
            set => dll = value;
        }

        public string FileName => fileName;
        public DynamicDllEventArgs(string fileName)
        {
            this.fileName = fileName;
        }
    }

    public class DicoTradSetEventArgs : EventArgs
    {
        private readonly Langue langue;
        public Langue Langue => langue;

        private readonly Dictionary<string, string> dicoTrad;
        /// <summary>
        /// Returns the dictionary passed to the constructor rather than a copy, so any entry
        /// changed through it is seen by every holder of that instance.
        /// </summary>
        public Dictionary<string, string> DicoTrad => dicoTrad;

        public DicoTradSetEventArgs(Langue langue, Dictionary<string, string> dicoTrad)
        {
            this.langue = langue;
            this.dicoTrad = dicoTrad;
        }
    }

    public class LogSessionSettedEventArgs : EventArgs
    {
        private readonly bool logArgs;
        public bool LogArgs => logArgs;

        private readonly LogTarget logTargets;
        public LogTarget LogTargets => logTargets;

        private readonly string logFilePath;
        public string LogFilePath => logFilePath;

        private readonly LocalSettings localSettings;
        public LocalSettings LocalSettings => localSettings;

        public LogSessionSettedEventArgs(bool logArgs, LogTarget logTargets, string logFilePath, LocalSettings localSettings)
        {
            this.logArgs = logArgs;
            this.logTargets = logTargets;
            this.logFilePath = logFilePath;
            this.localSettings = localSettings;
        }
    }

    public class RemotingDescriptionEventArgs : EventArgs
    {
        private RemotingDescriptionList list;

        public RemotingDescriptionEventArgs(RemotingDescriptionList list)
        {
            this.list = list;
        }

        /// <summary>
        /// Forwards to the list given at construction, so handlers append into the raiser's own
        /// list even though the list itself is not exposed.
        /// </summary>
        public void Add(RemotingDescription description)
        {
            list.Add(description);
        }

    }

}
