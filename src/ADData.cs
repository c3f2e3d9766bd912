/*
 * Holds one static flag that lasts across scenes; StartVideoDataGALSANO clears it on start.
 */
using UnityEngine;

public class ADData : MonoBehaviour
{
    public static bool isGameBackMap;
}
