using UnityEngine;

public class IF_Image3x1:IF_ElementVisible
{
	public float centerSize;		// Размер центральной части
	public float stretchSize;		// Размер масштабируемой части
	public Rect rect=new Rect();	// Координаты UV
	public float center=0.5f;		// Центр
	
	public override void Init(Vector2 center,Vector2 size,int depth)
	{
		// stretchSize is scaled in place, so every further call to Init multiplies it by
		// UNITS_PER_PIXEL again.
		stretchSize*=UNITS_PER_PIXEL;
		base.Init(center,size,depth);
		Create3x1Mesh(rect,	// координаты UV
			this.center,	// Центр
			centerSize,		// Размер центра
			color,			// Цвет
			(depth-offset)*0.1f,						// Глубина слоя
			new Rect(_center.x-this.size.x*0.5f,_center.y-this.size.y*0.5f,this.size.x,this.size.y),	// Область рендеринга
			stretchSize);	// Размер масштабируемой части
	}
	
	/// <summary>
	/// Moves only one column of vertices so the opposite edge stays fixed: vertices 0-3 when right
	/// is true, otherwise 4-7.
	/// </summary>
	public void SetNewWidth(float value,bool right)
	{
		// Example: a width of 2 and a value of 1.5 shift the moving column by 0.5 toward the fixed
		// edge.
		float distance=_vertices[6].x-_vertices[0].x;
		if(right)
		{
			_vertices[0].x+=distance-value;
			_vertices[1].x+=distance-value;
			_vertices[2].x+=distance-value;
			_vertices[3].x+=distance-value;
		}
		else
		{
			_vertices[4].x-=distance-value;
			_vertices[5].x-=distance-value;
			_vertices[6].x-=distance-value;
			_vertices[7].x-=distance-value;
		}
		AssignMesh();
	}
}
