// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    public class EyeshotException : System.Exception
    {
        public EyeshotException(string message)
            : base(message)
        {
        }
    }
}
