/*
 * Drives one expandable shop entry. Init picks the ShopDesc record and the lock, sold-out, arrow
 * and icon frames from index and upgrade state, then starts the entry collapsed to smallSize.
 * OnEnableM redoes that state check each time the shop is shown or an upgrade is bought. Click
 * switches between collapsed and expanded by moving the mesh's lower vertex rows, swapping the UV
 * rect and setting isSmall, which IF_ContainerShop reads for layout. HitTest, Press and PressIn
 * decide which touches reach the entry and its children.
 */
using UnityEngine;

// Окно
public class IF_ButtonShop:IF_ButtonColor3x3
{
	/// <summary>
	/// UV region used while collapsed; disabledRect replaces it for locked or sold-out entries, and
	/// the expanded look uses rect.
	/// </summary>
	public Rect inactiveRect;
	public Rect disabledRect;
	
	public IF_ImageMulti1x1 icon;	// Иконка
	public IF_Text caption;		// Заголовок
	public IF_Text description;		// Описание
	public IF_Text descriptionFull;		// Описание
	public IF_Text price;			// Цена
	public IF_ImageMulti1x1 arrow;	// Стрелка
	public IF_ImageMulti1x1 locked;	// Заблокировано
	public IF_ButtonColor3x1 button;	// Кнопка покупки
	public IF_Text buttonText;	// Текст кнопки покупки
	public IF_ImageMulti1x1 soldOut;// Лимит выбран
	
	public float isSmall;			// 1 when expanded, 0 when small
	public float smallSize=94;		// Уменьшенный размер
	public int index=-1;			// Индекс
	private bool _isSmall=true;		// Уменьшен?
	
	// улуч растений для каждой характеристики
	public static int[] ue_list=new int[]{0,1,5,3,4,2,6};
	
	/// <summary>
	/// Init must run once before OnEnableM, because smallSize is scaled here in place.
	/// </summary>
	public override void Init (Vector2 center, Vector2 size, int depth)
	{
		if(index<7)
		{
			// Entries below 7 use two ShopDesc records each, the second one once the upgrade is
			// bought; index 3 with value 1 gives descIndex 7.
			int descIndex=this.index*2;
			int upgradeIndex=ue_list[this.index];
			int value=Upgrade.GetValue((UPGRADE_ENTITY)upgradeIndex);
			// A negative value marks the upgrade as unavailable (locked); otherwise it picks the
			// icon frame.
			if(value>=0)icon.index=value;
			if(value>0)
			{
				descIndex++;
				// A value above 1 means the upgrade has no further level, so it shows as sold out.
				if(value>1)
				{
					soldOut.index=1;
					arrow.index=2;
				}
			}
			else if(value<0)
			{
				locked.index=0;
				arrow.index=2;
			}
			price.text=ShopDesc.list[descIndex].price;
			string[] lines=ShopDesc.list[descIndex].description[(int)Localization_APvDZ.language].Split(new char[]{'\n'});
			caption.text=lines[0];
			description.text=lines[1];
			string desc=lines[2];
			for(int i=3;i<lines.Length;i++)
			{
				desc+="\n"+lines[i];
			}
			descriptionFull.text=desc;
			// Shrinks the height by 32 for each line fewer than six: 5 lines take off 32, 6 take
			// off 0, 7 add 32.
			this.size.y-=32*(4-lines.Length+2);
			stretchSize.y-=32*(4-lines.Length+2);
		}
		else if(index<26)
		{
			// Entries 7 to 25 read ShopDesc at index+7 (10 reads 17), which comes after the 0 to
			// 13 records used by the first seven entries.
			price.text=ShopDesc.list[index+7].price;
			string[] lines=ShopDesc.list[index+7].description[(int)Localization_APvDZ.language].Split(new char[]{'\n'});
			caption.text=lines[0];
			description.text=lines[1];
			if(descriptionFull!=null)
			{
				string desc=lines[2];
				for(int i=3;i<lines.Length;i++)
				{
					desc+="\n"+lines[i];
				}
				descriptionFull.text=desc;
			}
			this.size.y-=32*(4-lines.Length+2);
			stretchSize.y-=32*(4-lines.Length+2);
			if(index<13)
			{
				// Integer division pairs the entries: 7 and 8 check spec 2, 9 and 10 spec 1, 11
				// and 12 spec 0.
				locked.SetIndex(Upgrade.GetSpec(2-(index-7)/2)<0?0:1);
			}
			else if(index==13)
			{
				locked.SetIndex(Upgrade.GetSpec(0)<0||Upgrade.GetSpec(1)<0||Upgrade.GetSpec(2)<0?0:1);
			}
		}
		else
		{
			// Entries from 26 on read ShopDesc at their own index.
			price.text=ShopDesc.list[index].price;
			string[] lines=ShopDesc.list[index].description[(int)Localization_APvDZ.language].Split(new char[]{'\n'});
			caption.text=lines[0];
			description.text=lines[1];
			if(descriptionFull!=null)
			{
				string desc=lines[2];
				for(int i=3;i<lines.Length;i++)
				{
					desc+="\n"+lines[i];
				}
				descriptionFull.text=desc;
			}
			this.size.y-=32*(4-lines.Length+2);
			stretchSize.y-=32*(4-lines.Length+2);
			if(index==26)
			{
				if(APvDZ_Progress.GetLevelPoints(0,2)<=0)
				{
					locked.SetIndex(0);
				}
				else
				{
					locked.SetIndex(1);
					bool upgradeLeft=false;
					// Sold out only when all seven upgrade entities 0 to 6 have reached 2 or more.
					for(int i=0;i<7;i++)
					{
						if(Upgrade.GetValue((UPGRADE_ENTITY)i)<2)
						{
							upgradeLeft=true;
							break;
						}
					}
					if(!upgradeLeft)
					{
						soldOut.index=1;
						arrow.index=2;
					}
				}
			}
		}
		// The mesh vertices exist only after base.Init, so SetSize and SetRectUV must follow it.
		base.Init (center, size, depth);
		smallSize *=UNITS_PER_PIXEL;
		if(descriptionFull!=null)descriptionFull.renderer.enabled=false;
		SetSize(smallSize);
		// Entries 14 to 25 ignore Click and never expand, so only they keep the buy button active;
		// the rest hide it until expanded.
		if(index<14||index>25)
		{
			button.SetDisable(true);
			buttonText.renderer.enabled=false;
		}
		SetRectUV(inactiveRect);
	}
	
