/*
 * Describes a reference model by its file name, an insertion point, a scale, three GUIDs and a
 * visibility state, layered on TModelObject. Each setter stores its value unchanged. Until set,
 * Scale is 0.0 and Visibility is HIDDEN, since both fields start at 0. A caller that wants any
 * other scale, or a visible model, must set these properties explicitly.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public class TReferenceModel : TModelObject, IReferenceModel
    {
        /// <summary>
        /// HIDDEN is 0, which is the value an unset field holds.
        /// </summary>
        public enum VisibilityEnum : int
        {
            HIDDEN = 0,          
            VISIBLE = 1,      
        }
        private string filename;
        /// <summary>
        /// The three GUIDs are kept separately, and nothing checks that any of them is set or that
        /// they differ.
        /// </summary>
        private Guid modelGuid;
        private Geometry3d.IPoint position;
        private Guid projectGuid;
        /// <summary>
        /// Any double is accepted, including zero and negative values.
        /// </summary>
        private double scale;
        private Guid versionGuid;
        private VisibilityEnum visibility;
        public virtual string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                 filename = value;
            }
        }
        public virtual Guid ModelGUID
        {
            get
            {
                return modelGuid;
            }
            set
            {
                 modelGuid = value;
            }
        }
        public virtual Geometry3d.IPoint Position
        {
            get
            {
                return position;
            }
            set
            {
                 position = value;
            }
        }
        public virtual Guid ProjectGUID
        {
            get
            {
                return projectGuid;
            }
            set
            {
                 projectGuid = value;
            }
        }
        public virtual double Scale
        {
            get
            {
                return scale;
            }
            set
            {
                 scale = value;
            }
        }
        public virtual Guid VersionGUID
        {
            get
            {
                return versionGuid;
            }
            set
            {
                 versionGuid = value;
            }
        }
        public virtual VisibilityEnum Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                 visibility = value;
            }
        }
        public TReferenceModel() 
        { 
        }
        public TReferenceModel(string Filename, Geometry3d.IPoint Position, double Scale) 
        { 
        }
        /// <summary>
        /// Forwards obj to the TModelObject constructor; this class's own fields keep their
        /// defaults.
        /// </summary>
        public TReferenceModel(object obj) : base(obj)
        {
        }
    }
}
