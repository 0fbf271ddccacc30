/*
 * Collects the current user's currently valid certificates from eight stores into one collection,
 * builds display labels for those whose subject mentions A3 or A1, and signs strings with a chosen
 * certificate's RSA key. The constructor fills both lists. The index a caller passes to SignFile
 * is the five-digit number at the start of a label, which is the certificate's position in the
 * collection, not in the label list. SignFile takes the digest from the certificate's signature
 * algorithm name, signs, checks the result twice and returns hex and Base64 forms through its ref
 * parameters, logging failures.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ActivationSoftware.Utils
{
    class GerarAssinatura
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Certificates in the order the stores are read; SignFile indexes into it directly.
        /// </summary>
        X509Certificate2Collection certificates = null;
        /// <summary>
        /// Labels only for certificates whose subject contains " A3" or " A1", so it can be shorter
        /// than the collection and its positions need not match certificate indexes.
        /// </summary>
        List<string> idCert = null;

        public GerarAssinatura()
        {
            certificates = new X509Certificate2Collection();
            idCert = new List<string>();
            // Rebuilds both lists from scratch, replacing the collections assigned just above.
            GetCertificates();
        }

        public string[] getCertificatesAsString()
        {
            return idCert.ToArray();
        }

        /// <summary>
        /// Public, so a second call appends that store's certificates again without adding labels;
        /// a certificate found in two stores is kept twice.
        /// </summary>
        public void GetCertificatesFromStore(StoreName name)
        {
            try
            {
                X509Store store = new X509Store(name, StoreLocation.CurrentUser);

                // OpenExistingOnly makes a missing store throw instead of being created; the catch
                // below then skips it.
                store.Open(OpenFlags.OpenExistingOnly);
                // Keeps certificates valid at this moment; validOnly false means chain and
                // revocation are not checked.
                X509Certificate2Collection col = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                certificates.AddRange(col);

                store.Close();
                store = null;
            }
            catch (Exception ex)
            {
                // Only these three exception types mean "skip this store"; any other propagates,
                // and during construction that makes the constructor fail.
                if ((ex is CryptographicException) || (ex is ArgumentException) || (ex is System.Security.SecurityException))
                {
                    // Certificado não obtido deste repositório
                    return;
                }
                else throw;
            }
        }

        private void GetCertificates()
        {
            certificates = null;
            idCert = null;

            certificates = new X509Certificate2Collection();
            idCert = new List<string>();

            // This fixed store order sets each certificate's index, so reordering changes the
            // numbers shown in the labels.
            this.GetCertificatesFromStore(StoreName.My);
            this.GetCertificatesFromStore(StoreName.AddressBook);
            this.GetCertificatesFromStore(StoreName.TrustedPeople);
            this.GetCertificatesFromStore(StoreName.AuthRoot);
            this.GetCertificatesFromStore(StoreName.Root);
            this.GetCertificatesFromStore(StoreName.TrustedPublisher);
            this.GetCertificatesFromStore(StoreName.CertificateAuthority);
            this.GetCertificatesFromStore(StoreName.Disallowed);

            string certInfo, tipo;
            string[] sArray;

            // Example: if certificate 7 has subject "CN=EXAMPLE A3, O=ORG", the label is "00007 -
            // A3 - CN=EXAMPLE A3"; a subject with neither marker gets no label but still occupies
            // its index.
            for (int i = 0; i < certificates.Count; ++i)
            {
                certInfo = certificates[i].Subject.ToString();
                sArray = certInfo.Split(',');

                for (int j = 0; j < sArray.Length; ++j)
                {
                    // The test looks at the whole subject, and A3 is checked first, so a subject
                    // containing both markers is labelled A3.
                    if (certInfo.Contains(" A3"))
                        tipo = "A3";
                    else if (certInfo.Contains(" A1"))
                        tipo = "A1";
                    else
                        break;

                    // Only the first comma-separated part reaches the label, because both this
                    // path and the else branch leave after the first pass.
                    idCert.Add(i.ToString("D5") + " - " + tipo + " - " + sArray[j]);
                    break;
                }
            }
        }

        public static byte[] StrToByteArray(string str)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Signs the UTF-8 bytes of inputString with certificates[index]; an out-of-range index
        /// throws into the catch and returns false. type "A3" uses the certificate's key object as
        /// is; any other value copies the key through its XML form, which needs an exportable
        /// private key. Returns false only on an exception or a null key.
        /// </summary>
        public bool SignFile(string inputString, int index, string type, ref string hash, ref string signature, ref string base64)
        {
            X509Certificate2 cert;

            byte[] dataBytes;
            RSACryptoServiceProvider Key;

            try
            {
                cert = certificates[index];
                dataBytes = StrToByteArray(inputString);

                ////  Helpful When Using HSM A3

                #region getKey
                if (type == "A3")
                {
                    // The cast throws if the key is not an RSACryptoServiceProvider; that
                    // exception is caught below.
                    Key = (RSACryptoServiceProvider)cert.PrivateKey;
                }
                else
                {
                    Key = new RSACryptoServiceProvider();
                    // ToXmlString(true) includes the private parameters and throws when they
                    // cannot be exported or the certificate has no private key.
                    Key.FromXmlString(cert.PrivateKey.ToXmlString(true));
                }

                if (Key == null)
                {
                    this.Error("Problema no acesso à chave privada");
                    return false;
                }
                #endregion

                // Example: "sha256RSA" becomes "SHA256RSA", then "SHA256", selecting the SHA256
                // branch; a name matching none of the three SHA-2 sizes signs with SHA1.
                String friendlyName = cert.SignatureAlgorithm.FriendlyName.ToUpper();
                String algName = friendlyName.Replace("RSA", string.Empty);

                String szOid = null;
                object hashAlgorithm = null;
                byte[] hashValue = null;

                if (algName.Contains("SHA256"))
                {
                    hashAlgorithm = new SHA256CryptoServiceProvider();
                    hashValue = SHA256.Create().ComputeHash(dataBytes);
                    szOid = CryptoConfig.MapNameToOID("SHA256");
                }
                else if (algName.Contains("SHA384"))
                {
                    hashAlgorithm = new SHA384CryptoServiceProvider();
                    hashValue = SHA384.Create().ComputeHash(dataBytes);
                    szOid = CryptoConfig.MapNameToOID("SHA384");
                }
                else if (algName.Contains("SHA512"))
                {
                    hashAlgorithm = new SHA512CryptoServiceProvider();
                    hashValue = SHA512.Create().ComputeHash(dataBytes);
                    szOid = CryptoConfig.MapNameToOID("SHA512");
                }
                else
                {
                    hashAlgorithm = new SHA1CryptoServiceProvider();
                    hashValue = SHA1.Create().ComputeHash(dataBytes);
                    szOid = CryptoConfig.MapNameToOID("SHA1");
                }

                // SignData hashes the data itself with the algorithm the OID names and applies
                // PKCS#1 v1.5 padding.
                byte[] signedData = Key.SignData(dataBytes, szOid);
                byte[] hashBinary = null;

                // A self-check with the same key; a mismatch is only logged and the method still
                // returns true.
                if (!Key.VerifyData(dataBytes, szOid, signedData))
                {
                    this.Error("Não foi possível verificar a assinatura!");
                }

                // signature is uppercase hex without separators; base64 holds the same bytes in
                // Base64.
                signature = ByteArrayToString(signedData);
                base64 = ByteArrayToBase64(signedData);

                // This second selection tests SHA512, SHA256, SHA1 and MD5 in that order and
                // stores the hex digest; any other name leaves hash empty.
                if (algName.Contains("SHA512"))
                {
                    hashBinary = SHA512.Create().ComputeHash(dataBytes);
                    hash = ByteArrayToString(hashBinary);
                }
                else if (algName.Contains("SHA256"))
                {
                    hashBinary = SHA256.Create().ComputeHash(dataBytes);
                    hash = ByteArrayToString(hashBinary);
                }
                else if (algName.Contains("SHA1"))
                {
                    hashBinary = SHA1.Create().ComputeHash(dataBytes);
                    hash = ByteArrayToString(hashBinary);
                }
                else if (algName.Contains("MD5"))
                {
                    hashBinary = MD5.Create().ComputeHash(dataBytes);
                    hash = ByteArrayToString(hashBinary);
                }
                else
                {
                    hash = "";
                }

                // A second check against the certificate's public key, decoding the Base64 just
                // produced; a failure is logged without changing the return value.
                if (!this.CheckSignature(cert, base64, dataBytes))
                {
                    this.Error("ERROR checking signature!");
                }
            }
            catch (Exception ex)
            {
                this.Error(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verifies a Base64 signature over data with the certificate's public key, mapping the
        /// name derived from the certificate, such as "SHA1" from "sha1RSA", straight to an OID.
        /// Invalid Base64, a key of another type and a mismatch all return false, and exceptions
        /// are logged.
        /// </summary>
        public bool CheckSignature(X509Certificate2 certificate, string signatureBase64, byte[] data)
        {
            try
            {
                byte[] encondedSignature = Convert.FromBase64String(signatureBase64);
                RSACryptoServiceProvider publicKey = (RSACryptoServiceProvider)certificate.PublicKey.Key;

                string algName = certificate.SignatureAlgorithm.FriendlyName.ToUpper().Replace("RSA", String.Empty);
                string szOid = CryptoConfig.MapNameToOID(algName);
                bool verified = publicKey.VerifyData(data, szOid, encondedSignature);

                if (!verified)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.Error(ex.Message);
                return false;
            }
            return true;
        }

        private static byte[] StringToByteArray(string data)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(data);
        }

        private static string ByteArrayToBase64(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        private static string ByteArrayToString(byte[] bytes)
        {
            // Example: bytes 0x0A 0xFF give "0A-FF" from BitConverter, then "0AFF".
            string retval = BitConverter.ToString(bytes);
            return retval.Replace("-", "");
        }

        /// <summary>
        /// Logs at Info level with a fixed prefix; callers choose their own return value.
        /// </summary>
        private void Error(string text)
        {
            log.Info("Erro na Geração da Assinatura: " + text);
        }


    }
}
