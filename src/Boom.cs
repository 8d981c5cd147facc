using UnityEngine;

/// <summary>
/// An explosion effect prefab held by Prefabs.
/// </summary>
public class Boom : MonoBehaviour
{
}
