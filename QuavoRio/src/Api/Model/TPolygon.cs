/*
 * Holds a polygon's points in an untyped ArrayList, with an optional wrapped object read through
 * Obj.
 */
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public class TPolygon : IPolygon, ITekla
    {
        protected object obj;
        private ArrayList points;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        /// <summary>
        /// Returns the stored list itself, so adding to it changes this polygon. The list is null
        /// until assigned, and nothing checks the types of its elements.
        /// </summary>
        public virtual ArrayList Points
        {
            get
            {
                return points;
            }
            set
            {
                 points = value;
            }
        }
        public TPolygon() 
        { 
            this.obj = null;
        }
        public TPolygon(object obj)
        {
            this.obj = obj;
        }
    }
}
