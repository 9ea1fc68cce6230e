/*
 * Encrypts and decrypts strings with Rijndael under one of two static key/IV pairs, carrying the
 * ciphertext as Base64 text. Each public method first loads its pair into the shared static key
 * and iv fields, then calls RijndaelEncrypt or RijndaelDecrypt, which read those fields. The load
 * must therefore come before each call. Text is converted with UTF-8. Failures become null inside
 * the helpers, and the public methods turn that into an empty string, or into the input for Dec
 * when asked.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace ARM
{
    public static class Cryptor_RENSAVIA
    {
        /// <summary>
        /// Shared by every method and overwritten by whichever initializer ran last.
        /// </summary>
        static byte[] key;
        static byte[] iv;

        /// <summary>
        /// Sizes give a 256-bit key and a 128-bit IV.
        /// </summary>
        private static void InicializeKeyAndVector()
        {
            key = new byte[32]; // KEY_PLACEHOLDER: 32-byte RENSAVIA key
            iv = new byte[16]; // IV_PLACEHOLDER: 16-byte initialization vector
        }

        private static void InicializeKeyAndVector2()
        {
            key = new byte[32]; // KEY2_PLACEHOLDER: 32-byte RENSAVIA key
            iv = new byte[16]; // IV2_PLACEHOLDER: 16-byte initialization vector
        }

        //шифрование.
        private static byte[] RijndaelEncrypt(string data)
        {
            try
            {
                // Rijndael.Create defaults to a 128-bit block, CBC mode and PKCS7 padding, so the
                // 16-byte iv matches the block size.
                Rijndael rjd = Rijndael.Create();
                MemoryStream stream = new MemoryStream();
                CryptoStream cs = new CryptoStream(stream, rjd.CreateEncryptor(key, iv), CryptoStreamMode.Write);

                using (StreamWriter Wrtr = new StreamWriter(cs, cryptEnc))
                {
                    try
                    {
                        Wrtr.Write(data); 
                    }
                    catch (Exception ex)
                    {
                        // Ошибка шифрования..
                        return null;
                    }
                    finally
                    {
                        // Closing the crypto stream writes the final padded block; without it
                        // ToArray would miss that block. ToArray still works after the
                        // MemoryStream is closed.
                        Wrtr.Close();
                        cs.Close();
                    }
                }
                
                byte[] res= stream.ToArray();
                stream.Close();
                return res;
            }
            catch
            {
                return null;
            }
        }

        //дешифрование.
        private static string RijndaelDecrypt(byte[] data)
        {
            try
            {
                Rijndael rjd = Rijndael.Create();
                // A null array from a failed Base64 decode makes the MemoryStream constructor
                // throw, and the outer catch turns that into null.
                MemoryStream stream = new MemoryStream(data);
                CryptoStream cs = new CryptoStream(stream, rjd.CreateDecryptor(key, iv), CryptoStreamMode.Read);
                string res = null;

                using (StreamReader rdr = new StreamReader(cs, cryptEnc))
                {
                    try
                    {
                        // A wrong key or corrupt data throws during the padding check, which
                        // returns null.
                        res = rdr.ReadToEnd(); 
                    }
                    catch(Exception ex)
                    {
                        // Ошибка дешифрации
                        return null;
                    }
                    finally
                    {
                        rdr.Close();
                        cs.Close();
                        stream.Close();
                    }
                }
                return res;
            }
            catch
            {
                return null;
            }
        }

        //Зашифровка
        public static string Enc(string data)
        {
            InicializeKeyAndVector();
            byte[] tmp = RijndaelEncrypt(data);
            // If encryption returned null, B64Enc's catch makes the result an empty string.
            return B64.B64Enc(tmp);
        }

        //Расшифровка
        public static string Dec(string data, bool useEncPwd = false)
        {
            InicializeKeyAndVector();
            var srcData = B64.B64Dec(data);
            string res = RijndaelDecrypt(srcData);
            if (res == null)
            {
                if (useEncPwd) return data;
                return string.Empty;
            }
            return res;
        }

        //Зашифровка вторым ключом
        public static string Enc2(string data)
        {
            InicializeKeyAndVector2();
            byte[] tmp = RijndaelEncrypt(data);
            return B64.B64Enc(tmp);
        }

        //Расшифровка вторым ключом
        public static string Dec2(string data)
        {
            InicializeKeyAndVector2();
            string res = RijndaelDecrypt(B64.B64Dec(data));
            if (res == null)
            {
                res = string.Empty;
            }
            return res;
        }

        /// <summary>
        /// UTF-8 is used on both sides, so non-ASCII text round-trips.
        /// </summary>
        private static System.Text.Encoding cryptEnc = System.Text.Encoding.UTF8;
    }

    internal static class B64
    {
        /// <summary>
        /// Each char becomes one byte by cast, which keeps its low 8 bits, so only characters up to
        /// U+00FF map one-to-one.
        /// </summary>
        public static string B64Enc(string data)
        {
            byte[] arr = null;
            try
            {
                arr = new byte[data.Length];
                for (int pos = 0; pos < arr.Length; pos++ )
                {
                    arr[pos] = (byte)data[pos];
                }
                return Convert.ToBase64String(arr, 0, arr.Length);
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
                return Convert.ToBase64String(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns null on invalid Base64, and callers pass that null on.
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
