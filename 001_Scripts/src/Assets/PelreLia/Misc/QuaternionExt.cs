/*
 * Holds a quaternion with all four components zero, unlike Quaternion.identity.
 */
using UnityEngine;

namespace PelreLia
{

    public static class QuaternionExt
    {

        public static Quaternion zero = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);

    }

}
