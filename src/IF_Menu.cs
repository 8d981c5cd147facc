/*
 * Keeps a static list of all menus and switches which are shown. Activate hides the current
 * regular menu or popup and shows the menus whose id matches, and Update grows a new popup's
 * children from zero scale. Menus register in Awake and then hide, and Activate searches only that
 * list. Init optionally gives a menu its own background plane, either solid or with a recessed
 * hole.
 */
using UnityEngine;
using System.Collections;

public class IF_Menu : MonoBehaviour {

	public static ArrayList all = new ArrayList();
	
	private static IF_Menu _active = null;
	/// <summary>
	/// _active tracks the shown regular menu and _activePopup the popup shown alongside it. Only
	/// Activate and DeactivateAll change them.
	/// </summary>
	private static IF_Menu _activePopup = null;
	
	public static void Add(IF_Menu menu) {
		all.Add( menu );
	}
	public static void Remove(IF_Menu menu) {
		all.Remove( menu );
	}
	
	public void Awake() {
		IF_Menu.Add( this );
		// Registering before hiding keeps the menu findable by Activate while its object is
		// inactive.
		gameObject.SetActiveRecursively( false );
	}
	
	public void OnDestroy() {
		IF_Menu.Remove( this );
	}
	
	public static IF_Menu active {
		get { return _active; }
	}
	public static IF_Menu activePopup {
		get { return _activePopup; }
	}
	
	/// <summary>
	/// Clears _active and _activePopup only when some menu was actually visible; if none was, they
	/// keep their old values.
	/// </summary>
	public static void DeactivateAll() {
		foreach( IF_Menu menu in all ) {
			if ( menu.gameObject.active ) {
				menu.gameObject.SetActiveRecursively( false );
				_active = null;
				_activePopup = null;
			}
		}
	}
	
	public static void Activate( IF_MENU_ID menuID ) {
		Activate( menuID, false );
	}
	public static void Activate( IF_MENU_ID menuID, bool popup ) {
		if ( menuID == IF_MENU_ID.GAME ) {
			FlurryBinding.LogEvent( "Main_Menu" );
		}
		// NO is the default id, so a menu whose id was never set is never shown through this path.
		if ( menuID == IF_MENU_ID.NO ) {
			return;
		}
		if ( popup ) {
			//popup menu
			if ( activePopup != null && activePopup.id != menuID ) {
				activePopup.gameObject.SetActiveRecursively( false );
			}
			
			foreach( IF_Menu menu in all ) {
				// If several menus share the id, each is shown and the last one in all becomes
				// _activePopup.
				if ( menu.id == menuID && activePopup != menu ) {
					menu.gameObject.SetActiveRecursively( true );
					_activePopup = menu;
					menu.transform.localPosition = -2.0f * Vector3.forward;
					foreach( Transform mtrans in menu.transform ) {
						// Children start at zero scale; Update grows them while _popupGrowLeft counts
						// down.
						mtrans.localScale = Vector3.zero;
					}
					menu._popupGrowLeft = 1.0f;
				}
			}
		}
		else {
			//regular menu
			if ( active != null && active.id != menuID ) {
				active.gameObject.SetActiveRecursively( false );
			}
			// A regular activation hides any popup, even one of the same id, but keeps the current
			// regular menu when it is the one requested.
			if ( activePopup != null ) {
				activePopup.gameObject.SetActiveRecursively( false );
			}
			
			_activePopup = null;
			foreach( IF_Menu menu in all ) {
				if ( menu.id == menuID && active != menu ) {
					menu.gameObject.SetActiveRecursively( true );
					_active = menu;
					menu.transform.localPosition = Vector3.zero;
					menu._popupGrowLeft = 0.0f;
				}
			}
		}
		// These result ids reset winCount even when no menu with that id exists.
		if ( menuID == IF_MENU_ID.RESULT_LOSE || menuID == IF_MENU_ID.RESULT_STAR1 || menuID == IF_MENU_ID.RESULT_STAR2 ) {
			InterfaceLogicInGame.winCount = 0;
		}
		
		if ( !popup ) {
			// MobclixAndroid.Show is reached only by regular activations, including ids with no
			// matching menu.
			MobclixAndroid.Show( menuID );
		}
	}
	
	public IF_MENU_ID id = IF_MENU_ID.NO;
	
	private float _popupGrowLeft = 0.0f;
	public Material mat;
	
	private MeshFilter _meshFilter;
	private Mesh _mesh;
	public float backOffset;
	public Vector2 holeOffset = Vector2.zero;
	public Vector2 holeSize = Vector2.zero;
	
	/// <summary>
	/// Grow animation over 0.25 s (_popupGrowLeft falls from 1 to 0 at 4 per second).
	/// </summary>
	public void Update() {
		if ( _popupGrowLeft <= 0.0f ) {
			return;
		}
		
		_popupGrowLeft = Mathf.Max( 0.0f, _popupGrowLeft - Time.deltaTime * 4.0f );
		
		//scaling popup
		float value = 1.0f - _popupGrowLeft;
		// With t = 1 - _popupGrowLeft, scale = (1 - (1.3t - 1)^2)/0.91. At t=0 it is 0, it peaks
		// near 1.10 at t≈0.77, and at t=1 it gives (1-0.09)/0.91 = 1, so the popup overshoots and
		// then settles at full size.
		value *= 1.3f;
		value -= 1.0f;
		value = (1.0f - value * value) / 0.91f;
		foreach( Transform trans in transform ) {
			trans.localScale = Vector3.one * value;
		}
	}
	
