using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fertilizer on the field, which the enemies are after. The live ones are kept in a list; the
/// level's count is the most that have been live at once since the field was last empty of them
/// (a level places all of its fertilizers at its start).
/// </summary>
public class Fertilizer : MonoBehaviour
{
	static List<Fertilizer> _all = new List<Fertilizer>();
	static int _levelCount = 0;

	public void Awake()
	{
		if (_all.Count == 0) _levelCount = 0;
		_all.Add(this);
		_levelCount = Mathf.Max(_levelCount, _all.Count);
	}

	public void OnDestroy()
	{
		_all.Remove(this);
	}

	/// <summary>
	/// How many fertilizers are live.
	/// </summary>
	public static int GetCount()
	{
		return _all.Count;
	}

	/// <summary>
	/// Some of the level's fertilizers have been lost.
	/// </summary>
	public static bool CanRestore()
	{
		return _all.Count < _levelCount;
	}
}
