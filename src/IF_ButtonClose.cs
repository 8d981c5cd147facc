/*
 * Holds back a close button each time the element is enabled, counting 3, 2, 1 on the timer text,
 * then clears it and shows and enables the button.
 */
using UnityEngine;
public class IF_ButtonClose : IF_Image1x1 {
	
	public IF_Text timer;
	public IF_ButtonColor1x1 button;
	
	private float _time;
	
	public void OnEnable() {
		_time = 3.0f;
		button.SetDisable( true );
		button.gameObject.active = false;
		Debug.Log( "*** disable ***" );
	}
	
	public void Update() {
		if ( _time > 0.0f ) {
			// At 0.66 units per second, the three units last about 4.5 seconds.
			_time -= Time.deltaTime * 0.66f;
			timer.SetText( Mathf.Ceil(_time).ToString("0") );
			if ( _time <= 0.0f ) {
				timer.SetText( string.Empty );
				button.SetDisable( false );
				button.gameObject.active = true;
			}
		}
	}
}