	/// <summary>
	/// Only the plain four-vertex plane is recolored; with a hole this does nothing. _mesh exists
	/// only after Init has run with mat set.
	/// </summary>
	public void SetColor(Color color) {
		if ( holeSize == Vector2.zero ) {
			_mesh.colors = new Color[]{color,color,color,color};
			_meshFilter.mesh = _mesh;
		}
	}
	
	public void Init(Vector2 size) {
		// Hole size and offset are converted from pixels in place, even when mat is null, so a
		// second call would scale them again.
		holeSize *= IF_ElementSized.UNITS_PER_PIXEL;
		holeOffset *= IF_ElementSized.UNITS_PER_PIXEL;
		
		//create plane
		if ( mat == null ) {
			return;
		}
		_meshFilter = gameObject.AddComponent<MeshFilter> ();
		MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
		
		_mesh = new Mesh();
		// u spans 0 to 1 and v spans 0 to size.y/size.x, so texture units cover the same distance
		// in x and y; size (10,5) gives v up to 0.5.
		float uvMul = size.y / size.x;
		if ( holeSize == Vector2.zero ) {
			_mesh.vertices = new Vector3[]{
				new Vector3(-size.x,size.y,0) * 0.5f,
				new Vector3(-size.x,-size.y,0) * 0.5f,
				new Vector3(size.x,-size.y,0) * 0.5f,
				new Vector3(size.x,size.y,0) * 0.5f
			};
			_mesh.uv = new Vector2[]{
				new Vector2(0,uvMul),
				new Vector2(0,0),
				new Vector2(1,0),
				new Vector2(1,uvMul)
			};
			_mesh.triangles = new int[]{0,3,2,2,1,0};
		}
		else {
			// Vertices 0-3 are the outer corners, 4-7 the hole corners at z 0, and 8-11 the same
			// hole corners at z backOffset.
			_mesh.vertices = new Vector3[]{
				new Vector3(-size.x,size.y,0)*0.5f,
				new Vector3(-size.x,-size.y,0)*0.5f,
				new Vector3(size.x,-size.y,0)*0.5f,
				new Vector3(size.x,size.y,0)*0.5f,
				
				new Vector3(-holeSize.x,holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,0),
				new Vector3(-holeSize.x,-holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,0),
				new Vector3(holeSize.x,-holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,0),
				new Vector3(holeSize.x,holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,0),
				
				new Vector3(-holeSize.x,holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,backOffset),
				new Vector3(-holeSize.x,-holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,backOffset),
				new Vector3(holeSize.x,-holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,backOffset),
				new Vector3(holeSize.x,holeSize.y,0)*0.5f+new Vector3(holeOffset.x,holeOffset.y,backOffset)
			};
			// Each hole corner takes the UV of its spot in the outer mapping. Size (10,5), hole
			// (4,2) and no offset give u 0.3 to 0.7 and v 0.15 to 0.35, and the recessed quad
			// reuses these UVs.
			_mesh.uv = new Vector2[]{
				new Vector2(0,uvMul),
				new Vector2(0,0),
				new Vector2(1,0),
				new Vector2(1,uvMul),
				
				new Vector2(0.5f*(1.0f-holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f+holeSize.y/size.y)+holeOffset.y/size.y)),
				new Vector2(0.5f*(1.0f-holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f-holeSize.y/size.y)+holeOffset.y/size.y)),
				new Vector2(0.5f*(1.0f+holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f-holeSize.y/size.y)+holeOffset.y/size.y)),
				new Vector2(0.5f*(1.0f+holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f+holeSize.y/size.y)+holeOffset.y/size.y)),
				
				new Vector2(0.5f*(1.0f-holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f+holeSize.y/size.y)+holeOffset.y/size.y)),
				new Vector2(0.5f*(1.0f-holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f-holeSize.y/size.y)+holeOffset.y/size.y)),
				new Vector2(0.5f*(1.0f+holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f-holeSize.y/size.y)+holeOffset.y/size.y)),
				new Vector2(0.5f*(1.0f+holeSize.x/size.x)+holeOffset.x/size.x,uvMul*(0.5f*(1.0f+holeSize.y/size.y)+holeOffset.y/size.y))
			};
			// Eight triangles form a frame between the outer edge and the hole. The last two draw
			// the recessed quad, which shows the texture area the hole removed.
			_mesh.triangles = new int[]{
				4,0,3, 3,7,4,
				7,3,2, 2,6,7,
				6,2,1, 1,5,6,
				5,1,0, 0,4,5,
				
				8,11,10, 10,9,8
			};
		}
		_mesh.RecalculateBounds();
		_meshFilter.mesh = _mesh;
		
		meshRenderer.material = mat;
	}
}