	/// <summary>
	/// Splits rect into four corner regions from the center and centerSize fractions and writes
	/// them to parts 0, 4, 8 and 12. With center.x 0.5 and centerSize.x 0.2, each left and right
	/// region is 0.4 of the width.
	/// </summary>
	void SetRectUV(Rect rect)
	{
		Rect part=rect;
		
		part.width*=center.x-centerSize.x*0.5f;
		part.height*=center.y-centerSize.y*0.5f;
		Set1x1MeshPartUV(part,0);
		
		part=rect;
		
		part.width*=1-(center.x+centerSize.x*0.5f);
		part.x=rect.xMax-part.width;
		part.height*=center.y-centerSize.y*0.5f;
		Set1x1MeshPartUV(part,4);
		
		part=rect;
		
		part.width*=center.x-centerSize.x*0.5f;
		part.height*=1-(center.y+centerSize.y*0.5f);
		part.y=rect.yMax-part.height;
		Set1x1MeshPartUV(part,8);
		
		part=rect;
		
		part.width*=1-(center.x+centerSize.x*0.5f);
		part.x=rect.xMax-part.width;
		part.height*=1-(center.y+centerSize.y*0.5f);
		part.y=rect.yMax-part.height;
		Set1x1MeshPartUV(part,12);
		AssignMesh();
	}
	
