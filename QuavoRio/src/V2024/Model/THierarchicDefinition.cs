/*
 * Exposes a Tekla Structures HierarchicDefinition through IHierarchicDefinition. Properties cast
 * obj and forward to the same-named member; when obj is null they return an empty string, false,
 * null or DOT_HIERARCHIC_CUSTOM_TYPE. Father comes back wrapped in a new THierarchicDefinition,
 * and HierarchyType is mapped between the Tekla and QuavoRio enums through a member name.
 * AddObjects and RemoveObjects turn a list of TModelObject wrappers into their Tekla ModelObjects
 * before calling the definition. The four model calls hand back the Tekla result as is.
 */
using System;
using System.Linq;
using QuavoRio.Api.Model;
using QuavoRio.Api;
using System.Collections;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class THierarchicDefinition : TModelObject, QuavoRio.Api.Model.IHierarchicDefinition
    {
        public virtual string CustomType
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).CustomType; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).CustomType = value; }; }
        }
        public virtual bool Drawable
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return false; } else { return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Drawable; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Drawable = value; }; }
        }
        /// <summary>
        /// Each read returns a new wrapper, which is not null even when the Tekla Father is. The
        /// setter requires a non-null value that holds a HierarchicDefinition in Obj.
        /// </summary>
        public virtual QuavoRio.Api.Model.IHierarchicDefinition Father
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return null; } else { return new THierarchicDefinition(((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Father); }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Father = ((global::Tekla.Structures.Model.HierarchicDefinition)value.Obj); }; }
        }
        /// <summary>
        /// Hands over the Tekla list itself without wrapping its items, unlike Father. Returns null
        /// when obj is null.
        /// </summary>
        public virtual ArrayList HierarchicChildren
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return null; } else { return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchicChildren; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchicChildren = value; }; }
        }
        public virtual string HierarchyIdentifier
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyIdentifier; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyIdentifier = value; }; }
        }
        /// <summary>
        /// Enum.GetName is asked for the name of the incoming value within the target enum type,
        /// and Enum.Parse turns that name into the target value. The getter maps Tekla to QuavoRio
        /// and the setter maps the other way. If GetName finds no member it returns null and Parse
        /// throws ArgumentNullException, so both enums must agree on every value passed.
        /// </summary>
        public virtual QuavoRio.Api.Model.HierarchicDefinitionTypeEnum HierarchyType
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return QuavoRio.Api.Model.HierarchicDefinitionTypeEnum.DOT_HIERARCHIC_CUSTOM_TYPE; } else { return ((QuavoRio.Api.Model.HierarchicDefinitionTypeEnum)(System.Enum.Parse(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum), System.Enum.GetName(typeof(QuavoRio.Api.Model.HierarchicDefinitionTypeEnum), ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyType)))); }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).HierarchyType = ((global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum)(System.Enum.Parse(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.HierarchicDefinitionTypeEnum), value)))); }; }
        }
        public virtual string Name
        {
            get { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) == (null))) { return string.Empty; } else { return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Name; }; }
            set { if ((((global::Tekla.Structures.Model.HierarchicDefinition)this.obj) != (null))) { ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Name = value; }; }
        }
        public THierarchicDefinition() { obj = new global::Tekla.Structures.Model.HierarchicDefinition(); }
        /// <summary>
        /// Builds the Tekla definition from ID.Obj, which must be a Tekla Identifier. A null ID
        /// throws NullReferenceException.
        /// </summary>
        public THierarchicDefinition(QuavoRio.Api.IIdentifier ID)
        {
            obj = new global::Tekla.Structures.Model.HierarchicDefinition(((global::Tekla.Structures.Identifier)ID.Obj));
        }

        public THierarchicDefinition(object obj)
               : base(obj)
        {
        }

        /// <summary>
        /// Copies each wrapper's Obj, cast to ModelObject, into a new list in the same order and
        /// passes that list to Tekla; for example, wrappers around objects A and B become the list
        /// [A, B]. Every element must be a TModelObject, or the foreach cast throws
        /// InvalidCastException. A null element throws NullReferenceException at item.Obj, and a
        /// null list throws at the foreach. An empty list is forwarded as empty.
        /// </summary>
        public virtual bool AddObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList Objects2 = new System.Collections.ArrayList();
            foreach (TModelObject item in Objects)
            {
                Objects2.Add(((global::Tekla.Structures.Model.ModelObject)item.Obj));
            }
            
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).AddObjects(Objects2);
        }

        /// <summary>
        /// Forwards without a null test, so a null obj throws here and in the other model calls.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Modify();
        }

        /// <summary>
        /// Unwraps the list exactly as AddObjects does, with the same failures on null or foreign
        /// elements, before the Tekla RemoveObjects call.
        /// </summary>
        public virtual bool RemoveObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList Objects2 = new System.Collections.ArrayList();
            foreach (TModelObject item in Objects)
            {
                Objects2.Add(((global::Tekla.Structures.Model.ModelObject)item.Obj));
            }
            
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).RemoveObjects(Objects2);
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.HierarchicDefinition)this.obj).Select();
        }
    }
}
