/*
 * Marks a method for automatic start-up initialisation and carries an order number, which is read
 * through GetOrder; the constructor also logs a message.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏初始化配置特性  自动初始化
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class GameStartInitAttribute : Attribute
{
    private int Order;
    public GameStartInitAttribute(int order)
    {
        Debug.Log("游戏开始初始化");
        Order = order;
    }
    public int GetOrder
    {
        get
        {
            return Order;
        }
    }
}
