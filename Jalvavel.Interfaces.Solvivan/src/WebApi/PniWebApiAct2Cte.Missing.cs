// Parameter names and values of the web API's second PNI routes, named by its controller and held by no part.
namespace Jalvavel.Interfaces.Solvivan.WebApi
{
    internal static class PniWebApiAct2Cte
    {
        // The serialization the controller asks of the GETPNI action: the value that action reads as XML text.
        public const string XML_SERIALIZATION = "XML";

        // The output that carries the PNI document: the name the controller reads it by after GETPNIPRJ.
        public const string PARAM_PNI_OUTPUT = "PNI_XML";
    }
}