	/// <summary>
	/// Called by IF_ContainerShop on enable and after each upgrade to redo lock, sold-out, price
	/// and text state.
	/// </summary>
	public void OnEnableM()
	{
		// Runs only when smallSize is 1 or less, which depends on the UNITS_PER_PIXEL scaling in
		// Init.
		if(smallSize>1)return;
		// While hint 4 is shown, entry 0 is forced open; otherwise any open entry is collapsed.
		if(index==0&&((InterfaceAPvDZ)InputManager.Interface).specHint[4].renderer.enabled)
		{
			if(_isSmall)
			{
				Click();
			}
		}
		else if(!_isSmall)Click();
		// Resets to the inactive look first; the branches below switch to disabledRect when
		// needed.
		SetRectUV(inactiveRect);

		if(index<7)
		{
			int descIndex=this.index*2;
			int upgradeIndex=ue_list[this.index];
			// Clears earlier sold-out, arrow and lock frames so a state that has since changed
			// does not remain.
			soldOut.SetIndex(0);
			arrow.SetIndex(0);
			locked.SetIndex(1);
			int value=Upgrade.GetValue((UPGRADE_ENTITY)upgradeIndex);
			if(value>=0)icon.SetIndex(value);
			if(value>0)
			{
				descIndex++;
				if(value>1)
				{
					soldOut.SetIndex(1);
					arrow.SetIndex(2);
					SetRectUV(disabledRect);
				}
			}
			else if(value<0)
			{
				locked.SetIndex(0);
				arrow.SetIndex(2);
				SetRectUV(disabledRect);
			}
			price.SetText(ShopDesc.list[descIndex].price);
			string[] lines=ShopDesc.list[descIndex].description[(int)Localization_APvDZ.language].Split(new char[]{'\n'});
			caption.SetText(lines[0]);
			description.SetText(lines[1]);
			string desc=lines[2];
			for(int i=3;i<lines.Length;i++)
			{
				desc+="\n"+lines[i];
			}
			if(descriptionFull!=null)descriptionFull.SetText(desc);
		}
		else if(index<13)
		{
			if(Upgrade.GetSpec(2-(index-7)/2)<0)
			{
				locked.SetIndex(0);
				SetRectUV(disabledRect);
				arrow.SetIndex(2);
			}
			else
			{
				locked.SetIndex(1);
				arrow.SetIndex(0);
			}
		}
		else if(index==13)
		{
			if(Upgrade.GetSpec(0)<0||Upgrade.GetSpec(1)<0||Upgrade.GetSpec(2)<0)
			{
				locked.SetIndex(0);
				SetRectUV(disabledRect);
				arrow.SetIndex(2);
			}
			else
			{
				locked.SetIndex(1);
				arrow.SetIndex(0);
			}
		}
		else if(index==26)
		{
			if(APvDZ_Progress.GetLevelPoints(0,2)<=0)
			{
				locked.SetIndex(0);
				SetRectUV(disabledRect);
				arrow.SetIndex(2);
			}
			else
			{
				locked.SetIndex(1);
				bool upgradeLeft=false;
				for(int i=0;i<7;i++)
				{
					if(Upgrade.GetValue((UPGRADE_ENTITY)i)<2)
					{
						upgradeLeft=true;
						break;
					}
				}
				if(!upgradeLeft)
				{
					soldOut.SetIndex(1);
					arrow.SetIndex(2);
					SetRectUV(disabledRect);
				}
				else
				{
					soldOut.SetIndex(0);
					arrow.SetIndex(0);
				}
			}
		}
		else if(index==27)
		{
			if(Upgrade.IsAddDamage())
			{
				soldOut.SetIndex(1);
				arrow.SetIndex(2);
				SetRectUV(disabledRect);
			}
			else
			{
				soldOut.SetIndex(0);
				arrow.SetIndex(0);
			}
		}
		else if(index>13&&index<=18)
		{
			price.SetText(ShopDesc.list[index+7].price);
		}
	}
	
	/// <summary>
	/// Moves vertices 8 to 15 so they sit value below vertex 1; with a current distance of 2 and
	/// value 0.94, they move up by 1.06.
	/// </summary>
	private void SetSize(float value)
	{
		float distance=_vertices[1].y-_vertices[8].y;
		_vertices[8].y+=distance-value;
		_vertices[9].y+=distance-value;
		_vertices[10].y+=distance-value;
		_vertices[11].y+=distance-value;
		_vertices[12].y+=distance-value;
		_vertices[13].y+=distance-value;
		_vertices[14].y+=distance-value;
		_vertices[15].y+=distance-value;
		AssignMesh();
	}
	
	// Клик
	public override void Click()
	{
		// Entries 14 to 25 never expand or collapse and do not trigger the base click.
		if(index>13&&index<26)return;
		// Увеличить / уменьшить
		if(_isSmall)
		{
			_isSmall=false;
			
			button.SetDisable(false);
			buttonText.renderer.enabled=true;
			if(descriptionFull!=null)descriptionFull.renderer.enabled=true;
			arrow.SetIndex(1);
			SetSize(size.y);
			isSmall=1;
			SetRectUV(rect);
		}
		else
		{
			_isSmall=true;
			
			button.SetDisable(true);
			buttonText.renderer.enabled=false;
			if(descriptionFull!=null)descriptionFull.renderer.enabled=false;
			arrow.SetIndex(0);
			SetSize(smallSize);
			isSmall=0;
			SetRectUV(inactiveRect);
		}
		// Бибикнуть
		base.Click();
	}
	
	// Есть ли попадание курсора в прямоугольник?
	// position - позиция курсора
	public override bool HitTest(Vector2 position)
	{
		// test is the entry center minus the cursor, so a positive y means the cursor is below the
		// center.
		Vector2 test=new Vector2(transform.position.x+_center.x,transform.position.y-_center.y)-position;
		if(test.x<size.x*0.5f&&test.x>-size.x*0.5f
			&&test.y<size.y*0.5f-(_isSmall?size.y-smallSize:0)&&test.y>-size.y*0.5f)return true;
		return false;
	}
	
	// Нажатие кнопки в указанной позиции
	public override InputElementBase Press(Vector2 position)
	{
		// Locked or sold-out entries, or any entry while hint 4 is shown, take no press.
		if(locked.index==0||soldOut!=null&&soldOut.index==1
			||((InterfaceAPvDZ)InputManager.Interface).specHint[4].renderer.enabled)return null;
		return base.Press(position);
	}
	
	// Нажатие кнопки в указанной позиции
	public InputElementBase PressIn(Vector2 position)
	{
		foreach(Transform t in transform)
		{
			InputElementBase element=t.GetComponent<InputElementBase>();
			if(element!=null)
			{
				element=element.Press(position);
				if(element!=null)return element;
			}
		}
		return null;
	}
}
