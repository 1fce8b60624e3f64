/*
 * Defines an exception type that carries only a message, used for HTTP errors.
 */
using System;

namespace HTTP
{
	public class HTTPException : Exception
	{
		public HTTPException(string message) : base(message)
		{
		}
	}
}
