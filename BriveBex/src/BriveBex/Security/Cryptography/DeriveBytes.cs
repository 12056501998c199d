using System.Security.Cryptography;

namespace BriveBex.Security.Cryptography
{
	/// <summary>
	/// Summary description for DeriveBytes.
	/// </summary>
	public abstract class DeriveBytes
	{
		/// <summary>
		/// Subclasses turn a password into key bytes; cb is how many to return.
		/// </summary>
		public abstract byte[] GetBytes(int cb);
		public abstract void Reset();
	}
}
