using UnityEngine;

/// <summary>
/// A speech bubble over a figure: a text at a world position that hides itself when its time
/// runs out (the clock stops while the game is paused).
/// </summary>
public class BubleText : MonoBehaviour
{
	const float DEFAULT_TIME = 2.0f;

	private float _time;

	public static BubleText Create(Vector3 position, string text, bool isBig)
	{
		return Create(position, text, isBig, DEFAULT_TIME);
	}

	/// <summary>
	/// Shows text centred at position, in the big font when isBig, for time seconds.
	/// </summary>
	public static BubleText Create(Vector3 position, string text, bool isBig, float time)
	{
		GameObject go = new GameObject("BubleText");
		go.transform.position = position;

		IF_Text label = go.AddComponent<IF_Text>();
		label.material = Prefabs.textMaterial;
		label.isBig = isBig;
		label.align = IF_ANCHOR.MiddleCenter;
		label.text = text;
		label.Init(Vector2.zero, Vector2.zero, 0);

		BubleText buble = go.AddComponent<BubleText>();
		buble._time = time;
		return buble;
	}

	public void Update()
	{
		if (GameLogic.isPause) return;
		_time -= Time.deltaTime;
		if (_time <= 0f) Hide();
	}

	/// <summary>
	/// Removes the bubble.
	/// </summary>
	public void Hide()
	{
		Destroy(gameObject);
	}
}
