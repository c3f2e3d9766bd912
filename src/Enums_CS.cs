/*
 * Declares small shared interfaces for hiding, showing and indexing items, and a parameterless
 * Callback delegate. The rest are serializable setting enums for image effects such as Dof, bokeh,
 * edge detection, lens flare, bloom, sun shafts and color correction.
 */
using System;

public interface IHideItem
{
	void On_Deactivate();  // погасить элемент, скрыть
}

public interface IIndex
{
	int Index { get; set; }
}

public interface IShowItem
{
	void On_Activate();  // включить элемент, проявить
}

public delegate void Callback();

[Serializable]
public enum DofResolution
{
	High = 2,
	Medium = 3,
	Low = 4
}

[Serializable]
public enum DofBlurriness
{
	Low = 1,
	High = 2,
	VeryHigh = 4
}

/// <summary>
/// These values are bit flags: BackgroundAndForeground, 0x3, equals Background | Foreground.
/// </summary>
[Serializable]
public enum BokehDestination
{
	Background = 0x1,
	Foreground = 0x2,
	BackgroundAndForeground = 0x3
}

[Serializable]
public enum EdgeDetectMode
{
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
	TriangleLuminance = 4
}

[Serializable]
public enum LensflareStyle34
{
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2
}

[Serializable]
public enum TweakMode34
{
	Basic = 0,
	Complex = 1
}

[Serializable]
public enum HDRBloomMode
{
	Auto,
	On,
	Off
}

[Serializable]
public enum BloomScreenBlendMode
{
	Screen = 0,
	Add = 1
}

/// <summary>
/// BackgroundAndForeground takes the value after 1, which is 2.
/// </summary>
[Serializable]
public enum Dof34QualitySetting
{
	OnlyBackground = 1,
	BackgroundAndForeground
}

[Serializable]
public enum SunShaftsResolution
{
	Low = 0,
	Normal = 1,
	High = 2,
}

[Serializable]
public enum ShaftsScreenBlendMode
{
	Screen = 0,
	Add = 1,
}

[Serializable]
public enum ColorCorrectionMode
{
	Simple = 0,
	Advanced = 1,
}
