using UnityEngine;

// Контейнер окон магазина
public class IF_ContainerShop:IF_Container
{
	public IF_ButtonShop[] list;		// Элементы окон
	public Transform pos;				// Ползунок полосы прокрутки
	/// <summary>
	/// Row to expand on enable; reset to -1 on disable.
	/// </summary>
	public int clck=-1;
	
	private IF_ElementSized _scroller;	// Полоска скролла
	public float offsetList;			// Смещение списка

	private bool _isScrolling=false;	// Полоска скроллинга нажата?
	private float _speed=0;				// Cкорость перемещения
	private bool _wasMove=false;		// Был ли сдвиг?
	private IF_ButtonShop _expanded;			// Развёрнутый элемент
	private Vector2 _oldPosition=Vector2.zero;	// Предыдущая позиция курсора
	
	public override void Init(Vector2 center, Vector2 size, int depth)
	{
		base.Init(center, size, depth);
		_scroller=pos.GetComponent<IF_ElementSized>();
	}
	
	// После улучшения
	public void AfterUpgrade()
	{
		for(int i=0;i<list.Length;i++)
		{
			list[i].OnEnableM();
		}
	}
	
	public void Update()
	{
		// Высчитать скорость
		_speed*=0.95f;
		offsetList+=_speed*Time.deltaTime;
		// Высчитать размер контейнера
		float containerHeight=-(0.98f*(list.Length-1)
			+(_expanded!=null&&_expanded.isSmall>0.5f?_expanded.size.y:0.94f)-3.34f);
		// Ограничить глубину кликабельной прокрутки контекста
		offsetList=Mathf.Clamp(offsetList,containerHeight,0);
		// Назначить новую позицию списка
		pos.localPosition=-2.22f*offsetList/containerHeight*Vector3.up;
		// Высчитать позицию элементов
		float y=offsetList;
		for(int i=0;i<list.Length;i++)
		{
			list[i].transform.localPosition=-Vector3.up*y;
			// Expanded rows push the following rows down by their extra height.
			y+=0.98f+list[i].isSmall*(list[i].size.y-list[i].smallSize);
		}
	}
	
	// Нажатие кнопки в точке position
	public override InputElementBase Press(Vector2 position)
	{
		_isScrolling=false;
		// Попадание по кнопке?
		if(HitTest(position))
		{
			// Для всех дочерних элементов
			foreach(Transform t in transform)
			{
				// Получить элемент
				InputElementBase element=t.GetComponent<InputElementBase>();
				// Если кнопка
				if(element!=null)
				{	// Вызов функции кнопки для обработки нажатия
					// Assumes every child with an InputElementBase is an IF_ButtonShop.
					element=((IF_ButtonShop)element).PressIn(position);
					// Если обработано
					if(element!=null)return element;
				}
			}
			// While hint 4 is shown, the list neither scrolls nor takes empty presses.
			if(((InterfaceAPvDZ)InputManager.Interface).specHint[4].renderer.enabled)return null;
			// Запомнить координаты указателя
			_oldPosition=position;
			// Сдвига ещё не было
			_wasMove=false;
			// Обнулить скорость перемещения
			_speed=0;
			// Вернуть указатель на себя
			return this;
		}
		// Скроллинг
		else if(_scroller.HitTest(position)&&!((InterfaceAPvDZ)InputManager.Interface).specHint[4].renderer.enabled)
		{
			_isScrolling=true;
			// Обнулить скорость перемещения
			_speed=0;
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
			// Если скроллинг
			if(_isScrolling)
			{	// Рассчитать смещение
				Vector2 center=_scroller.GetCenter();
				float rPos=-center.y-position.y;
				// Высчитать размер контейнера
				float containerHeight=-(0.98f*(list.Length-1)
					+(_expanded!=null&&_expanded.isSmall>0.5f?_expanded.size.y:0.94f)-3.34f);
				// Назначить смещение контекста
				offsetList=containerHeight/2.22f*rPos;
				return true;
			}
			// Сдвигали
			if(_wasMove||Mathf.Abs((_oldPosition-position).y)>0.05f)
			{	// Переместить
				offsetList+=_oldPosition.y-position.y;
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
		// Выход из скроллинга
		if(_isScrolling)
		{
		}
		// Сдвига небыло - необходимо передавать событие
		else if(!_wasMove)
		{
			IF_ButtonShop button=(IF_ButtonShop)base.Press(_oldPosition);
			if(button!=null)
			{
				button.Release(_oldPosition,Vector2.zero);
				// Уменьшить развёрнутый элемент
				if(_expanded!=null&&_expanded!=button&&_expanded.isSmall>0.5f)
				{
					_expanded.Click();
				}
				// Если большой - выбранный элемент теперь развёрнутый
				if(button.isSmall>0.5f)
				{
					_expanded=button;
					// Lays the rows out first so the positions read below are current, then
					// scrolls the expanded row into view.
					Update();
					if(_expanded.transform.position.y>0)
					{
						offsetList+=_expanded.transform.position.y;
					}
					else if(_expanded.transform.position.y-_expanded.size.y+3.34f<0)
					{
						offsetList+=_expanded.transform.position.y-_expanded.size.y+3.34f;
					}
				}
				else
				{
					_expanded=null;
				}
			}
		}
		// Сдвиг был - назначить скорость перемещения
		else _speed=-speed.y;
		base.Release(position,speed);
	}
	
	public void OnEnable()
	{	// Обнуление
		offsetList=0;
		_expanded=null;
		// Пройтись по всем элементам
		for(int i=0;i<list.Length;i++)
		{	// Получить элемент
			IF_ButtonShop element=list[i];
			// Обновить элемент
			element.OnEnableM();
			// Проверка для развёрнутого
			if(i==clck)
			{
				_expanded=element;
				// Expands the row chosen by clck and scrolls it into view.
				_expanded.Click();
				Update();
				if(_expanded.transform.position.y>0)
				{
					offsetList+=_expanded.transform.position.y;
				}
				else if(_expanded.transform.position.y-_expanded.size.y+3.34f<0)
				{
					offsetList+=_expanded.transform.position.y-_expanded.size.y+3.34f;
				}
			}
		}
		// Обнулить скорость перемещения
		_speed=0;
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		clck=-1;
	}
	
	public override void ScrollWheel(float scrollWheel)
	{
		// Adds to the fling speed, so the wheel scrolls with the same decay as a swipe.
		_speed+=scrollWheel*5f;
	}
}
