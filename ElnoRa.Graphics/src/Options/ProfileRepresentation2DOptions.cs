/*
 * Bundles the 2D drawing settings for one profile: section type, representation mode, face gap
 * with its automatic switch, and a FaceVisibility of per-face flags. Events raised by the
 * FaceVisibility are forwarded through this object's own PropertyChanged, so listeners on the
 * options also hear face toggles. The value constructor, the copy constructor and the implicit
 * conversion from the ValvoNia.Cad.Graphics.Options type each build a fresh FaceVisibility, fill
 * it key by key and subscribe the forwarding handler; Clone goes through the copy constructor.
 * Constructors assign backing fields directly, so they raise no events.
 */
using System;
using CF = ValvoNia.Cad.Cam3D;
using CS = ValvoNia.Base.Enums;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ElnoRa.Graphics.Options
{
    [Serializable]
    public class ProfileRepresentation2DOptions : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// FaceGap and AutomaticFaceGap raise PropertyChanged on every assignment, even of an equal
        /// value, while ProfileType and RepresentationMode below raise only on a real change.
        /// </summary>
        private double faceGap;
        public double FaceGap
        {
            get { return faceGap; }
            set
            {
                faceGap = value;
                OnPropertyChanged(nameof(FaceGap));
            }
        }

        private bool automaticFaceGap;
        public bool AutomaticFaceGap
        {
            get { return automaticFaceGap; }
            set
            {
                automaticFaceGap = value;
                OnPropertyChanged(nameof(AutomaticFaceGap));
            }
        }


        private CF.SectionType profileType;
        public CF.SectionType ProfileType
        {
            get { return profileType; }
            set
            {
                if (profileType != value)
                {
                    profileType = value;
                    OnPropertyChanged(nameof(ProfileType));
                }
            }
        }

        private CS.RepresentationMode representationMode;
        public CS.RepresentationMode RepresentationMode
        {
            get { return representationMode; }
            set
            {
                if (representationMode != value)
                {
                    representationMode = value;
                    OnPropertyChanged(nameof(RepresentationMode));
                }
            }
        }
        /// <summary>
        /// The setter detaches the forwarding handler from the old instance before attaching it to
        /// the new one, so a replaced FaceVisibility stops reaching this object's listeners,
        /// reassigning the same instance leaves exactly one subscription, and assigning null leaves
        /// none.
        /// </summary>
        private FaceVisibility faceVisibility;
        public FaceVisibility FaceVisibility
        {
            get { return faceVisibility; }
            set
            {
                if (faceVisibility != null)
                {
                    faceVisibility.PropertyChanged -= FaceVisibility_PropertyChanged;
                }

                faceVisibility = value;

                if (faceVisibility != null)
                {
                   faceVisibility.PropertyChanged += FaceVisibility_PropertyChanged;
                }

                OnPropertyChanged(nameof(FaceVisibility));
            }
        }
        /// <summary>
        /// Leaves faceVisibility null and the gap automatic; the copy constructor and Clone read
        /// the source's faceVisibility.VisibleFaces, so FaceVisibility has to be set before
        /// copying.
        /// </summary>
        public ProfileRepresentation2DOptions()
        {
            this.automaticFaceGap = true;
        }
        /// <summary>
        /// Every face flag defaults to true, so omitting them shows all six faces; passing
        /// topFlange: false hides only TopFlange.
        /// </summary>
        public ProfileRepresentation2DOptions(CF.SectionType profileType, CS.RepresentationMode repMode, bool automaticFaceGap, double faceGap,
            bool web = true, bool backWeb = true,bool topFlange = true, bool bottomFlange = true, bool front = true, bool back = true)
        {
            this.profileType = profileType;
          
            {
                representationMode = repMode;
                this.faceGap = faceGap;
                this.automaticFaceGap = automaticFaceGap;
                faceVisibility = new FaceVisibility();
                faceVisibility.Add(CF.PartPlane.FrontWeb, web);
                faceVisibility.Add(CF.PartPlane.BackWeb, backWeb);
                faceVisibility.Add(CF.PartPlane.TopFlange, topFlange);
                faceVisibility.Add(CF.PartPlane.BottomFlange, bottomFlange);
                faceVisibility.Add(CF.PartPlane.FrontSection, front);
                faceVisibility.Add(CF.PartPlane.BackSection, back);
                // Subscribed here by hand because the field, not the FaceVisibility property, was
                // assigned.
                faceVisibility.PropertyChanged += FaceVisibility_PropertyChanged;

            }
        }

        /// <summary>
        /// Copies the dictionary entry by entry into a new FaceVisibility, so toggling a face on
        /// the copy leaves the source untouched; the source's PropertyChanged subscribers are not
        /// carried over.
        /// </summary>
        public ProfileRepresentation2DOptions(ProfileRepresentation2DOptions clone)
        {
         
           
            profileType = clone.profileType;
            {
               
                representationMode = clone.representationMode;
                faceGap = clone.faceGap;
                automaticFaceGap = clone.automaticFaceGap;
                faceVisibility = new FaceVisibility();
               

                foreach (CF.PartPlane parameterName in clone.faceVisibility.VisibleFaces.Keys)
                {
                    faceVisibility.Add(parameterName, clone.FaceVisibility.VisibleFaces[parameterName]);
                }
                faceVisibility.PropertyChanged += FaceVisibility_PropertyChanged;
            }
        }

        /// <summary>
        /// Relays the inner event under its own name, so listeners receive VisibleFaces rather than
        /// FaceVisibility for face toggles.
        /// </summary>
        private void FaceVisibility_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// The same options stand in ValvoNia.Cad (171) too: ValvoNia.Services.Cad's preview converters (055) take them from
        /// Representation2DOptions.GetByProfil for GraphicOptions.RepresentationOptions. Copied as the copy constructor does.
        /// </summary>
        public static implicit operator ProfileRepresentation2DOptions(ValvoNia.Cad.Graphics.Options.ProfileRepresentation2DOptions clone)
        {
            // A null source converts to null instead of to an empty options object.
            if (clone == null) return null;
            var options = new ProfileRepresentation2DOptions();
            options.profileType = clone.ProfileType;
            options.representationMode = clone.RepresentationMode;
            options.faceGap = clone.FaceGap;
            options.automaticFaceGap = clone.AutomaticFaceGap;
            options.faceVisibility = new FaceVisibility();
            foreach (CF.PartPlane parameterName in clone.FaceVisibility.VisibleFaces.Keys)
            {
                options.faceVisibility.Add(parameterName, clone.FaceVisibility.VisibleFaces[parameterName]);
            }
            // The handler is bound to the new object, so face toggles on the converted copy are
            // raised by options, not by the source.
            options.faceVisibility.PropertyChanged += options.FaceVisibility_PropertyChanged;
            return options;
        }

        /// <summary>
        /// Returns a copy with its own face flags via the copy constructor; callers cast the object
        /// result back to ProfileRepresentation2DOptions.
        /// </summary>
        public object Clone()
        {
            return new ProfileRepresentation2DOptions(this);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
