/*
 * Declares a MonoBehaviour whose Start and Update callbacks have empty bodies, so it does nothing
 * at runtime.
 */
using UnityEngine;

public class CheckPositionAndReturn : MonoBehaviour 
{
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}
}
