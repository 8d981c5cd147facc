using UnityEngine;

/// <summary>
/// A plant's projectile; BasePlant.MakeShot clones the plant's ammo prefab.
/// </summary>
public class BaseAmmo : MonoBehaviour
{
}
