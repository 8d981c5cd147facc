using UnityEngine;

/// <summary>
/// A boss prefab held by Prefabs.
/// </summary>
public class DefaultBoss : MonoBehaviour
{
}
