/*
 * Workstation identified only by its name. Equals, GetHashCode, == and != all compare names, so
 * separately created instances with the same name act as the same key. The name must be non-null
 * for GetHashCode to work.
 */
using System;
namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    using System;

    public class Workstation
    {
        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public Workstation(String name)
        {
            this.name = name;    
        }

        public override string ToString()
        {
            return this.name;
        }

        public override int GetHashCode()
        {
            return this.name.GetHashCode();
        }
        
        public override bool Equals(object obj)
        {
            Workstation ws = obj as Workstation;
            // Uses ordinal, case-sensitive string equality, so "Press" and "press" are different
            // workstations.
            return ws != null && ws.Name == this.Name;
        }

        /// <summary>
        /// Operands are cast to object so the null checks compare references instead of calling
        /// this operator again.
        /// </summary>
        public static bool operator ==(Workstation obj1, Workstation obj2)
        {
            if (null == (obj1 as object) && null == (obj2 as object))
                return true;

            if ((null == (obj1 as object) && null != (obj2 as object))
                || (null != (obj1 as object) && null == (obj2 as object)))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Workstation obj1, Workstation obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
