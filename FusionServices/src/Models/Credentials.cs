using System;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Principal;
using System.Web;
using System.Xml;
using NLog;
using NLog.Config;

namespace FusionServices.Models
{
    public class Credentials
    {        
        private const int PROVIDER_RSA_FULL = 1;
        public string User { get; private set; }
        public string Password { get; private set; }

        // Private vars
        private string RSAKey = "9YjKiU5vFTbDSCAyn4piN14+YCG0YrSE+cTEcwJSrK3wNsgXJTBLM2+iQ9ty0ZKf";
        private string credentialsXML = "Credentials.xml";
        private string userElement = "userId";
        private string pswdElement = "password";
        private string pswdElementEnc = "ENCpassword";

        /// <summary>
        /// Loads the user and password from the credentials file beside the assembly. On the first
        /// read the clear password is encrypted and the file is rewritten. Any failure leaves both
        /// User and Password as empty strings instead of throwing.
        /// </summary>
        public Credentials() {
            RSACryptoServiceProvider RSAalg = null;
            try
            {
                CspParameters csp = new CspParameters(PROVIDER_RSA_FULL);
                csp.KeyContainerName = "FUSION_XML_ENC_RSA_KEY";
                csp.Flags = CspProviderFlags.UseMachineKeyStore;
                csp.ProviderName = "Microsoft Strong Cryptographic Provider";
                CryptoKeyAccessRule rule = new CryptoKeyAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), CryptoKeyRights.FullControl, AccessControlType.Allow);
                csp.CryptoKeySecurity = new CryptoKeySecurity();
                csp.CryptoKeySecurity.SetAccessRule(rule);

                // The key container is named and in the machine store, so the same RSA key pair is
                // reused on every run. Decrypting a file saved earlier depends on that container
                // still holding the key.
                RSAalg = new RSACryptoServiceProvider(csp);
                XmlDocument doc = new XmlDocument();

                // Read the user and password from the credentials file
                string credentialsFile = Global.AssemblyDirectory + "\\" + credentialsXML;
                doc.Load(credentialsFile);
                // Only the first matching element is used, and any duplicates are ignored.
                XmlElement userNode = doc.GetElementsByTagName(userElement)[0] as XmlElement;
                if(userNode == null) {
                    throw new System.Xml.XmlException("User credential was not found");
                }
                User = userNode.InnerText;

