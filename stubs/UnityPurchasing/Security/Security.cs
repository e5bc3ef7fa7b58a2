// Stand-in for Unity IAP's receipt security (UnityEngine.Purchasing.Security): decodes nothing, validates nothing.
using System;

namespace UnityEngine.Purchasing.Security
{
    public static class Obfuscator
    {
        // Never decodes: the Tangle classes get an empty key, which no validator accepts.
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            return new byte[0];
        }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public void Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("Receipt validation is not available in the stand-in store.");
        }
    }
}
