using UnityEngine;

/// <summary>
/// A friendly pilot prefab held by Prefabs.
/// </summary>
public class GoodPilotBase : MonoBehaviour
{
}
