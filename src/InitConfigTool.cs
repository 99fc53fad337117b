/*
 * Calls, by reflection, every static method in this assembly that carries a given attribute, and
 * passes each the same arguments; two such marker attributes are defined here.
 */
using System;
using System.Reflection;

/// <summary>
/// 服务器配置初始化特性
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class InitConfigAttribute : Attribute
{
}

/// <summary>
/// 每日重置特性
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class DailyResetAttribute : Attribute
{
}

public static class InitConfigTool
{
    /// <summary>
    /// 调用所有带该特性的静态方法
    /// </summary>
    public static void Init(Type attribute, params object[] args)
    {
        foreach (Type type in typeof(InitConfigTool).Assembly.GetTypes())
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Each marked method must accept args as given, or Invoke throws; GetMethods gives
                // no set order.
                if (method.IsDefined(attribute, false))
                    method.Invoke(null, args);
            }
        }
    }
}
