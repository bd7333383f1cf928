/*
 * String extension methods that DES-encrypt text into Base64 and reverse it, using one fixed key
 * and IV for both directions.
 */
using System.Text;
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System;

public static class StringUtil {
    static byte[] key = { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
    static byte[] iv = { 0x21, 0x43, 0x65, 0x87, 0xA9, 0xCB, 0xED, 0x0F };
    public static string Crypt(this string text) {
        SymmetricAlgorithm algorithm = DES.Create();
        ICryptoTransform transform = algorithm.CreateEncryptor(key, iv);
        // Encoding.Unicode is UTF-16, so Decrypt must decode with the same encoding to recover the
        // text.
        byte[] inputbuffer = Encoding.Unicode.GetBytes(text);
        byte[] outputBuffer = transform.TransformFinalBlock(inputbuffer, 0, inputbuffer.Length);
        return Convert.ToBase64String(outputBuffer);
    }

    public static string Decrypt(this string text) {
        SymmetricAlgorithm algorithm = DES.Create();
        ICryptoTransform transform = algorithm.CreateDecryptor(key, iv);
        // Invalid Base64 throws FormatException here, and a wrong ciphertext usually fails the
        // padding check in TransformFinalBlock.
        byte[] inputbuffer = Convert.FromBase64String(text);
        byte[] outputBuffer = transform.TransformFinalBlock(inputbuffer, 0, inputbuffer.Length);
        return Encoding.Unicode.GetString(outputBuffer);
    }
}
