/*
 * Holds three DstvBarRotation values, an R90 writing mode and the TecInvert flag as bindable
 * properties on top of DstvOptions. Each setter stores the value and calls OnPropertyChanged only
 * when it differs from the current one, and each enum setter also raises the name of its int
 * companion. Those companions are XmlIgnore views that convert with Enum.ToObject and write back
 * through the enum property, so only the enum values are serialized. The constructor assigns
 * fields directly, so defaults are set without notices.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    public class DstvBarNestingExportOptions : DstvOptions
    {
        /// <summary>
        /// Rapprtesenta la rotazione
        /// </summary>
        private DstvBarRotation _rotX;
        /// <summary>
        /// Rappresenta la rotazione
        /// </summary>
        private DstvBarRotation _rotY;
        /// <summary>
        /// Rappresenta la rotazione
        /// </summary>
        private DstvBarRotation _rotZ;

        private DstvR90WritingMode _r90WritingMode;

        private bool _TecInvert;

        public DstvBarRotation RotationX
        {
            get { return _rotX; }
            set { if (_rotX != value) { _rotX = value; OnPropertyChanged("RotationX"); OnPropertyChanged("RotationValueX"); } }
        }

        [XmlIgnore]
        public int RotationValueX
        {
            get
            {
                return (int)RotationX;
            }
            // The check reads RotationValueX, which is the current enum as an int, so writing the
            // same number does nothing; any other number, including one with no named member, goes
            // through RotationX, which raises both RotationX and RotationValueX.
            set
            {
                if (RotationValueX != value)
                    RotationX = (DstvBarRotation)Enum.ToObject(typeof(DstvBarRotation), value);
            }
        }

        public DstvBarRotation RotationY
        {
            get { return _rotY; }
            set { if (_rotY != value) { _rotY = value; OnPropertyChanged("RotationY"); OnPropertyChanged("RotationValueY"); } }
        }

        [XmlIgnore]
        public int RotationValueY
        {
            get
            {
                return (int)RotationY;
            }
            // This works like RotationValueX, but goes through RotationY.
            set
            {
                if (RotationValueY != value)
                    RotationY = (DstvBarRotation)Enum.ToObject(typeof(DstvBarRotation), value);
            }
        }


        public DstvBarRotation RotationZ
        {
            get { return _rotZ; }
            set { if (_rotZ != value) { _rotZ = value; OnPropertyChanged("RotationZ"); OnPropertyChanged("RotationValueZ"); } }
        }

        [XmlIgnore]
        public int RotationValueZ
        {
            get
            {
                return (int)RotationZ;
            }
            // This works like RotationValueX, but goes through RotationZ.
            set
            {
                if (RotationValueZ != value)
                    RotationZ = (DstvBarRotation)Enum.ToObject(typeof(DstvBarRotation), value);
            }
        }

        public DstvR90WritingMode R90WritingMode
        {
            get { return _r90WritingMode; }
            set { if (_r90WritingMode != value) { _r90WritingMode = value; OnPropertyChanged("R90WritingMode"); OnPropertyChanged("R90WritingModeValue"); } }
        }

        /// <summary>
        /// Integer view of R90WritingMode, not serialized. R90WritingMode also raises this name,
        /// so bindings on this one are refreshed by a direct enum change.
        /// </summary>
        [XmlIgnore]
        public int R90WritingModeValue
        {
            get { return (int)R90WritingMode; }
            set { if ((int)R90WritingMode != value) R90WritingMode = (DstvR90WritingMode)Enum.ToObject(typeof(DstvR90WritingMode), value); }
        }
        /// <summary>
        /// true se per le macchine TEC occorre invertire il nesting x/y
        /// </summary>
        public bool TecInvert
        {
            get { return _TecInvert; }
            set { if (_TecInvert != value) { _TecInvert = value; OnPropertyChanged("TecInvert"); } }
        }


        /// <summary>
        /// The constructor gives each axis the rotation member named after that axis (RotX, RotY,
        /// RotZ), plus the Default R90 mode and TecInvert false. It writes fields, so no change
        /// notices are raised.
        /// </summary>
        public DstvBarNestingExportOptions() : base()
        {
            _rotX = DstvBarRotation.RotX;
            _rotY = DstvBarRotation.RotY;
            _rotZ = DstvBarRotation.RotZ;
            _r90WritingMode = DstvR90WritingMode.Default;
            _TecInvert = false;
        }

    }
}
