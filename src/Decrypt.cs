/*
 * Turns a Base64 string produced by Encryption.ConductEncryption back into UTF-8 text using
 * Rijndael in ECB mode with PKCS7 padding. The key, mode and padding must match the encrypting
 * side; otherwise FromBase64String or the padding check throws, or wrong text comes back.
 */
using System.Security.Cryptography;
using System.Text;

public static class Decrypt
{
    /// <summary>
    /// 解密数据
    /// </summary>
    /// <param name="_valueDense">密文</param>
    /// <param name="_keyValue">秘钥</param>
    /// <returns>明文</returns>
    public static string ConductDecrypt(string _valueDense,string _keyValue)
    {
        // The key's UTF-8 byte count must be 16, 24 or 32, or assigning Key throws.
        byte[] keyArray = Encoding.UTF8.GetBytes(_keyValue);

        using RijndaelManaged rijndaelManaged = new RijndaelManaged
        {
            Key = keyArray,
            Mode = CipherMode.ECB,
            Padding = PaddingMode.PKCS7,
        };
        using ICryptoTransform iCryptoTransform = rijndaelManaged.CreateDecryptor();
        //把待解密的密文转换为byte[]
        byte[] inArray = System.Convert.FromBase64String(_valueDense);

        // 进行解密计算
        byte[] resultArray = iCryptoTransform.TransformFinalBlock(inArray, 0, inArray.Length);

        return Encoding.UTF8.GetString(resultArray);

    }
}
