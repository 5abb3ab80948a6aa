/*
 * Encrypts and decrypts strings with AES, using one key and IV that both methods share, so text
 * passed through Encrypt comes back unchanged from Decrypt. Encrypt writes the text through a
 * CryptoStream into memory and returns it as Base64, and Decrypt undoes each of those steps in
 * reverse order.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public sealed class AesCipher
{
    private static readonly byte[] Key =
    System.Text.Encoding.UTF8.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!");

    private static readonly byte[] IV =
        System.Text.Encoding.UTF8.GetBytes("REPLACE_WITH_IV!");

    public static string Encrypt(string plainText)
    {
        using Aes aes = Aes.Create();
        aes.Key = Key;
        aes.IV = IV;

        ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

        using MemoryStream ms = new();
        // The inner using block must end before ToArray so that the CryptoStream flushes its final
        // padded block into ms; reading the stream earlier would lose the tail of the ciphertext.
        using (CryptoStream cs = new(ms, encryptor, CryptoStreamMode.Write))
        using (StreamWriter sw = new(cs))
        {
            sw.Write(plainText);
        }

        return Convert.ToBase64String(ms.ToArray());
    }

    public static string Decrypt(string cipherText)
    {
        using Aes aes = Aes.Create();
        aes.Key = Key;
        aes.IV = IV;

        ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

        using MemoryStream ms = new(Convert.FromBase64String(cipherText));
        using CryptoStream cs = new(ms, decryptor, CryptoStreamMode.Read);
        using StreamReader sr = new(cs);
        return sr.ReadToEnd();
    }
}
