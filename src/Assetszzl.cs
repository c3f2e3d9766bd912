/*
 * Holds a single static flag that can be read without an instance.
 */
using UnityEngine;

public static class Assetszzl
{
    public static bool isPlayPage;
}
