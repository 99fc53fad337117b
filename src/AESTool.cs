using UnityEngine;
using System.Security.Cryptography;
using LitJson;
public class AESTool
{
    static AndroidJavaClass aES;
    static AndroidJavaClass AES
    {
        get
        {
            if (aES == null)
                aES = new AndroidJavaClass("com.teldalin.game.gzaxx.NetAes");

            return aES;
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
