// Stand-in for the CryptoEx library (TripleDES) that the program calls: written from its
// callers, on System.Security.Cryptography.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

namespace CryptoEx
{
    public class TripleDES
    {
        private System.Security.Cryptography.TripleDES des = System.Security.Cryptography.TripleDES.Create();

        /// <summary>
        /// Every legal key size, in bits.
        /// </summary>
        public int[] LegalKeySizes
        {
            get { return sizes(des.LegalKeySizes); }
        }

        /// <summary>
        /// Every legal block size, in bits.
        /// </summary>
        public int[] LegalBlockSizes
        {
            get { return sizes(des.LegalBlockSizes); }
        }

        /// <summary>
        /// The cipher mode, as System.Security.Cryptography.CipherMode numbers it (2 is ECB).
        /// </summary>
        public int Mode
        {
            set { des.Mode = (CipherMode)value; }
        }

        public byte[] Key
        {
            get { return des.Key; }
            set { des.Key = value; }
        }

        public void GenerateKey()
        {
            des.GenerateKey();
        }

        public byte[] EncryptString(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
        }

        public string DecryptString(byte[] data)
        {
            return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        private static int[] sizes(KeySizes[] ranges)
        {
            ArrayList list = new ArrayList();
            foreach (KeySizes range in ranges)
            {
                for (int size = range.MinSize; size <= range.MaxSize; size += Math.Max(range.SkipSize, 1)) list.Add(size);
            }
            return (int[])list.ToArray(typeof(int));
        }
    }
}
