/*
 * An expandable, scrolling list of achievements. IF_ContainerAchievement clones one template
 * button per achievement and restacks all buttons each frame from a single scroll offset, which
 * drags, the scrollbar, flings and the mouse wheel all change. IF_ButtonAchievement toggles
 * between a collapsed strip and an expanded card: it moves its bottom vertices, swaps UV rects,
 * shows the progress text and, when a social link exists, shows the posting buttons. A tap is told
 * apart from a drag in Release, which also collapses the previously open entry and scrolls the
 * newly opened one into view.
 */
using System;
using UnityEngine;

public class IF_ButtonAchievement: IF_ButtonColor3x3
{
	public Rect inactiveRect;
	public IF_Circle progress;
	public IF_ImageMulti1x1 icon;
	public IF_Text caption;
	public IF_Text description;
	public IF_ButtonColor1x1 fButton;
	public IF_ButtonColor1x1 tButton;
	public IF_ImageMulti1x1 fCheck;
	public IF_ImageMulti1x1 tCheck;
	public IF_ImageMulti1x1 arrow;
	/// <summary>
	/// Set to 1 when expanded and 0 when collapsed; the container adds 0.56 of spacing per unit of
	/// it.
	/// </summary>
	public float isSmall;
	public float smallSize=84;
	/// <summary>
	/// Stays -1 until the container assigns it; OnEnable does nothing while it is negative.
	/// </summary>
	public int index=-1;
	bool _isSmall=true;
	public override void Init(Vector2 center, Vector2 size, int depth)
	{
		base.Init(center,size,depth);
		smallSize*=IF_ElementSized.UNITS_PER_PIXEL;
		description.renderer.enabled=false;
		// With no social link the posting buttons are destroyed, and later code checks social_link
		// before it touches them.
		if(APvDZ_Platform.social_link==string.Empty)
		{
			Destroy(fButton.gameObject);
			Destroy(tButton.gameObject);
		}else{
			fButton.SetDisable(true);
			fButton.value=index;
			fButton.renderer.enabled=false;
			fCheck.renderer.enabled=false;
			tButton.SetDisable(true);
			tButton.value=index;
			tButton.renderer.enabled=false;
			tCheck.renderer.enabled=false;
		}
		SetSize(smallSize);
		icon.SetIndex(AchievementDesc.list[index].iconIndex);
		string[] lines=AchievementDesc.list[index].description[(int)Localization_APvDZ.language].Split('\n');
		caption.SetText(lines[0]);
		SetColor(colorDisabled);
		// Progress is a percentage, so 0.01 maps 0–100 onto a fill of 0–1.
		float progr=0.01f*APvDZ_Progress.GetAchievementProgress(index);
		progress.SetFill(progr);
		if(progr<1)
		{
			icon.SetColor(new Color(0.6f,0.592f,0.608f));
		}
		if(progr>=1 && lines.Length>3)
		{
			description.SetText(lines[3]+"\n"+lines[4]);
		}else{
			description.SetText(lines[1]+"\n"+lines[2]);
		}
		SetRectUV(inactiveRect);
	}
	/// <summary>
	/// Puts the rect onto mesh parts 0, 4, 8 and 12 as corners: each part takes the share of the
	/// width and height outside the central region set by center and centerSize, anchored to the
	/// rect's min or max edge. With center.x 0.5 and centerSize.x 0.2, both sides get 0.4 of the
	/// width.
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
	/// Posting buttons appear only when the entry is expanded, the achievement is at 100 and a
	/// social link exists; an already-posted button stays disabled and shows its check.
	/// </summary>
	public void SetupIcons()
	{
		if(!_isSmall && APvDZ_Progress.GetAchievementProgress(index)>=100 && APvDZ_Platform.social_link!=string.Empty)
		{
			fButton.renderer.enabled=true;
			if(APvDZ_Progress.WasPostedFacebook((ACHIEVEMENT)index))
			{
				fButton.SetDisable(true);
				fCheck.renderer.enabled=true;
			}else{
				fButton.SetDisable(InterfaceLogicMainMenu.fPosting);
			}
			tButton.renderer.enabled=true;
			if(APvDZ_Progress.WasPostedTwitter((ACHIEVEMENT)index))
			{
				tButton.SetDisable(true);
				tCheck.renderer.enabled=true;
			}else{
				tButton.SetDisable(InterfaceLogicMainMenu.tPosting);
			}
		}
	}
	public void OnEnable()
	{
		if(index<0)return;
		// Refreshes progress and text on each enable, because progress can change while the list
		// is hidden.
		float progr=0.01f*APvDZ_Progress.GetAchievementProgress(index);
		progress.SetFill(progr);
		if(progr<1)
		{
			icon.SetColor(new Color(0.6f,0.592f,0.608f));
		}else{
			icon.SetColor(Color.white);
		}
		string[] lines=AchievementDesc.list[index].description[(int)Localization_APvDZ.language].Split('\n');
		if(progr>=1 && lines.Length>3)
		{
			description.SetText(lines[3]+"\n"+lines[4]);
		}else{
			description.SetText(lines[1]+"\n"+lines[2]);
		}
		SetupIcons();
	}
	/// <summary>
	/// Shifts bottom vertices 8–15 so that vertex 1 to vertex 8 spans value: with a height of 2 and
	/// a value of 0.84, each moves by 1.16.
	/// </summary>
	void SetSize(float value)
	{
		float height=_vertices[1].y-_vertices[8].y;
		_vertices[8].y+=height-value;
		_vertices[9].y+=height-value;
		_vertices[10].y+=height-value;
		_vertices[11].y+=height-value;
		_vertices[12].y+=height-value;
		_vertices[13].y+=height-value;
		_vertices[14].y+=height-value;
		_vertices[15].y+=height-value;
		AssignMesh();
	}
	public override void Click()
	{
		if(_isSmall)
		{
			_isSmall=false;
			description.renderer.enabled=true;
			SetupIcons();
			arrow.SetIndex(1);
			SetSize(size.y);
			isSmall=1;
			SetRectUV(rect);
		}else{
			_isSmall=true;
			description.renderer.enabled=false;
			if(APvDZ_Platform.social_link!=string.Empty)
			{
				fButton.SetDisable(true);
				fButton.renderer.enabled=false;
				fCheck.renderer.enabled=false;
				tButton.SetDisable(true);
				tButton.renderer.enabled=false;
				tCheck.renderer.enabled=false;
			}
			arrow.SetIndex(0);
			SetSize(smallSize);
			isSmall=0;
			SetRectUV(inactiveRect);
		}
		// Runs after the new state is set.
		base.Click();
	}
	public override bool HitTest(Vector2 position)
	{
		// The offset runs from the touch to the element center, with y flipped; when collapsed the
		// upper bound drops by size.y minus smallSize, so only the visible strip counts as a hit.
		Vector2 offset=(new Vector2(transform.position.x+_center.x,transform.position.y-_center.y)-position);
		return Math.Abs(offset.x)<size.x*0.5f && offset.y<size.y*0.5f-(!_isSmall?0:(size.y-smallSize)) && offset.y>-size.y*0.5f;
	}
	/// <summary>
	/// Offers the press to the children first and returns the first one that takes it, so the
	/// posting buttons win over the entry.
	/// </summary>
	public InputElementBase PressIn(Vector2 position)
	{
		foreach(Transform child in transform)
		{
			InputElementBase c=child.GetComponent<InputElementBase>();
			if(c!=null)
			{
				c=c.Press(position);
				if(c!=null)
				{
					return c;
				}
			}
		}
		return null;
	}
}
public class IF_ContainerAchievement: IF_Container
{
	public IF_ButtonAchievement[] list;
	public Transform pos;
	IF_ElementSized _scroller;
	public float offsetList;
	bool _isScrolling;
	float _speed;
	bool _wasMove;
	IF_ButtonAchievement _open;
	Vector2 _oldPosition=Vector2.zero;
	public int clck=-1;
	public override void Init(Vector2 center, Vector2 size, int depth)
	{
		// Slot 0 holds the template and keeps index 0; the clones take CONST.ACHIEVEMENT_ORDER
		// entries and are parented here before base.Init runs.
		IF_ButtonAchievement button=list[0];
		list=new IF_ButtonAchievement[(int)ACHIEVEMENT.ALL];
		list[0]=button;
		list[0].index=0;
		for(int i=1;i<(int)ACHIEVEMENT.ALL;i++)
		{
			list[i]=(IF_ButtonAchievement)Instantiate(button);
			list[i].transform.parent=transform;
			list[i].index=CONST.ACHIEVEMENT_ORDER[i];
		}
		base.Init(center,size,depth);
		_scroller=pos.GetComponent<IF_ElementSized>();
	}
	public void Update()
	{
		_speed*=0.95f;
		offsetList+=_speed*Time.deltaTime;
		// The negative scroll limit is the list height minus the 3.34 view: 10 collapsed entries
		// give 0.88*9+0.84-3.34=5.42, so the offset clamps to [-5.42, 0].
		float sizeList=-(0.88f*(list.Length-1)+(_open!=null?1.4f:0.84f)-3.34f);
		offsetList=Mathf.Clamp(offsetList,sizeList,0f);
		// Maps the offset onto the scrollbar thumb: -5.42 of -5.42 puts it 2.22 units down.
		pos.localPosition=-2.22f*offsetList/sizeList*Vector3.up;
		float realOffset=offsetList;
		for(int i=0;i<list.Length;i++)
		{
			list[i].transform.localPosition=-Vector3.up*realOffset;
			// Each entry takes 0.88, or 1.44 when expanded.
			realOffset+=0.88f+list[i].isSmall*0.56f;
		}
	}
	public override InputElementBase Press(Vector2 position)
	{
		_isScrolling=false;
		if(HitTest(position))
		{
			foreach(Transform child in transform)
			{
				InputElementBase c=child.GetComponent<InputElementBase>();
				if(c!=null)
				{
					c=((IF_ButtonAchievement)c).PressIn(position);
					if(c!=null)
					{
						return c;
					}
				}
				
			}
			// Stores the start point so that Move can detect a drag and Release can detect a tap.
			_oldPosition=position;
			_wasMove=false;
			_speed=0f;
			return this;
		}else
			if(_scroller.HitTest(position))
		{
			_isScrolling=true;
			_speed=0f;
			return this;
		}else{
			return null;
		}
	}
	public override bool Move(Vector2 position)
	{
		if(CanProcess())
		{
			if(_isScrolling)
			{
				// Inverts the thumb mapping used in Update, turning the pointer height into an
				// offset.
				float offset=-_scroller.GetCenter().y-position.y;
				float sizeList=-(0.88f*(list.Length-1)+(_open!=null?1.4f:0.84f)-3.34f);
				offsetList=(sizeList/2.22f)*offset;
			}else
				if(_wasMove || Mathf.Abs((_oldPosition-position).y)>0.05f)
			{
				offsetList+=_oldPosition.y-position.y;
				_oldPosition=position;
				_wasMove=true;
			}
			return true;
		}else{
			return false;
		}
	}
	public IF_ButtonAchievement currentOpen
	{
		get{
			return _open;
		}
	}
	public override void Release(Vector2 position, Vector2 speed)
	{
		if(_isScrolling)
		{
		}else
			if(!_wasMove)
		{
			// A tap is resolved at the original press point, and the previously open entry
			// collapses when another one is tapped.
			IF_ButtonAchievement button=(IF_ButtonAchievement)base.Press(_oldPosition);
			if(button!=null)
			{
				button.Release(_oldPosition,Vector2.zero);
				if(_open!=null && _open!=button && _open.isSmall>0.5f)
				{
					_open.Click();
				}
				if(button.isSmall>.5f)
				{
					_open=button;
					// Restacks at once so the positions read below are current, then scrolls the
					// opened entry into the 3.34-high view from the top or the bottom.
					Update();
					if(_open.transform.position.y>0)
					{
						offsetList+=_open.transform.position.y;
					}else
						if((_open.transform.position.y-_open.size.y+3.34f)<0){
						offsetList+=_open.transform.position.y-_open.size.y+3.34f;
					}
				}else{
					_open=null;
				}
			}
		}else{
			// A drag ends with a fling whose speed decays in Update.
			_speed=-speed.y;
		}
		base.Release(position,speed);
	}
	/// <summary>
	/// Each enable resets the scroll and collapses every expanded entry through Click.
	/// </summary>
	public void OnEnable()
	{
		_speed=0;
		offsetList=0;
		_open=null;
		for(int i=0;i<list.Length;i++)
		{
			if(list[i].isSmall>.5f)
			{
				list[i].Click();
			}
		}
	}
	public override void OnDisable()
	{
		base.OnDisable();
		clck=-1;
	}
	public override void ScrollWheel(float scrollWheel)
	{
		// Wheel input adds five times its delta to the decaying speed.
		_speed+=scrollWheel*5;
	}
}
