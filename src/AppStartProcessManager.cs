/*
 * Runs a platform-specific list of startup steps one after another and then calls the caller's
 * completion action. Each step gets `Next` as its continuation, so the following step starts only
 * when the current one calls back. Android queues four steps, iOS two, and any other platform one.
 * The queue and the action live in fields, so a new `StratGameProcess` call replaces any run still
 * in flight.
 */
using ZenroZa.Game;
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 游戏启动流程管理
/// </summary>
public class AppStartProcessManager : Singleton<AppStartProcessManager>
{
    Queue<IAppStartProcess> mFuncQueue;

    /// <summary>
    /// Completion callback; it is cleared before it is invoked, so it fires at most once per run.
    /// </summary>
    Action mAction;

    public void StratGameProcess(Action action)
    {
        mAction = action;

        mFuncQueue = new Queue<IAppStartProcess>();

        if (Application.platform == RuntimePlatform.Android)
        {
            mFuncQueue.Enqueue(ExtractTool.Instance);
            mFuncQueue.Enqueue(AppVersionManager.Instance);
            mFuncQueue.Enqueue(ObbResolveLogic.Instance);
            mFuncQueue.Enqueue(ResFileUpdater.Instance);
        }

        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mFuncQueue.Enqueue(AppVersionManager.Instance);
            mFuncQueue.Enqueue(ResFileUpdater.Instance);
        }
        else
        {
            mFuncQueue.Enqueue(AppVersionManager.Instance);
        }
       

        Next();
    }

    void Next()
    {
        if (mFuncQueue != null && mFuncQueue.Count > 0)
        {
            IAppStartProcess obj = mFuncQueue.Dequeue();

            // A null entry ends the chain here: no further step runs and the completion action is
            // not called.
            if (obj != null)
            {
                obj.StartProcess(Next);
            }
        }
        else
        {
            if (mAction != null)
            {
                // Copying and clearing the field first means a repeated `Next` call cannot fire
                // the action twice.
                Action temp = mAction;

                mAction = null;

                temp();
            }
        }
    }
}
