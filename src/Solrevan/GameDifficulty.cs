/*
 * Two difficulty levels: easy is 0 and hard is 1.
 */
using UnityEngine;
using AudienceNetwork;
using Solrevan;
using DG.Tweening;

namespace Solrevan
{
    public enum GameDifficulty
    {
        easy,
        hard
    }
}