                // Check if the password element exists or if the encrypted password element
                // exists. If not encrypted password, then this is considered the first time.
                XmlElement pswdNode = doc.GetElementsByTagName(pswdElement)[0] as XmlElement;
                // A missing plain password element means the file was already encrypted.
                // Decryption happens only in memory, so the file on disk stays encrypted.
                if (pswdNode == null)
                {
                    // Decrypt it and get it from node.
                    Decrypt(doc, RSAalg, RSAKey);
                    // DecryptDocument puts the password element back into the document. If the
                    // file has neither form, pswdNode is null here and the failure ends in the
                    // catch block with blank credentials.
                    pswdNode = doc.GetElementsByTagName(pswdElement)[0] as XmlElement;
                    Password = pswdNode.InnerText;
                }
                else
                {
                    // Just get it as cleartext
                    Password = pswdNode.InnerText;

                    // Encrypt it the first time around
                    Encrypt(doc, pswdElement, pswdElementEnc, RSAalg, RSAKey);

                    // And write the whole thing back out
                    doc.Save(credentialsFile);
                }
            }
            catch (Exception ex)
            {
                // Only the message is prefixed. The exception is passed along whole for the stack
                // trace.
                if (classLogger != null)
                    classLogger.LogException(LogLevel.Error, "Error reading credentials: " + ex.Message, ex);
                User = "";
                Password = "";
            }
            finally
            {
                // This runs on both success and failure, so the RSA object is released even when
                // reading fails.
                if (RSAalg != null)
                    RSAalg.Clear();
            }
        }

        /// <summary>
        /// Encrypt the password
        /// </summary>
        private void Encrypt(XmlDocument Doc, string ElementToEncrypt, string EncryptionElementID, RSA Alg, string KeyName)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (ElementToEncrypt == null)
                throw new ArgumentNullException("ElementToEncrypt");
            if (EncryptionElementID == null)
                throw new ArgumentNullException("EncryptionElementID");
            if (Alg == null)
                throw new ArgumentNullException("Alg");
            if (KeyName == null)
                throw new ArgumentNullException("KeyName");

            // Find the specified element in the XmlDocument object and create a new XmlElemnt object.
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementToEncrypt)[0] as XmlElement;

            // This exception reaches the constructor's catch block, which then blanks the
            // credentials.
            if (elementToEncrypt == null)
                throw new XmlException("The specified element was not found");

            //Create a new instance of the Xml.EncryptedXml class and use it to encrypt the XmlElement with the symmetric key.
            RijndaelManaged sessionKey = null;

            try
            {

                // Create a RijndaelManaged object to use for encryption.
                sessionKey = new RijndaelManaged();
                // A 256-bit key matches the AES-256 method declared on the EncryptedData element.
                sessionKey.KeySize = 256;

                // Create an Xml.EncryptedXml.EncryptedXml object.
                EncryptedXml eXml = new EncryptedXml();

                // Encrypt the element with the session key.
                byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, sessionKey, false);

                // Construct an Xml.EncryptedData object and populate it with the desired encryption information.
                EncryptedData edElement = new EncryptedData();
                // Element type means the whole element, tag included, is replaced, so decryption
                // restores the password element itself.
                edElement.Type = EncryptedXml.XmlEncElementUrl;
                edElement.Id = EncryptionElementID;
                edElement.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url);

                // Encrypt the session key and add it to an EncryptedKey element.
                EncryptedKey ek = new EncryptedKey();

                // The false argument selects PKCS#1 v1.5 padding, which matches the RSA 1.5 method
                // recorded below.
                byte[] encryptedKey = EncryptedXml.EncryptKey(sessionKey.Key, Alg, false);

                ek.CipherData = new CipherData(encryptedKey);

                ek.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);

                // Create a reference to the ID of the EncryptedData object.
                DataReference dRef = new DataReference();
                // The reference must match the Id set on the EncryptedData element, with a leading
                // '#'.
                dRef.Uri = "#" + EncryptionElementID;

                // Add it to the EncryptedKey element.
                ek.AddReference(dRef);

                // Add the encrypted key to the EncryptedData object.
                edElement.KeyInfo.AddClause(new KeyInfoEncryptedKey(ek));

                // Specify the rsa key name so the decrypt will know what private key to use
                KeyInfoName kName = new KeyInfoName();
                // The name written here must match the name Decrypt maps to the RSA key, or
                // DecryptDocument cannot find the key for this EncryptedKey.
                kName.Value = KeyName;
                ek.KeyInfo.AddClause(kName);

                // Add the encrypted element data to the 
                // EncryptedData object.
                edElement.CipherData.CipherValue = encryptedElement;

                //Replace the element from the original XmlDocument object with the EncryptedData element.
                EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
            }
            catch (Exception e)
            {
                // re-throw the exception so it can be handled at the next level
                throw e;
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (sessionKey != null)
                    sessionKey.Clear();

            }
        }

        /// <summary>
        /// Load an Xml document with an encrypted element
        /// and decrypt it.
        /// </summary>
        private void Decrypt(XmlDocument Doc, RSA Alg, string KeyName)
        {
            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (Alg == null)
                throw new ArgumentNullException("Alg");
            if (KeyName == null)
                throw new ArgumentNullException("KeyName");

            // Create a new EncryptedXml object.
            EncryptedXml exml = new EncryptedXml(Doc);

            // Add a key-name mapping.
            // This method can only decrypt documents
            // that present the specified key name.
            exml.AddKeyNameMapping(KeyName, Alg);

            // The AES-256 method Encrypt records is named by its XML-Enc URI, which Mono's
            // CryptoConfig does not know.
            CryptoConfig.AddAlgorithm(typeof(RijndaelManaged), EncryptedXml.XmlEncAES256Url);

            // Decrypt the element.
            exml.DecryptDocument();

        }

        /// <summary>
        /// As a static field this is set before any constructor runs, so the catch block can use
        /// it.
        /// </summary>
        private static readonly Logger classLogger = LogManager.GetCurrentClassLogger();
    }
}
