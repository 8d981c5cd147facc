/*
 * Sets the UI and font material textures from Resources, choosing names by screen size and region.
 * Clear sets them back to null so that the next Init loads them again.
 */
using UnityEngine;

[System.Serializable]
public class RetinaResourceItem
{
	public Material mat;
	public string[] textureNames;
}

public class RetinaResource : MonoBehaviour {

	public RetinaResourceItem[] list;
	public Material[] fontMaterials;
	public string[] fontTextureNames;

	public void Init()
	{
		Debug.Log("RetinaResource:Init");
		// A screen with its larger side above 1024 uses name slot 1 in each list, and any other
		// uses slot 0.
		bool retina=Mathf.Max(Screen.width,Screen.height)>1024;
		
		// Загрузить текстуры ui
		foreach(RetinaResourceItem item in list)
		{
			
			// Materials that already have a texture are left as they are, so calling Init twice
			// does not reload them.
			if(item.mat.mainTexture==null)
			{
				item.mat.mainTexture=(Texture)Resources.Load(item.textureNames[retina?1:0]);
			}
		}
		// Загрузить текстуры шрифтов
		if(fontMaterials[1].mainTexture==null)
		{
			fontMaterials[1].mainTexture=(Texture)Resources.Load(fontTextureNames[retina?1:0]);
		}
		if(fontMaterials[0].mainTexture==null)
		{
			// In the Asia case font material 0 gets its own texture from name slot 2; otherwise it
			// shares the texture of font material 1.
			if(InterfaceAPvDZ.isAsia)
			{
				fontMaterials[0].mainTexture=(Texture)Resources.Load(fontTextureNames[2]);
			}
			else
			{
				fontMaterials[0].mainTexture=fontMaterials[1].mainTexture;
			}
		}
		
		// Only the eighth item's material gets a texture scale, so list needs at least eight
		// items.
		list[7].mat.mainTextureScale=new Vector2(1,0.75f);
	}
	
	public void Clear()
	{
		Debug.Log("RetinaResource:Clear");
		foreach(RetinaResourceItem item in list)
		{
			// Drops each reference so that the next Init's null check loads the texture again.
			item.mat.mainTexture=null;
		}
		// Удалить текстуры шрифтов
		fontMaterials[0].mainTexture=fontMaterials[1].mainTexture=null;
	}
}
