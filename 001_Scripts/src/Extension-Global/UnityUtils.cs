/*
 * Unity's running version and fixed release thresholds as comparable integers; 2018.1 encodes as
 * 2018100.
 */
using UnityEngine;

namespace PelreLia
{
    public static class UnityUtils
    {
        public static int versionInt = VersionUtils.VersionStringToInt(Application.unityVersion);
        public static int v2017_2 = VersionUtils.VersionStringToInt("2017.2");
        public static int v2018_1 = VersionUtils.VersionStringToInt("2018.1");
        public static int v2019_1 = VersionUtils.VersionStringToInt("2019.1");
    }
}
