/*
 * Static flags describing the running platform, computed once from Application when the class is
 * first initialised and never refreshed by this code.
 */
using UnityEngine;

namespace PelreLia
{

    public sealed class Platform
    {

        public static RuntimePlatform current = Application.platform;
        public static bool isWindows =
            (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WSAPlayerARM ||
            Application.platform == RuntimePlatform.WSAPlayerX64 ||
            Application.platform == RuntimePlatform.WSAPlayerX86);
        public static bool isMac = Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor;
        public static bool isWebPlayer = Application.platform == RuntimePlatform.WebGLPlayer;
        /// <summary>
        /// Mobile is checked before console, and console before WebGL; a platform that matches none
        /// of them is Desktop.
        /// </summary>
        public static PlatformType type = Application.isMobilePlatform ? PlatformType.Mobile : (Application.isConsolePlatform ? PlatformType.Console : (isWebPlayer ? PlatformType.Web : PlatformType.Desktop));

    }

}
