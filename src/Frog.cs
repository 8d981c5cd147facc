using UnityEngine;

/// <summary>
/// The frog prefab held by Prefabs.
/// </summary>
public class Frog : MonoBehaviour
{
}
