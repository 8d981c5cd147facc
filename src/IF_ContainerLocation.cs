using UnityEngine;

public class IF_ContainerLocation:IF_Container
{
	public IF_ButtonColor1x1[] locationButtons;
	public IF_ImageMulti1x1[] locationLocks;
	public IF_Text[] captionNumber;

	public IF_Image1x1[] points;
	
	private bool _wasMove=false;		// Был ли сдвиг?
	private Vector2 _oldPosition=Vector2.zero;	// Предыдущая позиция курсора
	
	private float _target=-100;
	private float _oldDir;
	
	public void OnEnable()
	{
		// Skipped when size.y is above 10.
		if(size.y>10)return;
		// Each location page is 5.12 units wide; page n sits at x = -5.12*n.
		transform.localPosition=new Vector3(-5.12f*GameLogic.curentLocationNumber,transform.localPosition.y,0);
		// && binds tighter than ||, so the lite condition applies only to the level-6 check.
		if(APvDZ_Progress.GetLevelPoints(0,14)>0||APvDZ_Progress.GetLevelPoints(0,6)>0
			&&APvDZ_Platform.isLite&&!Upgrade.WasUnlocked())
		{
			locationLocks[1].SetIndex(0);
			locationButtons[1].SetDisable(false);
		}
		else
		{
			locationLocks[1].SetIndex(1);
			locationButtons[1].SetDisable(true);
		}
		if(APvDZ_Progress.GetLevelPoints(1,14)>0||APvDZ_Progress.GetLevelPoints(0,6)>0
			&&APvDZ_Platform.isLite&&!Upgrade.WasUnlocked())
		{
			locationLocks[2].SetIndex(0);
			locationButtons[2].SetDisable(false);
		}
		else
		{
			locationLocks[2].SetIndex(1);
			locationButtons[2].SetDisable(true);
		}
		for(int i=0;i<3;i++)
		{
			int num=GameLogic.GetCurentLevelNumber(i);
			// With the counter at 0, a cleared level 15 shows 15, or in the lite build a cleared
			// level 7 shows 7.
			if(num==0)
			{
				if(!APvDZ_Platform.isLite||Upgrade.WasUnlocked())
				{
					if(APvDZ_Progress.GetLevelPoints(i,14)>0)num=15;
				}
				if(APvDZ_Platform.isLite&&!Upgrade.WasUnlocked())
				{
					if(APvDZ_Progress.GetLevelPoints(i,6)>0)num=7;
				}
			}
			captionNumber[i].SetText(num.ToString()+"/15");
		}
	}

	// Есть ли попадание курсора в прямоугольник?
	// position - позиция курсора
	public override bool HitTest(Vector2 position)
	{
		// Only the vertical position is tested, so the whole strip width counts as a hit.
		if(Mathf.Abs(transform.position.y-_center.y-position.y)<size.y*.5f)return true;
		return false;
	}
	
	// Нажатие кнопки в указанной позиции
	public override InputElementBase Press(Vector2 position)
	{
		// Попадание по кнопке?
		if(HitTest(position)&&_target<0)
		{	// Запомнить координаты указателя
			_oldPosition=position;
			// Сдвига ещё не было
			_wasMove=false;
			// Вернуть указатель на себя
			return this;
		}
		return null;
	}
	
	// Перемещение, если вернулось true - перемещение обработано в элементе и не нужно обрабатывать в старших элементах
	public override bool Move(Vector2 position)
	{
		if(CanProcess())
		{
			// Сдвигали
			if(_wasMove||Mathf.Abs((_oldPosition-position).x)>5*InputManager.pixelSize)
			{	// Переместить
				float deltaX=_oldPosition.x-position.x;
				if(deltaX!=0)_oldDir=Mathf.Sign(deltaX);
				transform.localPosition=new Vector3(Mathf.Clamp(transform.localPosition.x-deltaX,-15.36f,0),transform.localPosition.y,0);
				// Запомнить последние координаты
				_oldPosition=position;
				// Был сдвиг
				_wasMove=true;
			}
			return true;
		}
		return false;
	}
	
	// Отпускание указателя над кнопкой
	public override void Release(Vector2 position,Vector2 speed)
	{
		// Сдвига небыло - необходимо передавать событие
		if(!_wasMove)
		{
			// Taps beyond ±3.32 page to the next or previous location instead of pressing a
			// button.
			if(position.x>3.32f)
			{
				// Example: at x=-5.12 rounding gives -1, so the target is 10.24 (the next page);
				// targets outside the range cancel.
				_target=-(Mathf.Round(transform.localPosition.x/5.12f)-1)*5.12f;
				if(_target>15.36f)_target=-100;
			}
			else if(position.x<-3.32f)
			{
				_target=-(Mathf.Round(transform.localPosition.x/5.12f)+1)*5.12f;
				if(_target<0)_target=-100;
			}
			else
			{
				IF_ButtonColor1x1 button=(IF_ButtonColor1x1)base.Press(_oldPosition);
				if(button!=null)
				{
					Debug.Log(button.gameObject.name);
					button.Release(_oldPosition,Vector2.zero);
				}
			}
		}
		// Была сдвиг
		else
		{
			// Snaps to the page boundary in the direction of the last drag step.
			if(_oldDir<0)_target=-Mathf.Ceil(transform.localPosition.x/5.12f)*5.12f;
			else _target=-Mathf.Floor(transform.localPosition.x/5.12f)*5.12f;
		}
		base.Release(position,speed);
	}

	public void Update()
	{
		// Slides 20 units per second toward -_target and stops exactly on it; the frame after,
		// at the target, ends the slide and sets the current location.
		if(_target>=0)
		{
			float dist=transform.localPosition.x+_target;
			float curp=transform.localPosition.x;
			if(dist>0)
			{
				curp-=Time.deltaTime*20;
				if(curp<=-_target)
				{
					curp=-_target;
				}
			}
			else if(dist<0)
			{
				curp+=Time.deltaTime*20;
				if(curp>=-_target)
				{
					curp=-_target;
				}
			}
			else
			{
				_target=-100;
				GameLogic.curentLocationNumber=(int)(-transform.localPosition.x/5.12f);
			}
			transform.localPosition=new Vector3(curp,transform.localPosition.y,0);
		}
		for(int i=0;i<4;i++)
		{
			// Point i is white only when the strip is within 0.1 of page i. Example: at x=-5.12,
			// point 1 is 1 and the others are 0.
			float point=Mathf.Max(1-(i+transform.localPosition.x/5.12f),0);
			if(Mathf.Abs(point-1)>=0.1f)point=0;
			points[i].SetColor(point*Color.white+(1-point)*new Color(0xa3/255.0f,0xb5/255.0f,0xba/255.0f));
		}
	}
}
