using UnityEngine;

/// <summary>
/// A comic-style text effect prefab held by Prefabs.
/// </summary>
public class ComicsText : MonoBehaviour
{
}
