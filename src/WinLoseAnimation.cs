/*
 * Plays the end-of-level result sequence. Setup resets the texts and arms the stamp phase; Update
 * then moves through a timed chain: the stamp, a count-up of points and coins, and an optional
 * high-score star. OnEnable starts the stamp animation only if Setup has armed it. OnDisable jumps
 * straight to the final state, so the panel shows full totals when it is shown again.
 */
using UnityEngine;

public class WinLoseAnimation : MonoBehaviour 
{
	/// <summary>
	/// END means idle; Update does nothing until Setup is called.
	/// </summary>
	WIN_LOSE_PHASE _phase = WIN_LOSE_PHASE.END;
	private float _time = 0;
	
	private int _points, _coins;
	private bool _isHightScore;
	
	public void Setup(int points, int coins, bool isHightScore)
	{
		_points = points;
		_coins = coins;
		_isHightScore = isHightScore;
		
		_time = 0;
		
		_phase = WIN_LOSE_PHASE.STAMP_START;
		
		levelResultText[0].SetText( LocalizedTexts.values[20].values[(int)Localization_APvDZ.language] + " : 0");
		levelResultText[1].SetText( LocalizedTexts.values[19].values[(int)Localization_APvDZ.language] + " : 0");
		
		stamp.SetColor(Color.clear);
	}
	
	public Animation stampAnim;
	public Animation hsAnim;
	public ParticleEmitter hsFx;
	public IF_Image1x1 stamp;
	public IF_Text[] levelResultText;
	
	public void Update()
	{
		if(_phase == WIN_LOSE_PHASE.END) return;
		
		_time += Time.deltaTime;
		
		switch(_phase) 
		{
			case WIN_LOSE_PHASE.STAMP_START:
				
				// The stamp appears after 0.33 s.
				if( _time >= 0.33f ) 
				{
					_time = 0;
					
					_phase = WIN_LOSE_PHASE.COINS_START;
					
					stamp.SetColor(Color.white);
				}
					
			break;
			
			case WIN_LOSE_PHASE.COINS_START:
				
				// Values count up linearly over one second, so 500 points show 250 at 0.5 s.
				levelResultText[0].SetText(LocalizedTexts.values[20].values[(int)Localization_APvDZ.language] + " : " + ((int)(_time * _points)).ToString());
				levelResultText[1].SetText(LocalizedTexts.values[19].values[(int)Localization_APvDZ.language] + " : " + ((int)(_time * _coins)).ToString());
				
			 	if(_time >= 1.0f) 
				{
					_time = 0;
					
					if(_isHightScore && hsAnim != null) 
					{
						_phase = WIN_LOSE_PHASE.STAR_START;
						hsAnim.gameObject.SetActiveRecursively(true);
						
						hsAnim.Rewind("star");
						hsAnim.Play();
					}
					else 
					{
						_phase = WIN_LOSE_PHASE.END;
					}
					
					// The exact totals replace the truncated count-up.
					levelResultText[0].SetText(LocalizedTexts.values[20].values[(int)Localization_APvDZ.language] + " : " + _points.ToString());
					levelResultText[1].SetText(LocalizedTexts.values[19].values[(int)Localization_APvDZ.language] + " : " + _coins.ToString());
					
				}
				
			break;
			
			case WIN_LOSE_PHASE.STAR_START:
				
				// After 0.416 s the star emits its particles and plays its sound.
				if(_time >= 0.416f) 
				{
					_time = 0;
					
					_phase = WIN_LOSE_PHASE.END;
					
					hsFx.Emit();
					hsAnim.audio.Play();
				}			
			break;
		}
	}
	
	public void LateUpdate()
	{
		if(hsAnim != null) 
		{
			Vector3 pos = hsAnim.transform.position;
			
			// Keeps the star at a fixed depth of -9.5.
			pos.z = -9.5f;
			
			hsAnim.transform.position = pos;
		}
	}
	
	public void OnEnable()
	{
		// Only a freshly armed Setup triggers the stamp; otherwise a high-score star is shown at
		// its last frame.
		if(_phase == WIN_LOSE_PHASE.STAMP_START) 
		{
			stampAnim.gameObject.active = true;
			
			stampAnim.Rewind("stamp");
			stampAnim.Play();
			
			stampAnim.audio.Play();
		}
		else if(_isHightScore && hsAnim != null) 
		{
			hsAnim.gameObject.SetActiveRecursively(true);
			hsAnim["star"].time = hsAnim["star"].length;
		}
	}
	
	public void OnDisable()
	{
		levelResultText[0].SetText(LocalizedTexts.values[20].values[(int)Localization_APvDZ.language] + " : " + _points.ToString());
		levelResultText[1].SetText(LocalizedTexts.values[19].values[(int)Localization_APvDZ.language] + " : " + _coins.ToString());
		
		stamp.SetColor(Color.white);
		
		// Setting END stops Update, so enabling the panel again won't replay the stamp until Setup
		// is called.
		if(stampAnim != null) stampAnim.gameObject.active = false;
		_phase = WIN_LOSE_PHASE.END;
		
		if(hsAnim != null) 
		{
			hsAnim.gameObject.SetActiveRecursively(false);
			hsFx.ClearParticles();
		}
	}
}
