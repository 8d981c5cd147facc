using UnityEngine;

/// <summary>
/// A parachute drop prefab held by Prefabs.
/// </summary>
public class Parachute : MonoBehaviour
{
}
