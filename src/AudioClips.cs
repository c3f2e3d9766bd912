/*
 * Pairs an audio clip with a language; Serializable lets Unity store it in Inspector fields.
 */
using DG.Tweening;
using System;
using UnityEngine;

[Serializable]
public struct AudioClips
{
	public Languages.Language language;
	public AudioClip clip;
}
