namespace QuavoRio.Import4D
{
   /// <summary>
   /// Exceptions on elements in Tekla model
   /// </summary>
   public class Import4DException : System.ApplicationException
   {
      /// <summary>
      /// Parameterless form leaves the message to the base class default.
      /// </summary>
      public Import4DException() { }
      public Import4DException(string element) : base(element) { }
   }
}
