namespace com.mivenia.framework.common
{
    using com.mivenia.framework.common;
    using com.mivenia.framework.common.logging;
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class Encrypter
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(Encrypter));

        public static string SettingsPassword
        {
            get
            {
                return "FastForwardSetting";
            }
        }

        public static string MiveniaPass
        {
            get
            {
                return "MiveniaFastPass1";
            }
        }

        public static string EncryptString(string plainMessage, string password)
        {
            using (LogManager.GetTracer(_logger))
            {
                if ((plainMessage != null) && (plainMessage.Length > 0))
                {
                    TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
                    tripleDes.IV = new byte[8];
                    // CryptDeriveKey("RC2", "MD5", 128) is CAPI-only (Mono lacks it): the same-size key is the MD5 hash of the password
                    tripleDes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
                    MemoryStream ms = new MemoryStream(plainMessage.Length * 2);
                    CryptoStream encStream = new CryptoStream(ms, tripleDes.CreateEncryptor(), CryptoStreamMode.Write);
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainMessage);
                    encStream.Write(plainBytes, 0, plainBytes.Length);
                    encStream.FlushFinalBlock();
                    byte[] encryptedBytes = ms.ToArray();
                    encStream.Close();
                    string encryptedBase64Data = Convert.ToBase64String(encryptedBytes);
                    _logger.Info("String was encrypted successfully (3DES).");
                    return encryptedBase64Data;
                }
                return "";
            }
        }

        public static string DecryptString(string encryptedBase64, string password)
        {
            using (LogManager.GetTracer(_logger))
            {
                if ((encryptedBase64 != null) && (encryptedBase64.Length > 0))
                {
                    try
                    {
                        TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
                        tripleDes.IV = new byte[8];
                        tripleDes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
                        byte[] encryptedBytes = Convert.FromBase64String(encryptedBase64);
                        MemoryStream ms = new MemoryStream(encryptedBase64.Length);
                        CryptoStream decStream = new CryptoStream(ms, tripleDes.CreateDecryptor(), CryptoStreamMode.Write);
                        decStream.Write(encryptedBytes, 0, encryptedBytes.Length);
                        decStream.FlushFinalBlock();
                        byte[] plainBytes = ms.ToArray();
                        decStream.Close();
                        string plainMessage = Encoding.UTF8.GetString(plainBytes);
                        _logger.Info("String was decrypted successfully (3DES)");
                        return plainMessage;
                    }
                    catch (Exception ex)
                    {
                        _logger.Error("Error decrypting: " + ex.Message);
                    }
                }
                return "";
            }
        }
    }
}
