using System;
using System.Security.Cryptography;

namespace BriveBex.Security.Cryptography
{
	/// <summary>
	/// Verifies a Digital Signature Algorithm (DSA) signature.
	/// </summary>
    public class DSASignatureDeformatter : AsymmetricSignatureDeformatter
    {
        private DSACryptoServiceProvider _dsaKey;
        private string _strOID;

		/// <summary>
		/// Initializes a new instance of the <see cref="DSASignatureDeformatter"/> class.
		/// </summary>
        public DSASignatureDeformatter()
            : base()
        {
        }

		/// <summary>
		/// Sets the hash algorithm for the <see cref="DSASignatureDeformatter"/>.
		/// </summary>
		/// <param name="strName">A string containing the hash algorithm to use.</param>
        public override void SetHashAlgorithm(string strName)
        {
            if (strName == null)
                throw new ArgumentNullException("strName");
            // The name is kept as given and passed as the second argument of VerifyHash.
            _strOID = strName;
        }
        public override void SetKey(AsymmetricAlgorithm key)
        {
            // A null key is ignored, so any earlier key stays in place. A key that is not a
            // DSACryptoServiceProvider throws InvalidCastException.
            if (key != null)
                _dsaKey = (DSACryptoServiceProvider)key;
        }
        /// <summary>
        /// The key and the hash algorithm are checked before the arguments. A missing setup is
        /// reported even when both arrays are null.
        /// </summary>
        public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature)
        {
            if (_dsaKey == null)
                throw new CryptographicUnexpectedOperationException("Cryptography_MissingKey");
            if (_strOID == null)
                throw new CryptographicUnexpectedOperationException("Cryptography_MissingOID");
            if (rgbHash == null)
                throw new ArgumentNullException("rgbHash");
            if (rgbSignature == null)
                throw new ArgumentNullException("rgbSignature");
            return _dsaKey.VerifyHash(rgbHash, _strOID, rgbSignature);
        }
        public override bool VerifySignature(HashAlgorithm hash, byte[] rgbSignature)
        {
            if (hash == null)
                throw new ArgumentNullException("hash");
            // hash.Hash comes from the last completed computation. If it is null, the error names
            // rgbHash.
            return VerifySignature(hash.Hash, rgbSignature);
        }
    }
}
