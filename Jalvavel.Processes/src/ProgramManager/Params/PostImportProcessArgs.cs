/*
 * Carries the parameters of a post-import run as plain get/set properties over private fields,
 * serializable so it can travel inside a ProgramManagerParam. Until set, the numbers are 0, the
 * flags false and the string null. The constructor fixes the process kind so consumers can tell
 * this args object from other ProcessArgs subclasses.
 */
namespace Jalvavel.Processes.ProgramManager.Params
{
    using System;

    using ValvoNia.Base.Enums;

    [Serializable]
    public class PostImportProcessArgs : ProcessArgs
    {
        private int _noImport;
        private bool _haveResult;
        private bool _needRefresh3D;
        private int _lnkId;
        private int _cpyId;
        private bool _restitution;
        private string _autoProcessingConfiguration;
        private bool _usiStandard;

        public int NoImport
        {
            get { return _noImport; }
            set { _noImport = value; }
        }

        public bool HaveResult
        {
            get { return _haveResult; }
            set { _haveResult = value; }
        }

        public bool NeedRefresh3D
        {
            get { return _needRefresh3D; }
            set { _needRefresh3D = value; }
        }

        public int LnkId
        {
            get { return _lnkId; }
            set { _lnkId = value; }
        }

        public int CpyId
        {
            get { return _cpyId; }
            set { _cpyId = value; }
        }

        public bool Restitution
        {
            get { return _restitution; }
            set { _restitution = value; }
        }

        public string AutoProcessingConfiguration
        {
            get { return _autoProcessingConfiguration; }
            set { _autoProcessingConfiguration = value; }
        }

        public bool UsiStandard
        {
            get { return _usiStandard; }
            set { _usiStandard = value; }
        }

        /// <summary>
        /// ProcessType is the discriminator set once here; leaving it unset would make this object
        /// indistinguishable by kind from other ProcessArgs.
        /// </summary>
        public PostImportProcessArgs()
        {
            ProcessType = RunProgramProcess.PostImportProcess;
        }
    }

}
