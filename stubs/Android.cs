// Stand-in for the Android side: Unity's Java bridge, the device's permissions, and the Java classes
// that the game asks for by name, each a C# class of the same full name reached by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Android;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected Type type;
        protected object instance;

        protected AndroidJavaObject(string className) { type = Type.GetType(className, true); }

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            instance = Activator.CreateInstance(type, args);
        }

        public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)type.GetMethod(methodName).Invoke(instance, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }

        public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        public virtual object Invoke(string methodName, object[] args)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
        }
    }
}

namespace UnityEngine.Android
{
    /// <summary>The device: the permissions granted. A request is granted at once, as a user tapping Allow, unless it is in denied.</summary>
    public static class Permission
    {
        public static HashSet<string> granted = new HashSet<string>();
        public static List<string> requested = new List<string>();
        public static HashSet<string> denied = new HashSet<string>();

        public static bool HasUserAuthorizedPermission(string permission) { return granted.Contains(permission); }

        public static void RequestUserPermission(string permission)
        {
            Debug.Log("Permission asked: " + permission);
            requested.Add(permission);
            if (!denied.Contains(permission))
                granted.Add(permission);
        }
    }
}

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }

    /// <summary>The activity, with the ad SDK's calls and the build's channel.</summary>
    public class UnityPlayerActivity
    {
        public static bool isRiskUser;
        public static string userId;

        public void IsRiskUser(AndroidJavaProxy callback) { callback.Invoke("callback", new object[] { isRiskUser }); }
        public void SNCCSetUserId(string id) { userId = id; }
        public string getChannelName() { return "无渠道"; }
    }
}

namespace com.huitoos.install
{
    public class Tool
    {
        public static bool lacksPermission(AndroidJavaObject activity)
        {
            return !Permission.HasUserAuthorizedPermission("android.permission.REQUEST_INSTALL_PACKAGES");
        }
    }
}

namespace com.teldalin.game.gzaxx
{
    /// <summary>AES of the text, Base64 out and in, with a key and IV made at random once a run.</summary>
    public class NetAes
    {
        static Aes aes = Aes.Create();

        public static string encrypte(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string decrypte(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }
    }
}
