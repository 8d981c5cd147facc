using UnityEngine;

public class IF_ImageMulti1x1:IF_ElementVisible
{
	public Rect[] rect;	// Координаты UV
	public int index;	// Индекс (выбирает текущие координаты из массива rect)
	
	public override void Init(Vector2 center,Vector2 size,int depth)
	{
		base.Init(center,size,depth);
		// index must be a valid position in rect, or this throws.
		Create1x1Mesh(rect[index],		// Координаты UV
			color,						// Цвет
			(depth-offset)*0.1f,						// Глубина слоя
			new Rect(_center.x-this.size.x*0.5f,_center.y-this.size.y*0.5f,this.size.x,this.size.y));		// Область рендеринга
	}
	
	// Назначить индекс элементу
	public void SetIndex(int value)
	{
		index=value;
		// Only the UVs of mesh part 0 change; AssignMesh pushes them to the mesh.
		Set1x1MeshPartUV(rect[index],0);
		AssignMesh();
	}
}
