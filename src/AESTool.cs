/*
 * Passes strings to the static methods "encrypte" and "decrypte" of an Android Java class, which
 * is created on first use and then reused, so it works only on an Android device.
 */
using UnityEngine;
using System.Security.Cryptography;
using LitJson;
public class AESTool
{
    static AndroidJavaClass aes;
    static AndroidJavaClass AES
    {
        get
        {
            if (aes == null)
                aes = new AndroidJavaClass("com.teldalin.game.gzaxx.NetAes");

            return aes;
        }
    }
    public static string Encrypte(string str)
    {
        return AES.CallStatic<string>("encrypte", str);
    }
    public static string Decrypte(string str)
    {
        return AES.CallStatic<string>("decrypte", str);
    }
}
