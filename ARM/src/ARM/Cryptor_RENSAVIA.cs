/*
 * Encrypts and decrypts strings with Rijndael and returns or accepts Base64 text. The key and IV
 * are held in static fields that two initializer methods fill. Each public method first refills
 * those fields and then runs a shared encrypt or decrypt helper, which reads whatever key and IV
 * were written last. Enc and Dec use the first initializer, and Enc2 and Dec2 use the second. The
 * helpers return null on failure, and the public methods turn that null into an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
namespace ARM
{
    public static class Cryptor_RENSAVIA
    {


        /// <summary>
        /// Holds a 32-byte key, which means a 256-bit Rijndael key. It stays null until one of the
        /// public methods runs an initializer.
        /// </summary>
        private static byte[] key;
        /// <summary>
        /// Holds a 16-byte IV, which matches the default 128-bit block size of Rijndael.Create.
        /// </summary>
        private static byte[] iv;


        /// <summary>
        /// Allocates new arrays on each call, so the values are reset on every Enc or Dec call.
        /// </summary>
        private static void InicializeKeyAndVector()
        {
            key = new byte[32];
            iv = new byte[16];
            iv[0] = 0x00;
            iv[1] = 0x00;
            iv[2] = 0x00;
            iv[3] = 0x00;
            iv[4] = 0x00;
            iv[5] = 0x00;
            iv[6] = 0x00;
            iv[7] = 0x00;
            iv[8] = 0x00;
            iv[9] = 0x00;
            iv[10] = 0x00;
            iv[11] = 0x00;
            iv[12] = 0x00;
            iv[13] = 0x00;
            iv[14] = 0x00;
            iv[15] = 0x00;
            key[0] = 0x00;
            key[1] = 0x00;
            key[2] = 0x00;
            key[3] = 0x00;
            key[4] = 0x00;
            key[5] = 0x00;
            key[6] = 0x00;
            key[7] = 0x00;
            key[8] = 0x00;
            key[9] = 0x00;
            key[10] = 0x00;
            key[11] = 0x00;
            key[12] = 0x00;
            key[13] = 0x00;
            key[14] = 0x00;
            key[15] = 0x00;
            key[16] = 0x00;
            key[17] = 0x00;
            key[18] = 0x00;
            key[19] = 0x00;
            key[20] = 0x00;
            key[21] = 0x00;
            key[22] = 0x00;
            key[23] = 0x00;
            key[24] = 0x00;
            key[25] = 0x00;
            key[26] = 0x00;
            key[27] = 0x00;
            key[28] = 0x00;
            key[29] = 0x00;
            key[30] = 0x00;
            key[31] = 0x00;
        }

        /// <summary>
        /// Used only by Enc2 and Dec2.
        /// </summary>
        private static void InicializeKeyAndVector2()
        {
            key = new byte[32];
            iv = new byte[16];
            iv[0] = 0x00;
            iv[1] = 0x00;
            iv[2] = 0x00;
            iv[3] = 0x00;
            iv[4] = 0x00;
            iv[5] = 0x00;
            iv[6] = 0x00;
            iv[7] = 0x00;
            iv[8] = 0x00;
            iv[9] = 0x00;
            iv[10] = 0x00;
            iv[11] = 0x00;
            iv[12] = 0x00;
            iv[13] = 0x00;
            iv[14] = 0x00;
            iv[15] = 0x00;
            key[0] = 0x00;
            key[1] = 0x00;
            key[2] = 0x00;
            key[3] = 0x00;
            key[4] = 0x00;
            key[5] = 0x00;
            key[6] = 0x00;
            key[7] = 0x00;
            key[8] = 0x00;
            key[9] = 0x00;
            key[10] = 0x00;
            key[11] = 0x00;
            key[12] = 0x00;
            key[13] = 0x00;
            key[14] = 0x00;
            key[15] = 0x00;
            key[16] = 0x00;
            key[17] = 0x00;
            key[18] = 0x00;
            key[19] = 0x00;
            key[20] = 0x00;
            key[21] = 0x00;
            key[22] = 0x00;
            key[23] = 0x00;
            key[24] = 0x00;
            key[25] = 0x00;
            key[26] = 0x00;
            key[27] = 0x00;
            key[28] = 0x00;
            key[29] = 0x00;
            key[30] = 0x00;
            key[31] = 0x00;
        }

        /// <summary>
        /// Rijndael.Create uses the default CBC mode with PKCS7 padding. The plaintext is written
        /// as cryptEnc bytes through a CryptoStream into memory.
        /// </summary>
        private static byte[] RijndaelEncrypt(string data)
        {
            try
            {
                Rijndael RDel = Rijndael.Create();
                System.IO.MemoryStream memStreamEncryptedData = new System.IO.MemoryStream();
                CryptoStream CryptoStreamEncrypt = new CryptoStream(memStreamEncryptedData, RDel.CreateEncryptor(key, iv), CryptoStreamMode.Write);
                System.IO.StreamWriter StreamWriterEncrypt = new System.IO.StreamWriter(CryptoStreamEncrypt, cryptEnc);
                try
                {
                    StreamWriterEncrypt.Write(data);
                }
                catch (Exception ex)
                {
                    return null;
                }
                finally
                {
                    // Closing the writer also closes the CryptoStream, which writes the final
                    // padded block. That is why ToArray comes after the closes: reading earlier
                    // would leave out the last block.
                    StreamWriterEncrypt.Close();
                    CryptoStreamEncrypt.Close();
                }
                byte[] encrypted = memStreamEncryptedData.ToArray();
                memStreamEncryptedData.Close();
                return encrypted;
            }
            catch
            {
                // Catches failures outside the write, such as an exception from CreateEncryptor,
                // and returns null.
                return null;
            }

        }

        /// <summary>
        /// Reverses RijndaelEncrypt with the same key, IV and encoding. A wrong key or a corrupted
        /// input makes padding removal throw, and the method then returns null.
        /// </summary>
        private static string RijndaelDecrypt(byte[] data)
        {
            try
            {
                Rijndael RDel = Rijndael.Create();
                // If B64Dec returned null, this constructor throws, and the outer catch returns
                // null.
                System.IO.MemoryStream memStreamData = new System.IO.MemoryStream(data);
                CryptoStream CryptoStreamDecrypt = new CryptoStream(memStreamData, RDel.CreateDecryptor(key, iv), CryptoStreamMode.Read);
                System.IO.StreamReader StreamReaderDecrypt = new System.IO.StreamReader(CryptoStreamDecrypt, cryptEnc);
                string decryptedData = null;
                try
                {
                    decryptedData = StreamReaderDecrypt.ReadToEnd();
                }
                catch (Exception ex)
                {
                    return null;
                }
                finally
                {
                    StreamReaderDecrypt.Close();
                    CryptoStreamDecrypt.Close();
                    memStreamData.Close();
                }
                return decryptedData;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// If encryption fails, RijndaelEncrypt returns null. B64Enc then throws on data.Length,
        /// catches it, and returns "", so Enc returns an empty string instead of null.
        /// </summary>
        public static string Enc(string data)
        {
            InicializeKeyAndVector();
            return B64.B64Enc(RijndaelEncrypt(data));
        }

        /// <summary>
        /// Invalid Base64, a null input or a decrypt failure all give null here, which this method
        /// turns into string.Empty. Callers cannot tell an empty plaintext from a failure.
        /// </summary>
        public static string Dec(string data)
        {
            InicializeKeyAndVector();
            string val = RijndaelDecrypt(B64.B64Dec(data));
            if (val == null) val = string.Empty;
            return val;
        }

        /// <summary>
        /// Same flow as Enc, but with the key and IV from the second initializer. Text from Enc2
        /// must be read back with Dec2.
        /// </summary>
        public static string Enc2(string data)
        {
            InicializeKeyAndVector2();
            return B64.B64Enc(RijndaelEncrypt(data));
        }

        public static string Dec2(string data)
        {
            InicializeKeyAndVector2();
            string val = RijndaelDecrypt(B64.B64Dec(data));
            if (val == null) val = string.Empty;
            return val;
        }


        /// <summary>
        /// Both helpers must use the same encoding for a round trip to give back the original text.
        /// </summary>
        static private System.Text.Encoding cryptEnc = System.Text.Encoding.UTF8;




    }

    /// <summary>
    /// Wraps the Base64 conversions and returns "" or null instead of throwing.
    /// </summary>
    static class B64
    {

        /// <summary>
        /// Casts each char to a byte, keeping only its low 8 bits. For example, 'A' (U+0041)
        /// becomes 0x41 and 'Ж' (U+0416) becomes 0x16. A null input throws inside the try and gives
        /// "".
        /// </summary>
        public static string B64Enc(string data)
        {
            byte[] bytes = null;
            try
            {
                bytes = new byte[data.Length];
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = (byte)data[i];
                }
                return Convert.ToBase64String(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public static string B64Enc(byte[] data)
        {
            try
            {
                // Enc relies on the null check here: a null array throws, and the catch turns it
                // into "".
                return Convert.ToBase64String(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns null on malformed or null input. RijndaelDecrypt then fails and Dec returns
        /// string.Empty.
        /// </summary>
        public static byte[] B64Dec(string data)
        {
            try
            {
                return Convert.FromBase64String(data);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
