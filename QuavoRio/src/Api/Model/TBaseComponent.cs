/*
 * Abstract base that adds a settable name and an integer number to TModelObject. Subclasses are
 * built through either the empty or the object-taking constructor.
 */
using System;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public abstract partial class TBaseComponent 
        : TModelObject, IBaseComponent
    {
        #region IBaseComponent Members
        string name;
        /// <summary>
        /// This is zero until Number is set, and its range is not checked.
        /// </summary>
        int number;

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual int Number
        {
            get { return number; }
            set { number = value; }
        }
        #endregion

        public TBaseComponent() { }
        public TBaseComponent(object obj)
            : base(obj) { }
    } 
}
