using UnityEngine;

public class IF_Image3x3:IF_ElementVisible
{
	public Rect rect=new Rect();				// Координаты UV
	public Vector2 center=0.5f*Vector2.one;		// Центр
	public Vector2 centerSize=Vector2.zero;		// Размер центра
	public Vector2 stretchSize=Vector2.zero;	// Размер масштабируемой части
	
	public override void Init(Vector2 center,Vector2 size,int depth)
	{
		// Scaled in place before the mesh is built, so a repeated Init scales it again.
		stretchSize*=UNITS_PER_PIXEL;
		base.Init(center,size,depth);
		// A non-hollow 3x3 mesh whose centre patch is sized by centerSize.
		Create3x3Mesh(rect,		// координаты UV
			this.center,		// Центр
			centerSize,			// Размер центра
			color,				// Цвет
			(depth-offset)*0.1f,						// Глубина слоя
			new Rect(_center.x-this.size.x*0.5f,_center.y-this.size.y*0.5f,this.size.x,this.size.y),	// Область рендеринга
			stretchSize,		// Размер масштабируемой части
			false);				// Полый?
	}
}
