/*
 * Root of the interface that routes input to the menu on screen. Init gives each child IF_Menu the
 * screen size and starts layout of that menu's direct elements from a zero center and depth 0.
 * Press, ClickEsc and ScrollWheel go to the active popup if there is one, else to the active menu,
 * else nowhere. The static menuID, which buttons set when a click handler fails, is reopened on
 * Start and after each level load, and buttons call the static Click delegate on release.
 */
using UnityEngine;

public class IF_Interface : InputElementBase
{
	public static IF_MENU_ID menuID = IF_MENU_ID.ROUTES_DESTROYED;
	public static ClickDelegate Click;
	
	public AudioClip[] clickSound;
	public AudioSource clickSource;
	
	public virtual void Init (Vector2 size)
	{
		foreach(Transform menu in transform)
		{
			IF_Menu m = menu.GetComponent<IF_Menu>();
			if (m != null)
			{
				m.Init(size);
				foreach(Transform element in menu)
				{
					IF_ElementSized e = element.GetComponent<IF_ElementSized>();
					if (e != null)
					{
						e.Init(Vector2.zero, size, 0);
					}
				}
			}
		}
	}
	
	public virtual void ClickSound (int soundId)
	{
		// A negative id stops the current sound; any other id indexes clickSound and must be in
		// range.
		if (soundId >= 0)
		{
			clickSource.clip = clickSound[soundId];
			clickSource.Play();
		}
		else
		{
			clickSource.Stop();
		}
	}
	
	public virtual void Start()
	{
		IF_Menu.Activate(menuID);
	}
	
	public virtual void OnLevelWasLoaded (int value)
	{
		IF_Menu.Activate(menuID);
	}
	
	public override PRIORITY priority
	{
		get
		{
			return PRIORITY.INTERFACE;
		}
	}
	
	public override InputElementBase Press(Vector2 position)
	{
		IF_Menu m = null;
		if (IF_Menu.activePopup != null)
		{
			m = IF_Menu.activePopup;
		}
		else if (IF_Menu.active != null)
		{
			m = IF_Menu.active;
		}
		else
		{
			return null;
		}
		// Only the first element that returns non-null gets the pointer.
		foreach (Transform child in m.transform)
		{
			InputElementBase e = child.GetComponent<IF_ElementSized>();
			if (e != null)
			{
				e = e.Press(position);
				if (e != null)
				{
					return e;
				}
			}
		}
		return null;
	}
	
	public void ClickEsc()
	{
		IF_Menu m = null;
		if (IF_Menu.activePopup != null)
		{
			m = IF_Menu.activePopup;
		}
		else if (IF_Menu.active != null)
		{
			m = IF_Menu.active;
		}
		else
		{
			return;
		}
		foreach (Transform child in m.transform)
		{
			IF_ElementSized e = child.GetComponent<IF_ElementSized>();
			if (e != null)
			{
				e.ClickEsc();
			}
		}
	}
	
	public void ScrollWheel(float scrollWheel)
	{
		IF_Menu m = null;
		if (IF_Menu.activePopup != null)
		{
			m = IF_Menu.activePopup;
		}
		else if (IF_Menu.active != null)
		{
			m = IF_Menu.active;
		}
		else
		{
			return;
		}
		foreach (Transform child in m.transform)
		{
			IF_ElementSized e = child.GetComponent<IF_ElementSized>();
			if (e != null)
			{
				e.ScrollWheel(scrollWheel);
			}
		}
	}
}
