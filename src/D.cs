/*
 * Wraps Debug.Log behind the static isShow switch; setting it false silences every call through d.
 */
using System;
using UnityEngine;

public class D
{
    static bool isShow = true;
    public static void d(UnityEngine.Object obj)
    {
        if (isShow)
        {
            Debug.Log(obj);
        }
    }

    public static void d(string str)
    {
        if (isShow)
        {
            Debug.Log(str);
        }
    }
}
