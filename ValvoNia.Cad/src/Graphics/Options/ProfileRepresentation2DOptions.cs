/*
 * Holds the settings for drawing a profile in 2D: section type, representation mode, the gap
 * between face regions, whether that gap is automatic, and which faces are shown. Its own property
 * changes raise PropertyChanged, and it also subscribes to its FaceVisibility and re-raises that
 * object's events under the same name, so one listener sees both. The copy constructor, which
 * Clone uses, builds a separate FaceVisibility with the same entries, so the copy and the source
 * can change independently.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Graphics.Options
{
    [System.Serializable]
    public class ProfileRepresentation2DOptions : ICloneable , INotifyPropertyChanged
    {
        public ProfileRepresentation2DOptions()
        {
            // The parameterless constructor sets only this flag and leaves faceVisibility null, so
            // FaceVisibility must be assigned before using the indexer or copying.
            this.automaticFaceGap = true;
        }

        public ProfileRepresentation2DOptions(SectionType profileType, RepresentationMode repMode, bool automaticFaceGap, double faceGap, bool web = true, bool backWeb = true, bool topFlange = true, bool bottomFlange = true, bool front = true, bool back = true)
        {
            this.profileType = profileType;
            this.representationMode = repMode;
            this.faceGap = faceGap;
            this.automaticFaceGap = automaticFaceGap;
            // Adds to an empty map, so each of the six planes takes its own argument, and every
            // one defaults to visible.
            this.faceVisibility = new FaceVisibility();
            this.faceVisibility.Add(PartPlane.FrontWeb, web);
            this.faceVisibility.Add(PartPlane.BackWeb, backWeb);
            this.faceVisibility.Add(PartPlane.TopFlange, topFlange);
            this.faceVisibility.Add(PartPlane.BottomFlange, bottomFlange);
            this.faceVisibility.Add(PartPlane.FrontSection, front);
            this.faceVisibility.Add(PartPlane.BackSection, back);
            // Forwards every change raised by the face map through this object's PropertyChanged.
            this.faceVisibility.PropertyChanged += this.Face_PropertyChanged;
        }

        public ProfileRepresentation2DOptions(ProfileRepresentation2DOptions clone)
        {
            this.profileType = clone.profileType;
            this.representationMode = clone.representationMode;
            this.faceGap = clone.faceGap;
            this.automaticFaceGap = clone.automaticFaceGap;
            // Uses a new map so the copy does not share the source's dictionary;
            // clone.FaceVisibility must not be null.
            this.faceVisibility = new FaceVisibility();
            foreach (PartPlane plane in clone.faceVisibility.VisibleFaces.Keys)
            {
                this.faceVisibility.Add(plane, clone.FaceVisibility.VisibleFaces[plane]);
            }
            // Subscribers of the source's PropertyChanged are not carried over; only this object's
            // own forwarding is set up.
            this.faceVisibility.PropertyChanged += this.Face_PropertyChanged;
        }

        private double faceGap;

        /// <summary>
        /// Abstand der Querschnittsbereiche.
        /// </summary>
        public double FaceGap
        {
            get => this.faceGap;

            set
            {
                this.faceGap = value;
                // Raised on every set, even when the value is unchanged, unlike ProfileType and
                // RepresentationMode.
                OnPropertyChanged();
            }
        }
        private bool automaticFaceGap;

        /// <summary>
        /// Ob die GCode-Erzeugung intelligente Entscheidungen
        /// bzgl. der Abstände der Bauteilbereiche fällen darf.
        /// </summary>
        public bool AutomaticFaceGap
        {
            get => this.automaticFaceGap;

            set
            {
                this.automaticFaceGap = value;
                OnPropertyChanged();
            }
        }

        private SectionType profileType;

        /// <summary>
        /// die im Beschnitt verwendete Profilart.
        /// </summary>
        public SectionType ProfileType
        {
            get => this.profileType;
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (this.profileType != value)
                {
                    this.profileType = value;
                    OnPropertyChanged();
                }
            }
        }

        private RepresentationMode representationMode;

        /// <summary>
        /// Art der gewählten Darstellung.
        /// </summary>
        public RepresentationMode RepresentationMode
        {
            get => this.representationMode;
            set
            {
                if (this.representationMode != value)
                {
                    this.representationMode = value;
                    OnPropertyChanged();
                }
            }
        }

        private FaceVisibility faceVisibility;

        /// <summary>
        /// darzustellende PartPlanes.
        /// </summary>
        public FaceVisibility FaceVisibility
        {
            get
            {
                return this.faceVisibility;
            }
            set
            {
                // Detaching from the old instance stops it from forwarding events here after it is
                // replaced; null is accepted for both the old and the new value.
                if (this.faceVisibility != null)
                    this.faceVisibility.PropertyChanged -= this.Face_PropertyChanged;
                this.faceVisibility = value;
                if (this.faceVisibility != null)
                    this.faceVisibility.PropertyChanged += this.Face_PropertyChanged;
                // Raised even when the same instance is assigned again.
                OnPropertyChanged();
            }
        }

        private void Face_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the face object's name, so after FaceVisibility.SetVisible listeners see
            // "SetVisible" rather than "FaceVisibility".
            OnPropertyChanged(e.PropertyName);
        }

        [XmlIgnore]
        public bool this[PartPlane key]
        {
            // Delegates to the face map: missing planes read false, and the setter ignores unknown
            // planes and raises no event.
            get { return this.faceVisibility[key]; }
            set { this.faceVisibility[key] = value; }
        }

        public object Clone()
        {
            // Copies the face entries through the copy constructor; callers get an object and must
            // cast it back.
            return new ProfileRepresentation2DOptions(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
