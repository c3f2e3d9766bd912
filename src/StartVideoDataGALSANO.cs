/*
 * Clears ADData.isGameBackMap when the object it is attached to starts.
 */
using UnityEngine;

public class StartVideoDataGALSANO : MonoBehaviour
{
	void Start()
	{
		ADData.isGameBackMap = false;
	}
}
