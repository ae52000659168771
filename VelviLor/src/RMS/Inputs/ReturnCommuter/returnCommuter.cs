namespace VelviLor.RMS.Inputs.ReturnCommuter
{
    /// <summary>
    /// The piece that ActivationApi reads the paths of its requests through; no part holds it. It decodes nothing: it
    /// hands the id on to the hidden-strings runtime (ResourceStrings) linked into this project.
    /// </summary>
    internal class returnCommuter
    {
        public string getCommuted(int id) => ResourceStrings.Get(id);
    }
}
