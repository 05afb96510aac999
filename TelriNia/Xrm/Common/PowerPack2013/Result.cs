/*
 * Generic result container that pairs a success flag and an error message with a payload of type
 * T.
 */
namespace TelriNia.Xrm.Common
{
	public class Result<T>
	{
		private bool _Success;
		private string _ErrorMessage;
		private T _Data;

		public Result()
		{ }

		public bool Success
		{
			get { return _Success; }
			set { _Success = value; }
		}

		public string ErrorMessage
		{
			get { return _ErrorMessage; }
			set { _ErrorMessage = value; }
		}

		public T Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
	}
}
