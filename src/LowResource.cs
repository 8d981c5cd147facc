using UnityEngine;

// Текстурный элемент
[System.Serializable]
public class TextureItem
{
	public Texture texture;		// Текстура
	public int maxTextureSize;	// Максимальный размер текстуры
}

[System.Serializable]
public class LowResource : MonoBehaviour {

	/// <summary>
	/// Holds inspector data only; this class has no behaviour.
	/// </summary>
	public TextureItem[] list;	// Текстуры
	public Prefabs prefabs;		// Префабы
	public BasePlant[] plantPrefabs;			// Префабы растений
	public BaseEnemy[] enemyPrefabs;			// Префабы врагов
	public bool[] plantPrefabsCheck;			// Выбранные префабы
	public bool[] enemyPrefabsCheck;			// Выбранные префабы
}
