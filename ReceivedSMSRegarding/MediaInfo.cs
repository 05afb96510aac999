using System;
using System.Runtime.Serialization;
namespace ReceivedSMSRegarding
{
	/// <summary>
	/// Under DataContract serialization only the three DataMember properties are written and read;
	/// the private fields below are reached only through them.
	/// </summary>
	[DataContract]
	[KnownType(typeof(MediaInfo))]
	
	public class MediaInfo
	{
		[DataMember]
		public String Url
		{
			get
			{
				return url;
			}

			set
			{
				url = value;
			}

		}

		[DataMember]
		public String ContentType
		{
			get
			{
				return contentType;
			}

			set
			{
				contentType = value;
			}

		}

		/// <summary>
		/// Kept as a plain string; no base64 encoding or checking happens in this setter.
		/// </summary>
		[DataMember]
		public String Base64Image
		{
			get
			{
				return base64Image;
			}

			set
			{
				base64Image = value;
			}

		}

		private String url;
		private String contentType;
		private String base64Image;
	}
}
