using System;

namespace ZenroZa.Game
{
    /// <summary>
    /// The completion callback is a plain Action, so it carries back no result or error.
    /// </summary>
    public interface IAppStartProcess
    {
        /// <summary>
        /// 游戏初始化流程
        /// </summary>
        /// <param name="action">完成回调</param>
        void StartProcess(Action action);

        /// <summary>
        /// 完成设置
        /// </summary>
        void Complete();
    }
}
