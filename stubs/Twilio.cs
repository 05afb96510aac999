// Stand-in for the old Twilio REST client (TwilioRestClient, Twilio.Message) that SMS.SMSValidations calls and
// NuGet no longer serves. Only the members that the plug-in calls; each send is handed on to the Twilio 8.2.0 package.
using System;
using System.Linq;
using Twilio.Exceptions;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace Twilio
{
	public class TwilioRestClient
	{
		private readonly Twilio.Clients.TwilioRestClient _client;

		public TwilioRestClient(string accountSid, string authToken)
		{
			_client = new Twilio.Clients.TwilioRestClient(accountSid, authToken);
		}

		public Message SendMessage(string from, string to, string body)
		{
			return SendMessage(from, to, body, null);
		}

		public Message SendMessage(string from, string to, string body, string[] mediaUrls)
		{
			CreateMessageOptions options = new CreateMessageOptions(new PhoneNumber(to)) { From = new PhoneNumber(from), Body = body };
			if (mediaUrls != null && mediaUrls.Length > 0)
				options.MediaUrl = mediaUrls.Select(url => new Uri(url)).ToList();

			MessageResource resource;
			try
			{
				resource = MessageResource.Create(options, _client);
			}
			catch (ApiException e)
			{
				// The old client reported an API error in RestException instead of throwing it
				return new Message { RestException = "Status " + e.Status + ", Code " + e.Code + ": " + e.Message + " " + e.MoreInfo };
			}

			return new Message
			{
				Sid = resource.Sid,
				ApiVersion = resource.ApiVersion,
				Body = resource.Body,
				DateCreated = resource.DateCreated,
				DateSent = resource.DateSent,
				DateUpdated = resource.DateUpdated,
				Direction = Convert.ToString(resource.Direction),
				From = Convert.ToString(resource.From),
				NumImages = resource.NumMedia,
				NumSegments = resource.NumSegments,
				Price = resource.Price,
				Status = Convert.ToString(resource.Status),
				To = resource.To
			};
		}
	}

	public class Message
	{
		public string Sid { get; set; }
		public string ApiVersion { get; set; }
		public string Body { get; set; }
		public DateTime? DateCreated { get; set; }
		public DateTime? DateSent { get; set; }
		public DateTime? DateUpdated { get; set; }
		public string Direction { get; set; }
		public string From { get; set; }
		public string NumImages { get; set; }
		public string NumSegments { get; set; }
		public string Price { get; set; }
		public string Status { get; set; }
		public string To { get; set; }
		public string RestException { get; set; }
	}
}
