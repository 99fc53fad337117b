/*
 * Defines the saved task data and counts progress toward it. RefreshTask adds an amount to each
 * condition whose sign matches, over the main-line and daily tables; RefreshAllTask adds nothing
 * but puts every table task into the saved lists. Tasks come from GameDataManager's getters by
 * table id, and each pass ends by saving GameTaskModel through JsonTool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameTaskModel
{
    /// <summary>
    /// 主线任务
    /// </summary>
    public List<Task> principalTask = new List<Task>();

    /// <summary>
    /// 每日任务
    /// </summary>
    public List<Task> everydayTask = new List<Task>();

    /// <summary>
    /// 每天十次任务计数
    /// </summary>
    public Task TenEveryTask;
}

public class Task
{
    public int id;
    public string describe;
    public List<TaskCondition> condition;
    public float awardGold;
    public int hbMoney;
}

public class TaskCondition
{
    public string conditionSign;
    public int targetAmount;

    /// <summary>
    /// 已完成数量
    /// </summary>
    public int currentAmount;
}

/// <summary>
/// 任务表的一行
/// </summary>
public class TaskTest
{
    public string describe;
    public float awardGold;
    public int hbMoney;
    public int play_target_num;
    public int turntable_target_num;
    public int adv_target_num;
}

public class TaskArgs
{
    public string sign;
    public int amount;
}

public class TaskManager : MonoBehaviour
{
    /// <summary>
    /// 该条件的任务累计进度
    /// </summary>
    public void RefreshTask(TaskArgs args)
    {
        Refresh(args);
    }

    /// <summary>
    /// 刷新所有任务
    /// </summary>
    public void RefreshAllTask()
    {
        Refresh(null);
    }

    private void Refresh(TaskArgs args)
    {
        GameDataManager gameDataManager = UnityDoDesSingle<GameDataManager>.Get;
        Refresh(gameDataManager.GameTaskModel.principalTask, Config.PrincipalTaskDic, gameDataManager.GetPrincipalTaskModel, args);
        Refresh(gameDataManager.GameTaskModel.everydayTask, Config.EverydayTaskDic, gameDataManager.GetEverydayTaskModel, args);
        JsonTool.Save(gameDataManager.GameTaskModel);
    }

    private void Refresh(List<Task> tasks, Dictionary<int, TaskTest> taskDic, Func<int, Task> getTask, TaskArgs args)
    {
        foreach (int id in taskDic.Keys)
        {
            Task task = getTask(id);
            // With null args every task is kept; otherwise only a task with a matching condition
            // is, so a sign that matches nothing leaves the lists as they were.
            bool keep = args == null;
            foreach (TaskCondition condition in task.condition)
            {
                if (args != null && condition.conditionSign == args.sign)
                {
                    // No cap at targetAmount: a play amount of 1 takes main-line task 1 from 0 to
                    // 1 of 10, and later calls count on past 10.
                    condition.currentAmount += args.amount;
                    keep = true;
                }
            }
            // Task does not override Equals, so Contains compares references: the getter must
            // return the instance already listed, or a second copy is added.
            if (keep && !tasks.Contains(task))
                tasks.Add(task);
        }
    }
}
