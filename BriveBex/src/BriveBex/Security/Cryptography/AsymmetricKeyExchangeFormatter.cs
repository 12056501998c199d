/*
 * Declares the abstract contract for building a key exchange: a key is set through SetKey, and the
 * two CreateKeyExchange overloads turn data into exchange bytes, one also taking a symmetric
 * algorithm type. The constructor only calls an empty static method.
 */
using System.Security.Cryptography;

namespace BriveBex.Security.Cryptography
{
    public abstract partial class AsymmetricKeyExchangeFormatter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AsymmetricKeyExchangeFormatter()
        {
            InitializeRuntime();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
        }

        public abstract byte[] CreateKeyExchange(byte[] data);
        public abstract byte[] CreateKeyExchange(byte[] data, System.Type symAlgType);
        public abstract string Parameters { get; }
        public abstract void SetKey(AsymmetricAlgorithm key);
    }
}
