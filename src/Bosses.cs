/*
 * Lists the identifiers for bosses, heroes and boxes; each enum counts from 0 in the order shown.
 */
using UnityEngine;

public enum Bosses
{
	LavaMonster,
	WaterMonster,
	StoneMonster,
	FireMonster,
	IceMonster
}

public enum Heroes
{
	SuperHippa,
	HippaBetman,
	SpiderHippa,
	IronHippa,
	HippaHulk
}

public enum BoxesId
{
	FromSky,
	OnGround,
}
