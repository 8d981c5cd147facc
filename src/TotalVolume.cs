/*
 * Holds one public float value; Start does nothing.
 */
using UnityEngine;

public class TotalVolume : MonoBehaviour 
{
    public float value;

	public void Start () 
    {
	}
}
