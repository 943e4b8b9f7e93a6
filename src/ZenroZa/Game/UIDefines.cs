/*
 * Compares the current screen's width-to-height ratio against a 1136×640 design resolution, ratio
 * 1.775. Screens at or below that ratio count as narrow, and wider screens count as wide.
 */
using UnityEngine;
using LuaInterface;

namespace ZenroZa.Game
{
    public static class UIDefines
    {
        /// <summary>
        /// 1136 x 640 适配之前的宽，高不变，宽变成1280或更大
        /// </summary>
        public static readonly float StandardWidth = 1136f;
        public static readonly float StandardHeight = 640f;
        public static readonly float InitAspectRatio = StandardWidth / StandardHeight;
        /// <summary>
        /// 获得屏幕分辨率比例。
        /// </summary>
        public static float GetScreenAspectRatio()
        {
            return (float)Screen.width / Screen.height;
        }

        /// <summary>
        /// Example: 1024×768 gives 1.333 and is narrow, while 1280×720 gives 1.778 and is wide.
        /// </summary>
        public static bool IsNarrowScreen()
        {
            return (GetScreenAspectRatio() <= InitAspectRatio);
        }

        public static bool IsWideScreen()
        {
            return (GetScreenAspectRatio() > InitAspectRatio);
        }

        public static void AdapteUIRoot()
        {
        }
    }
}
