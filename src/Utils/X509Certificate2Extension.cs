/*
 * Supplies a PIN to a certificate's RSA key container: opens the container silently, sets the PIN
 * on that handle, then attaches the handle to the certificate.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ActivationSoftware.Utils
{
    internal static class X509Certificate2Extension
    {
        /// <summary>
        /// The key must be an RSACryptoServiceProvider or the cast throws; the PIN is sent as ASCII
        /// bytes, and the order matters because both later calls use the handle from the first.
        /// </summary>
        public static void SetPinForPrivateKey(this X509Certificate2 certificate, string pin)
        {
            if (certificate == null) throw new ArgumentNullException("certificate");

            var key = (RSACryptoServiceProvider)certificate.PrivateKey;

            IntPtr providerHandle = IntPtr.Zero;
            var pinBuffer = ASCIIEncoding.ASCII.GetBytes(pin);

            SafeNativeMethods.Execute(() => SafeNativeMethods.CryptAcquireContext(ref providerHandle, key.CspKeyContainerInfo.KeyContainerName, key.CspKeyContainerInfo.ProviderName, key.CspKeyContainerInfo.ProviderType, SafeNativeMethods.CryptContextFlags.Silent));
            SafeNativeMethods.Execute(() => SafeNativeMethods.CryptSetProvParam(providerHandle, SafeNativeMethods.CryptParameter.KeyExchangePin, pinBuffer, 0));
            SafeNativeMethods.Execute(() => SafeNativeMethods.CertSetCertificateContextProperty(certificate.Handle, SafeNativeMethods.CertificateProperty.CryptoProviderHandle, 0, providerHandle));
        }
    }
}
