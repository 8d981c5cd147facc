/*
 * Banner position component whose enable and disable handlers do nothing.
 */
using UnityEngine;

public class MobclixBannerPos : MonoBehaviour {
	
	public void OnDisable()
	{
	}
	
	public void OnEnable()
	{
	}
}
