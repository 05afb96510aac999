/*
 * Thrown by ConfirmRegistration when no current registration is confirmed.
 */
using System;

namespace TelriNia.Xrm.PowerPack.Registration {
	public class NoCurrentRegistrationException : Exception {
		public NoCurrentRegistrationException(string strMessage) : base(strMessage) { }
	}
}
