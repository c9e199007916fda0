/*
 * Encrypts UTF-8 text with Rijndael in ECB mode and PKCS7 padding under the given key and returns
 * Base64. ECB uses no IV, so Decrypt needs only the same key.
 */
using System.Security.Cryptography;
using System.Text;

public static class Encryption
{
    /// <summary>
    /// 加密数据
    /// </summary>
    /// <param name="_input">明文</param>
    /// <param name="_keyValue">秘钥</param>
    /// <returns>密文</returns>
    public static string ConductEncryption(string _input,string _keyValue)
    {
        byte[] keyArray = Encoding.UTF8.GetBytes(_keyValue);

        using RijndaelManaged rijndaelManaged = new RijndaelManaged
        {
            Key = keyArray,
            Mode = CipherMode.ECB,
            Padding = PaddingMode.PKCS7,
        };
        using ICryptoTransform iCryptoTransform = rijndaelManaged.CreateEncryptor();

        //把待加密的字符串转换为byte[]
        byte[] inArray = Encoding.UTF8.GetBytes(_input);

        // 进行加密计算
        byte[] resultArray = iCryptoTransform.TransformFinalBlock(inArray, 0, inArray.Length);

        // Worked sizes: "100" is 3 bytes and pads to 16, giving 24 Base64 characters; a 16-byte
        // input pads to 32 bytes, giving 44 characters.
        return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }
}
