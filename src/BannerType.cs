/*
 * Names the two banner placements, bottom and top. HWADBanner declares a nested enum of the same
 * name and uses that one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum BannerType
{
    Bottom,
    Top
}
