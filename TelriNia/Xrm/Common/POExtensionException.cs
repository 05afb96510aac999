/*
 * Exception raised for invalid configuration and unresolvable extension types in the plugin.
 */
using System;

namespace TelriNia.Xrm.Common
{
	public class POExtensionException : Exception
	{
		public POExtensionException() : base() { }
		public POExtensionException(string strMessage) : base(strMessage) { }
	}
}
