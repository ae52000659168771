// Stand-in for the devDept Eyeshot library (an internal type of the library, named as its pieces in devDept.Graphics and devDept call it).
[System.AttributeUsage(System.AttributeTargets.Interface)]
internal sealed class ComWrapperAttribute : System.Attribute
{
    public ComWrapperAttribute(System.Type wrapperType)
    {
        WrapperType = wrapperType;
    }

    public System.Type WrapperType { get; }
}
