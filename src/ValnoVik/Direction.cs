/*
 * Flag directions combine with |; for example, Top | Left is 3 and all four together are 15.
 */
using System;
using UnityEngine;

namespace ValnoVik
{
    [Flags]
    public enum Direction
    {
        None = 0, Top = 1, Left = 2, Bottom = 4, Right = 8
    }
}
