/*
 * Drives a shooting plant through a timed cycle of animation phases: idle, aiming, attacking,
 * reloading and victory. The integer value of each phase indexes both _animName and
 * param.phaseLength. Init fills those lengths from the clips, and LateUpdate feeds frame time to
 * UpdatePhase, which calls NextPhase whenever the current phase's length has run out. NextPhase
 * first handles the phase that just ended, then steps _phase forward one value and plays the
 * matching clip. Aim and Shot, called from input, only push the cycle along or set _mustShot. Ammo
 * counts down with each attack and refills when a reload completes.
 */
using UnityEngine;

/// <summary>
/// Per-plant tuning data; phaseLength holds one slot per entry of BasePlant._animName and is filled
/// in by BasePlant.Init.
/// </summary>
public class PlantParameter {
	public byte attackLoopCount = 0;
	public byte reloadLoopCount = 0;
	public byte ammoCount 		= 0;
	
	public float ammoDispersion	= 0;
	public float attackLoopPeriod = 0;
	
	public float[] phaseLength = new float[10];
	
	public PlantParameter(byte attackLoopCount, byte reloadLoopCount, byte ammoCount, float ammoDispersion, float attackLoopPeriod) {
		this.attackLoopCount 	= attackLoopCount;
		this.reloadLoopCount 	= reloadLoopCount;
		this.ammoCount 			= ammoCount;
		this.ammoDispersion 	= ammoDispersion;
		this.attackLoopPeriod	= attackLoopPeriod;
	}
	
	public PlantParameter() : this(0, 0, 0, 0, 0) { }
}

public class BasePlant : MonoBehaviour {
	
	/// <summary>
	/// Clip names in phase order; (int)_phase picks an entry, so this array, PLANT_PHASE and
	/// param.phaseLength have to stay aligned.
	/// </summary>
	protected static readonly string[] _animName = new string[] {"idle", "at_start", "aim_loop", "at", "at_loop", "at_end", "rel_start", "rel_loop", "rel_end", "victory"};

	// character size
	public const float SIZE = 0.8f;
	
	// inspector variables & objects
	public	Transform[]	upgrade;
	public 	PlantParameter 	param;
	public 	Animation 		anim;
	
	/// <summary>
	/// Starts at NO; the NextPhase call at the end of Init advances it one step.
	/// </summary>
	protected PLANT_PHASE	_phase = PLANT_PHASE.NO;
	protected byte _attackLoopCount = 0;
	private byte _reloadLoopCount = 0;
	
	/// <summary>
	/// Hit box relative to the plant's position, with R = CONST.CELL_RADIUS: x spans -1.5R to 0.75R
	/// and y spans -0.75R to 1.25R.
	/// </summary>
	protected Rect _hitRect = new Rect(-CONST.CELL_RADIUS * 1.5f, -CONST.CELL_RADIUS * 0.75f, CONST.CELL_RADIUS * 2.25f, CONST.CELL_RADIUS * 2.0f);
	
	protected Vector2 _aimPosition = Vector2.zero;
	
	protected bool _mustShot = false;
	
	protected BubleText _buble;
	protected float _time = 0;
	
	protected bool _canBuble = true;
	
	protected int _upgradeValue = 0;
	
	/// <summary>
	/// Clip time saved while the game is paused; -1 means nothing is saved.
	/// </summary>
	private float _currentAnimPos = -1f;
	
	// Audio
	public AudioClip relSound;
	
	// Glow
	public GameObject glow;
	
	// Shooting objects parameters
	public BaseAmmo ammo;
	public Transform mouth;
	public Transform head_;
	
	protected float _chargeTime;
	protected float _maxChargeTime;
	
	protected int _ammoCount;
	protected int _maxAmmoCount;
	
	protected Material mat;
	
	public AudioClip deathSound;
	public AudioClip attackSound;
	
	protected SoundObject _audio;
	
	public GameObject gadget;
	
	public UPGRADE_ENTITY upgradeEntity = UPGRADE_ENTITY.FERTILIZER;

