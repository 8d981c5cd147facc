using UnityEngine;

public class IF_Image3x3Hole:IF_ElementVisible
{
	public Rect rect=new Rect();						// Координаты UV
	public Vector2 center=0.5f*Vector2.one;				// Центр
	public Vector2 stretchSize=Vector2.zero;			// Размер масштабируемой части
	
	public override void Init(Vector2 center,Vector2 size,int depth)
	{
		// Scaled in place, as in the other stretchable images.
		stretchSize*=UNITS_PER_PIXEL;
		base.Init(center,size,depth);
		// A zero centre with the hollow flag builds a frame with no middle patch.
		Create3x3Mesh(rect,		// координаты UV
			this.center,		// Центр
			Vector2.zero,		// Размер центра
			color,				// Цвет
			(depth-offset)*0.1f,						// Глубина слоя
			new Rect(_center.x-this.size.x*0.5f,_center.y-this.size.y*0.5f,this.size.x,this.size.y),	// Область рендеринга
			stretchSize,		// Размер масштабируемой части
			true);				// Полый?
	}
}
