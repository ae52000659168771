/*
 * Defines a delegate that maps an API method name and RestSharp response to an Exception.
 */
using System;

namespace VelviLor.EMS5.Client
{
	public delegate Exception ExceptionFactory(string methodName, RestSharp.IRestResponse response);
}