	public virtual void Init() 
	{
		// A gadget upgrade for the concrete plant type raises param.ammoCount before _ammoCount is
		// filled from it.
		if (GetType() == typeof(SunflowerAG)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.SUNFLOWER )) param.ammoCount += 1;
		} else if (GetType() == typeof(Tomato)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.TOMATO )) param.ammoCount += 1;
		} else if (GetType() == typeof(Peas)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.PEAS )) param.ammoCount += 1;
		} else if (GetType() == typeof(Cucumber)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.CUCUMBER )) param.ammoCount += 1;
		} else if (GetType() == typeof(Pepper)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.PEPPER )) param.ammoCount += 0;
		}
		// A clip missing from anim leaves its phaseLength at 0, and NextPhase passes straight
		// through zero-length phases.
		for (byte i = 0; i < _animName.Length; i++) 
		{
			if (anim[_animName[i]]) 
			{
				// Attack phases take their length from attackLoopPeriod, and the clip speed is
				// scaled to fit, so a 0.5 s clip with a 0.25 s period plays at speed 2.
				if (i == (byte)PLANT_PHASE.ATTACK_LOOP || i == (byte)PLANT_PHASE.ATTACK) 
				{
					param.phaseLength[i] = param.attackLoopPeriod;
					anim[_animName[i]].speed = anim[_animName[i]].length / param.phaseLength[i];
				}
				else 
				{
					param.phaseLength[i] = anim[_animName[i]].length;
				}
			}
		}

		_ammoCount = param.ammoCount;

		// The upgrade level is read before the first phase starts; LateUpdate uses it to hide
		// upgrade parts.
		AfterUpgrade();

		NextPhase();
	}
	
	public void AfterUpgrade() 
	{
		_upgradeValue = Upgrade.GetValue( upgradeEntity );
	}
	
	public virtual bool HitTest(Vector2 position) 
	{
		// A plant in victory can't be hit.
		if (_phase == PLANT_PHASE.VICTORY) return false;
		
		// Converts to plant-local coordinates; with R = 1, a point one unit left of the plant (x =
		// -1) falls inside the x range -1.5 to 0.75.
		Vector2 p = new Vector2(position.x - transform.position.x,
								position.y - transform.position.y);
		
		return _hitRect.Contains(p);
	}
	
	public virtual void Aim(Vector2 position) 
	{
		if (_phase == PLANT_PHASE.VICTORY) return;
		
		// Aiming is accepted only from IDLE through AIM_LOOP. From IDLE it resets phase time and
		// blends into the next phase, even if the target is rejected below.
		if (_phase >= PLANT_PHASE.IDLE && _phase <= PLANT_PHASE.AIM_LOOP) 
		{
			if (_phase == PLANT_PHASE.IDLE) 
			{
				_time = 0;
				NextPhase(true);
			}
			
			// A target is ignored unless it lies more than 1.2 radii to the right of a point one
			// radius above the plant and at least two radii from it (squared distance against
			// 4R²). A rejected target keeps the previous _aimPosition.
			Vector2 headPoint = new Vector2( transform.position.x, transform.position.y + CONST.CELL_RADIUS );
			
			if (position.x - headPoint.x < CONST.CELL_RADIUS * 1.2f) return;
			
			if ((position - headPoint).sqrMagnitude < 4 * CONST.CELL_RADIUS * CONST.CELL_RADIUS) return;
			
			_aimPosition = position;
		}
	}
	
	public virtual void Shot() 
	{
		if (_phase == PLANT_PHASE.VICTORY) return;
		
		// While aiming, a shot ends the aim loop at once. If aiming is still starting, the shot is
		// stored in _mustShot and taken when NextPhase reaches AIM_LOOP.
		if (_phase >= PLANT_PHASE.AIM_START && _phase <= PLANT_PHASE.AIM_LOOP) 
		{
			if (_phase == PLANT_PHASE.AIM_LOOP) 
			{
				_time = 0;
				NextPhase(true);
			}
			else 
			{
				_mustShot = true;
			}	
		}
		
		// Shooting during a reload shows the reloading bubble once; _canBuble is reset only when
		// the reload cycle returns to IDLE.
		if(_phase >= PLANT_PHASE.RELOAD_START && _phase < PLANT_PHASE.RELOAD_END) 
		{
			if(_canBuble) 
			{
				_buble = BubleText.Create(transform.position + new Vector3(0.3f, 0.6f), "Reloading!", true);
				_canBuble = false;
			} 
		}
	} 
	
	/// <summary>
	/// The quake flag is ignored, and a normal shot is made.
	/// </summary>
	public virtual void Shot(bool quake) 
	{
		Shot();
	}
	
	public virtual BaseAmmo MakeShot()
	{
		// The projectile starts at the mouth but is parented to the plant's parent, so it does not
		// move with the plant.
		BaseAmmo clone = (BaseAmmo)Instantiate(ammo);
		clone.transform.position = mouth.position;
		clone.transform.parent = transform.parent;
		
		// Any shot from a plant that is not Peas resets the PEAS_AMMO achievement progress.
		if (!(this is Peas)) APvDZ_Progress.ResetParam( ACHIEVEMENT.PEAS_AMMO );
		
		return clone;
	}
	
	protected virtual void RotateHead() {}
		
	public virtual void LateUpdate() 
	{
		// Upgrade parts are hidden by zero scale: _upgradeValue 0 hides both, 1 hides only the
		// second. This runs before the victory check, so it applies in every phase.
		if (upgrade != null && upgrade.Length > 0) 
		{
			if (_upgradeValue < 1 && upgrade[0] != null) upgrade[0].localScale = Vector3.zero;
			if (_upgradeValue < 2 && upgrade[1] != null) upgrade[1].localScale = Vector3.zero;
		}
		
		if (_phase == PLANT_PHASE.VICTORY) return;
		
		// While paused, except while a level is starting, the clip time is saved once and the
		// animation stops; the phase timer does not advance.
		if( GameLogic.isPause && !GameLogic.isStartingLevel ) 
		{
			if( _currentAnimPos < 0 ) 
			{
				_currentAnimPos = anim[_animName[ (int)_phase ]].time;
				
				anim.Stop();
			}
			
			return;
		}
		
		RotateHead();
		
		// The first unpaused frame after a pause replays the current clip from the saved time.
		if( _currentAnimPos >= 0 ) 
		{
			anim.Play( _animName[ (int)_phase ] );
			anim[_animName[ (int)_phase]].time = _currentAnimPos;
			_currentAnimPos = -1;
		}
		
		UpdatePhase();
	}
	
	protected virtual void UpdatePhase() 
	{
		_time += Time.deltaTime;
		
		// Leftover time carries into the next phase: a 0.5 s phase with _time at 0.52 leaves 0.02
		// s.
		if (_time >= param.phaseLength[(int)_phase]) 
		{			
			_time -= param.phaseLength[(int)_phase];	
			
			// Idle is reset to NO, so the increment in NextPhase starts from NO again, as it did
			// after Init.
			if (_phase == PLANT_PHASE.IDLE) 
			{
				_phase = PLANT_PHASE.NO;
			}
			
			// With no pending shot, the aim loop steps back to AIM_START; since AIM_START <
			// AIM_LOOP, the increment stays within the aiming phases.
			if (_phase == PLANT_PHASE.AIM_LOOP && !_mustShot) 
			{
				_phase = PLANT_PHASE.AIM_START;
			}		
			
			NextPhase();
		}
	}
	
	private void NextPhase() { NextPhase(false); }
	/// <summary>
	/// The switch handles the phase that has just ended, sometimes moving _phase so that the
	/// increment after it lands elsewhere. The code then plays the new clip, crossfading when blend
	/// is true, and recurses to skip zero-length phases.
	/// </summary>
	protected virtual void NextPhase(bool blend) 
	{
		switch (_phase) 
		{
			// Each attack spends one ammo and spawns one projectile; the loop then fires
			// attackLoopCount more without spending ammo.
			case PLANT_PHASE.ATTACK		: if (param.attackLoopCount > 0) 
		 									_attackLoopCount = param.attackLoopCount; 
				 						else 
		 									_phase = PLANT_PHASE.ATTACK_LOOP;
		 										// These lines run whatever attackLoopCount is; with
		 										// a count of 0, _phase jumps to ATTACK_LOOP, so the
		 										// increment moves past the loop.
		 										_ammoCount--;
												_mustShot = false;
												MakeShot();
										break;
			
			// While shots remain, stepping back to ATTACK makes the increment re-enter the phase
			// after it; each pass through here fires once more.
			case PLANT_PHASE.ATTACK_LOOP: if ((--_attackLoopCount) > 0) 
											_phase = PLANT_PHASE.ATTACK; 
										 
										  MakeShot();
										break;
			
			// Sets the number of reload loops. With a count of 0 or an active reload bonus, it
			// jumps to RELOAD_LOOP instead, so the increment moves past the loop.
			case PLANT_PHASE.RELOAD_START: if (param.reloadLoopCount > 0 && !Bonuses.isReload) 
											{
												_reloadLoopCount = param.reloadLoopCount;
												
												if( Upgrade.IsAddDamage() ) 
												{
													// Each reduction is floored at 1: Corn with
													// reloadLoopCount 5 and both upgrades gives max(1,
													// 5-3) = 2, then max(1, 2-3) = 1.
													int dec = 0;
													
													if (GetType() == typeof(SunflowerAG))
														dec = 2;
													else if (GetType() == typeof(Tomato))
														dec = 2;
													else if (GetType() == typeof(Corn))
														dec = 3;
													else if (GetType() == typeof(Peas))
														dec = 1;
													else if (GetType() == typeof(Cucumber))
														dec = 2;
													else if (GetType() == typeof(Pumpkin))
														dec = 3;
													else if (GetType() == typeof(Pepper))
														dec = 3;
													
													_reloadLoopCount = (byte) Mathf.Max( 1, _reloadLoopCount - dec );
												}
												
												int gad = 0;
							
												if (GetType() == typeof(SunflowerAG)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.SUNFLOWER )) gad = 0;
												} else if (GetType() == typeof(Tomato)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.TOMATO )) gad = 0;
												} else if (GetType() == typeof(Corn)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.CORN )) gad = 3;
												} else if (GetType() == typeof(Peas)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.PEAS )) gad = 0;
												} else if (GetType() == typeof(Cucumber)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.CUCUMBER )) gad = 0;
												} else if (GetType() == typeof(Pumpkin)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.PUMPKIN )) gad = 3;
												} else if (GetType() == typeof(Pepper)) {
													if (Upgrade.IsGadget( UPGRADE_ENTITY.PEPPER )) gad = 3;
												}
												
												_reloadLoopCount = (byte) Mathf.Max( 1, _reloadLoopCount - gad );
											}
											else 
											{
												_phase = PLANT_PHASE.RELOAD_LOOP;
											}
										break;
			
			// The reload loop repeats until its counter runs out or a reload bonus turns on; when
			// it stops, any reloading bubble is hidden.
			case PLANT_PHASE.RELOAD_LOOP: if ((--_reloadLoopCount) > 0 && !Bonuses.isReload) 
											{
												_phase = PLANT_PHASE.RELOAD_START;
											}
											else if(_buble != null) 
											{
												_buble.Hide();
											}
										break;
		}
		
		// Reaching RELOAD_START by increment means an attack has ended. With ammo left the plant
		// goes back to IDLE; otherwise the reload begins with its sound.
		if (++_phase == PLANT_PHASE.RELOAD_START) // reload
		{
		
			if (_ammoCount > 0) _phase = PLANT_PHASE.IDLE;
			else 
			{
				PlaySound(relSound);
				
				if(GameLogic.curentLocationNumber == 0 && GameLogic.curentLevelNumber < 5) 
				{
					// In location 0, levels below 5 show the bubble on their own, and clearing
					// _canBuble keeps Shot from adding another.
					_buble = BubleText.Create(transform.position + new Vector3(0.3f, 0.6f), "Reloading!", true, 15.0f);
					_canBuble = false;
				}
			}
		}
		else if (_phase == PLANT_PHASE.VICTORY) 
		{
			// Stepping past RELOAD_END lands on VICTORY, which counts as a finished reload: back
			// to IDLE with full ammo and the bubble allowed again.
			_phase = PLANT_PHASE.IDLE;
			
			_ammoCount = param.ammoCount;
			
			_canBuble = true;
		}
		
		// A shot requested during aim start skips the aim loop by advancing again at once.
		if (_phase == PLANT_PHASE.AIM_LOOP && _mustShot) 
		{
			_mustShot = false;
			
			NextPhase();
			
			return;
		}
		
		// Zero-length phases, including those with no clip, are passed through immediately.
		if (param.phaseLength[(int)_phase] <= 0) NextPhase(blend);
		else 
		{
			// The crossfade lasts one eighth of the clip's speed times its length.
			if (blend) 
				anim.CrossFade(_animName[(int)_phase], anim[_animName[(int)_phase]].speed * anim[_animName[(int)_phase]].length * 0.125f);
			else 
				anim.Play     (_animName[(int)_phase]);
		
			// Seeks the clip to the time already spent in this phase, scaled by playback speed.
			anim[_animName[(int)_phase]].time = _time * anim[_animName[(int)_phase]].speed;
		}
	}

	/// <summary>
	/// Enters the reload phase directly; the reload loop count is set by NextPhase when this phase
	/// ends.
	/// </summary>
	public virtual void StartReload()
	{
		_phase = PLANT_PHASE.RELOAD_START;
		
		_time = 0;
		
		anim.Play(_animName[(int)_phase]);
		
		PlaySound(relSound);
	}
	
	public virtual void ShowAim() {
		if (_phase != PLANT_PHASE.AIM_LOOP) return;
	}
	
	/// <summary>
	/// When the plant type has its gadget upgrade, a gadget visual is added as a child; Pumpkin's
	/// copy sits higher and is 1.5 times larger. Awake then sets the plant scale, subscribes
	/// ShowAim and runs Init.
	/// </summary>
	public virtual void Awake() 
	{
		bool isGadget = false;

		if (GetType() == typeof(SunflowerAG)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.SUNFLOWER )) isGadget = true;
		} else if (GetType() == typeof(Tomato)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.TOMATO )) isGadget = true;
		} else if (GetType() == typeof(Corn)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.CORN )) isGadget = true;
		} else if (GetType() == typeof(Peas)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.PEAS )) isGadget = true;
		} else if (GetType() == typeof(Cucumber)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.CUCUMBER )) isGadget = true;
		} else if (GetType() == typeof(Pumpkin)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.PUMPKIN )) isGadget = true;
		} else if (GetType() == typeof(Pepper)) {
			if (Upgrade.IsGadget( UPGRADE_ENTITY.PEPPER )) isGadget = true;
		}

		if (isGadget) {
			glow = (GameObject)Instantiate( gadget );
			glow.transform.parent = transform;
			glow.transform.localPosition = new Vector3( 0, -0.4f, 0.2f);

			if (GetType() == typeof(Pumpkin)) {
				glow.transform.localPosition = new Vector3( 0, 0.2f, 0.2f);
				glow.transform.localScale = glow.transform.localScale * 1.5f;
			}
		}
		
		transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER * SIZE;
		
		// Subscribes ShowAim to every post-render until OnDestroy.
		CameraDebug.onPostRenderCallback += ShowAim;
		
		Init();
	}
	
	public virtual void OnDestroy() {
		CameraDebug.onPostRenderCallback -= ShowAim;
	}
		
	protected virtual void InitParameters() 
	{
		_hitRect = new Rect(-CONST.CELL_RADIUS * 1.0f, -CONST.CELL_RADIUS * 0.5f, 
							 CONST.CELL_RADIUS * 1.5f,  CONST.CELL_RADIUS * 1.5f);
	} 
	
	public virtual void ShowTraectory() 
	{
	}

	/// <summary>
	/// HitTest, Aim, Shot and the phase logic in LateUpdate all return early in VICTORY until
	/// _phase is set again.
	/// </summary>
	public virtual void Victory() 
	{
		_phase = PLANT_PHASE.VICTORY;
		anim.Play(_animName[(int)_phase]);
		
		if(_buble != null) _buble.Hide();
	}
	
	/// <summary>
	/// Creates a child object named Sound holding a SoundObject and an AudioSource whose volume
	/// falls linearly to silence at distance 20.
	/// </summary>
	private void AddAudio() 
	{
		GameObject audioObject = new GameObject("Sound");
		audioObject.transform.parent = transform;
		audioObject.transform.localPosition = Vector3.zero;
		_audio = audioObject.AddComponent<SoundObject>();
		
		AudioSource source = audioObject.AddComponent<AudioSource>();
		source.maxDistance = 20;
		source.rolloffMode = AudioRolloffMode.Linear;
	}
	
	/// <summary>
	/// The audio child is built on first use, and a null clip plays nothing.
	/// </summary>
	protected void PlaySound(AudioClip clip) 
	{
		if(_audio == null) AddAudio();
		
		if(clip != null) 
		{
			_audio.audio.clip = clip;
			_audio.audio.Play();
		}
	}
}
