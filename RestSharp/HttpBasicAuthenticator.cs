/*
 * Adds an HTTP Basic Authorization header to a request unless the request already has one.
 */
using System;
using System.Linq;
using System.Text;

namespace RestSharp
{
	public class HttpBasicAuthenticator : IAuthenticator
	{
		private readonly string _username;
		private readonly string _password;

		public HttpBasicAuthenticator(string username, string password)
		{
			_password = password;
			_username = username;
		}

		public void Authenticate(IRestClient client, IRestRequest request)
		{
			// An existing parameter named Authorization, in any letter case and of any parameter
			// type, wins and nothing is added.
			if (!request.Parameters.Any(p => p.Name.Equals("Authorization", StringComparison.OrdinalIgnoreCase)))
			{
				// For user "a" and password "b" this encodes "a:b" as UTF-8 and gives "YTpi".
				var authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", _username, _password)));
				var authHeader = string.Format("Basic {0}", authInfo);
				request.AddParameter("Authorization", authHeader, ParameterType.HttpHeader);
			}
		}
	}
}
