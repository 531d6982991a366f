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

        public static string FileEncryptionMarker
        {
            get
            {
                return EncryptionStrings.DecodeString(1479191168, 639797808, 490252666);
            }
        }

        public static string MiveniaPass
        {
            get
            {
                return EncryptionStrings.DecodeString(1179297622, 639797780, 490252670);
            }
        }

        public static string EncryptString(string plainMessage, string password)
        {
            using (LogManager.GetTracer(_logger))
            {
                if ((plainMessage != null) && (plainMessage.Length > 0))
                {
                    TripleDESCryptoServiceProvider ctx0 = new TripleDESCryptoServiceProvider();
                    ctx0.IV = new byte[8];
                    PasswordDeriveBytes encryptPdb = new PasswordDeriveBytes(password, new byte[0]);
                    ctx0.Key = encryptPdb.CryptDeriveKey(EncryptionStrings.DecodeString(545913203, 639797932, 490252632), EncryptionStrings.DecodeString(1419297577, 639797926, 490252632), 0x80, new byte[8]);
                    MemoryStream ms = new MemoryStream(plainMessage.Length * 2);
                    CryptoStream encStream = new CryptoStream(ms, ctx0.CreateEncryptor(), CryptoStreamMode.Write);
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainMessage);
                    encStream.Write(plainBytes, 0, plainBytes.Length);
                    encStream.FlushFinalBlock();
                    byte[] encryptedBytes = new byte[ms.Length];
                    ms.Position = 0L;
                    ms.Read(encryptedBytes, 0, (int)ms.Length);
                    encStream.Close();
                    string encryptedBase64Data = Convert.ToBase64String(encryptedBytes);
                    _logger.Info(EncryptionStrings.DecodeString(1811677616, 639797876, 490252556));
                    return encryptedBase64Data;
                }
                return EncryptionStrings.DecodeString(73040799, 639797876, 490252638);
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
                        TripleDESCryptoServiceProvider ctx1 = new TripleDESCryptoServiceProvider();
                        ctx1.IV = new byte[8];
                        PasswordDeriveBytes decryptionPdb = new PasswordDeriveBytes(password, new byte[0]);
                        ctx1.Key = decryptionPdb.CryptDeriveKey(EncryptionStrings.DecodeString(1327406528, 639798060, 490252632), EncryptionStrings.DecodeString(397259045, 639798054, 490252632), 0x80, new byte[8]);
                        byte[] encryptedBytes = Convert.FromBase64String(encryptedBase64);
                        MemoryStream ms = new MemoryStream(encryptedBase64.Length);
                        CryptoStream decStream = new CryptoStream(ms, ctx1.CreateDecryptor(), CryptoStreamMode.Write);
                        decStream.Write(encryptedBytes, 0, encryptedBytes.Length);
                        decStream.FlushFinalBlock();
                        byte[] plainBytes = new byte[ms.Length];
                        ms.Position = 0L;
                        ms.Read(plainBytes, 0, (int)ms.Length);
                        decStream.Close();
                        string plainMessage = Encoding.UTF8.GetString(plainBytes);
                        _logger.Info(EncryptionStrings.DecodeString(161011565, 639798006, 490252558));
                        return plainMessage;
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(EncryptionStrings.DecodeString(650372118, 639797906, 490252666) + ex.Message);
                    }
                }
                return EncryptionStrings.DecodeString(1754228772, 639797906, 490252638);
            }
        }
    }
}
