using System;
using System.Reflection;

namespace ValvoNia.Base
{
    public static class ParamUtils
    {
        /// <summary>
        /// Cette fonction retourne si la valeur de l'enum passée en paramètre est valide par rapport
        /// à l'état des paramètres et de la sélection de l'utilisateur.
        /// </summary>
        public static bool IsParamValid(this Enum value)
        {
            // Enum values with no matching named field, such as combined flags, yield null and are
            // treated as valid.
            FieldInfo info = value.GetType().GetField(value.ToString());
            if (info != null)
            {
                Object[] attributes = info.GetCustomAttributes(typeof(ParamAttribute), true);
                if (attributes != null)
                {
                    // Every ParamAttribute on the field must pass; a value with no such attribute
                    // is always valid.
                    for (int i = 0; i < attributes.Length; ++i)
                    {
                        if (!((ParamAttribute)attributes[i]).IsValid())
                            return false;
                    }
                }
            }
            return true;
        }
    }
}
