/*
 * Walk directions left, right, none and inverse, valued 0 to 3 in that order.
 */
using UnityEngine;

namespace Solrevan
{
	public enum WalkDirection
	{
		left,
		right,
		none,
        inverse
	}
}
