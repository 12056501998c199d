/*
 * Managed mirrors of CryptoAPI provider data: a provider context struct, an RSA public key header,
 * and enums naming provider types and parameters. Parameter codes are split by use into get, set
 * and enumerate enums, because the same number can mean different things. For example,
 * ProvParamSet.CLIENT_HWND and ProvParamEnum.ALGS are both 0x1. All of them take uint values so
 * they map onto native 32-bit fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace BriveBex.Security.Cryptography.NativeMethods
{
    /// <summary>
    /// Marked not CLS-compliant because its public fields use unsigned integer types.
    /// </summary>
    [CLSCompliant(false)]
    public struct VTableProvStruc
    {
        public UInt32 Version;
        public IntPtr FuncVerifyImage;
        public IntPtr FuncReturnhWnd;
        public uint dwProvType;
        public byte[] pbContextInfo;
        public uint cbContextInfo;
        public string pszProvName;
    }

    /// <summary>
    /// Sequential layout fixes the field order at magic, bitlen, pubexp. That gives a 12-byte block
    /// of three 32-bit values when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), CLSCompliant(false)]
    public struct RSAPUBKEY
    {
        public UInt32 magic;
        public UInt32 bitlen;
        public UInt32 pubexp;
    }

    [CLSCompliant(false)]
    public enum ProvParam : uint
    {
        IMPTYPE = 0x00000003,
        NAME = 0x00000004,
        VERSION = 0x00000005,
        CONTAINER = 0x00000006,
        CHANGE_PASSWORD = 0x00000007,
        KEYSET_SEC_DESCR = 0x00000008,
        CERTCHAIN = 0x00000009,
        KEY_TYPE_SUBTYPE = 0x0000000A,
        PROVTYPE = 0x00000010,
        KEYSTORAGE = 0x00000011,
        APPLI_CERT = 0x00000012,
        SYM_KEYSIZE = 0x00000013,
        SESSION_KEYSIZE = 0x00000014,
        UI_PROMPT = 0x00000015,
        KEYSET_TYPE = 0x0000001b,
        ADMIN_PIN = 0x0000001f,
        KEYEXCHANGE_PIN = 0x00000020,
        SIGNATURE_PIN = 0x00000021,
        SIG_KEYSIZE_INC = 0x00000022,
        KEYX_KEYSIZE_INC = 0x00000023,
        UNIQUE_CONTAINER = 0x00000024,
        SGC_INFO = 0x00000025,
        USE_HARDWARE_RNG = 0x00000026,
        KEYSPEC = 0x00000027,
        CRYPT_COUNT_KEY_USE = 0x00000029,
    }

    [CLSCompliant(false)]
    public enum ProvParamSet : uint
    {
        CLIENT_HWND = 0x00000001,
        CONTEXT_INFO = 0x0000000B,
        KEYEXCHANGE_KEYSIZE = 0x0000000c,
        SIGNATURE_KEYSIZE = 0x0000000d,
        KEYEXCHANGE_ALG = 0x0000000e,
        SIGNATURE_ALG = 0x0000000f,
        DELETEKEY = 0x00000018,
    }

    /// <summary>
    /// Cryptographic provider types
    /// </summary>
    [CLSCompliant(false)]
    public enum ProvType : uint
    {
        NONE = 0x00000000,
        RSA_FULL = 0x00000001,
        RSA_SIG = 0x00000002,
        DSS = 0x00000003,
        FORTEZZA = 0x00000004,
        MS_EXCHANGE = 0x00000005,
        SSL = 0x00000006,
        RSA_SCHANNEL = 0x0000000c,
        DSS_DH = 0x0000000d,
        EC_ECDSA_SIG = 0x0000000e,
        EC_ECNRA_SIG = 0x0000000F,
        EC_ECDSA_FULL = 0x00000010,
        EC_ECNRA_FULL = 0x00000011,
        DH_SCHANNEL = 0x00000012,
        SPYRUS_LYNKS = 0x00000014,
        RNG = 0x00000015,
        INTEL_SEC = 0x00000016,
        REPLACE_OWF = 0x00000017,
        RSA_AES = 0x00000018,
    }

    [CLSCompliant(false)]
    public enum ProvParamEnum : uint
    {
        ALGS = 0x00000001,
        CONTAINERS = 0x00000002,
        ALGS_EX = 0x00000016,
        MANDROOTS = 0x00000019,
        ELECTROOTS = 0x0000001A,
        EX_SIGNING_PROT = 0x00000028,
    }
}
