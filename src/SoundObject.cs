using UnityEngine;

/// <summary>
/// Marks the sound object that BaseEnemy and BasePlant add under themselves; its AudioSource
/// plays their clips.
/// </summary>
public class SoundObject : MonoBehaviour
{
}
