/*
 * Declares the abstract contract for checking signatures: SetKey sets a key and SetHashAlgorithm a
 * hash algorithm name. The two VerifySignature overloads check a signature against raw hash bytes
 * or a HashAlgorithm and return true or false. The constructor only calls an empty static method.
 */
using System.Security.Cryptography;

namespace BriveBex.Security.Cryptography
{
    public abstract partial class AsymmetricSignatureDeformatter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsymmetricSignatureDeformatter()
        {
            InitializeRuntime();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
        }

        public abstract void SetHashAlgorithm(string strName);
        public abstract void SetKey(AsymmetricAlgorithm key);
        public abstract bool VerifySignature(byte[] rgbHash, byte[] rgbSignature);
        public abstract bool VerifySignature(HashAlgorithm hash, byte[] rgbSignature);
    }
}
