using UnityEngine;

/// <summary>
/// A plant kind; BasePlant tells the kinds apart by type.
/// </summary>
public class Peas : BasePlant
{
}
