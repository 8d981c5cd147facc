using System;
using UnityEngine;

/// <summary>
/// Sits on the game camera and lets scripts draw after the camera has rendered.
/// </summary>
public class CameraDebug : MonoBehaviour
{
	/// <summary>
	/// Called after each render of the camera.
	/// </summary>
	public static Action onPostRenderCallback;

	public void OnPostRender()
	{
		if (onPostRenderCallback != null) onPostRenderCallback();
	}
}
