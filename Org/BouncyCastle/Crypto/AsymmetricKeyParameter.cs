/*
 * Base key parameter that records only whether a key is private; equality and hashing depend on
 * that flag alone.
 */
namespace Org.BouncyCastle.Crypto
{
	public class AsymmetricKeyParameter
		: ICipherParameters
	{
		private readonly bool privateKey;

		public AsymmetricKeyParameter(
			bool privateKey)
		{
			this.privateKey = privateKey;
		}

		public bool IsPrivate
		{
			get { return privateKey; }
		}

		public override bool Equals(object obj)
		{
			AsymmetricKeyParameter other = obj as AsymmetricKeyParameter;
			if (other == null) {
				return false;
			}
			return Equals(other);
		}

		/// <summary>
		/// Any two public instances compare equal, as do any two private ones, whatever the key
		/// material; subclasses can call this to include the flag in their own equality.
		/// </summary>
		protected bool Equals(AsymmetricKeyParameter other)
		{
			return privateKey == other.privateKey;
		}

		public override int GetHashCode()
		{
			return privateKey.GetHashCode();
		}
	}
}
