/*
 * Lets an entry assembly opt in through an assembly-level flag, and answers once per process
 * whether it did. IsUsed reads the entry assembly's instances of this attribute and settles on
 * true if any carries Value true, otherwise false. It caches that answer in a static nullable, so
 * later calls skip reflection.
 */
using System;
using System.Reflection;

namespace ValvoNia.Base.Attributes;

[AttributeUsage(AttributeTargets.Assembly)]
public class CommonApplicationDataAttribute : Attribute
{
    private static bool? isUsed;
    private bool value;
    public bool Value { get { return value; } private set { this.value = value; } }

    public CommonApplicationDataAttribute(bool value)
    {
        Value = value;
    }

    internal static bool IsUsed()
    {
        if (!isUsed.HasValue)
        {
            try
            {
                // Defaults to false, so only a matching attribute, through the break below, leaves
                // true.
                isUsed = false;
                Assembly callingAssembly = Assembly.GetEntryAssembly();
                if (callingAssembly != null)
                {
                    // An empty array would make the first index in the do-while throw, and the
                    // catch below turns that into false.
                    CommonApplicationDataAttribute[] commonApplicationDataAttributes = callingAssembly.GetCustomAttributes(typeof(CommonApplicationDataAttribute), false) as CommonApplicationDataAttribute[];
                    if (commonApplicationDataAttributes != null)
                    {
                        int idx = 0;
                        do
                        {
                            if (commonApplicationDataAttributes[idx].Value)
                            {
                                isUsed = true;
                                break;
                            }
                            idx++;
                        } while (idx < commonApplicationDataAttributes.Length);
                    }
                }
                else
                {
                    isUsed = false;
                }
            }
            catch
            {
                isUsed = false;
            }
        }
        return isUsed.Value;
    }
}
