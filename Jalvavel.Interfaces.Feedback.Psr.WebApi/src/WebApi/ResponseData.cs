/*
 * Holds an Id and Result string pair, both set by the constructor and left writable.
 */
using System;

namespace Jalvavel.Interfaces.Feedback.Psr.WebApi
{
    public class ResponseData
    {
        public String Id { get; set; }
        public String Result { get; set; }

        public ResponseData(string id, string result)
        {
            Id = id;
            Result = result;
        }
    }
}
