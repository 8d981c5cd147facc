/*
 * Base behaviour for every enemy: each instance enters the static list on Awake and leaves it on
 * destroy, so the all-enemy slowdown, freeze and poison calls reach only live enemies. Each
 * LateUpdate first handles pause, advances the scaled timer, ticks effect timers (which may deal
 * poison damage), runs the subclass phase logic and then caches the collider that collision
 * queries read. Damage flows through ApplyDamage, which calls ChangeState once when health crosses
 * half and StartDeath once at zero. Subclasses supply animation names and lengths, timing scale,
 * phase logic and collider shape through the virtual members.
 */
using AShim;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseEnemy : MonoBehaviour 
{
    /// <summary>
    /// True only while UpdateEffect applies a poison tick to a living enemy, so StartDeath can tell
    /// a poison kill from any other death and resets the poison achievement progress only for the
    /// latter.
    /// </summary>
    private static bool poisonAch = false;
    /// <summary>
    /// Live enemies in registration order; iterated by SlowdownAll, FreezeAll and PoisonAll.
    /// </summary>
    public static ArrayList all = new ArrayList();

    protected const float SIZE = 0.91f; 

    protected int _index;
    public int GetIndex() { return _index; }
    public static void Add(BaseEnemy enemy)
    {
        // The index is the list size at registration, and Remove does not renumber the others, so
        // it is an insertion number rather than a current position in the list.
        enemy._index = all.Count;
        all.Add(enemy);
    }
    public static void Remove(BaseEnemy enemy)
    {
        all.Remove(enemy);
    }

	protected float   _health;
	protected float   _healthMax;
	
	public float health { get { return _health; } }
	public float healthMax { get { return _healthMax; } }
	
    /// <summary>
    /// Indexed by the same animation id as animName; a length of zero or less marks a missing clip
    /// in PlayAnim.
    /// </summary>
    protected float[] animLength;
    public Animation anim;
    
    protected float _curAnimTime;
    protected float _time;

	public SkinnedMeshRenderer smr;
	public SkinnedMeshRenderer[] smrAdd;

    public GameObject slowdownObject;
    public GameObject freezeObject;
    public GameObject freezeDestroyObject;
    public GameObject poisonObject;
    /// <summary>
    /// Seconds left for each effect; zero or less means the effect is off.
    /// </summary>
    protected float _slowdownTime;
    protected float _freezeTime;
    protected float _poisonTime;

    public AudioClip deathSound;
    public AudioClip attackSound;

	public virtual void Init() { }
    /// <summary>
    /// AddAudio runs before any sound can play, and the effect resets hide every effect object and
    /// zero all timers so a new enemy starts clean; the freeze-break particles are stopped so they
    /// do not burst at spawn.
    /// </summary>
    public virtual void Awake()
    {
		Add(this);
        Init();

        AddAudio();

        SetDefaultEffect();
        UnsetPoisonEffect();

		if (freezeDestroyObject != null)
		{
			freezeDestroyObject.transform.particleSystem.Stop();
			freezeDestroyObject.transform.particleSystem.Clear();
		}
	}
	
	public virtual void OnDestroy() {
		Remove(this);
		// The meshes ChangeState copied belong to this enemy alone.
		if (_meshCopied)
		{
			if (smr != null) Destroy(smr.sharedMesh);
			foreach (SkinnedMeshRenderer v in smrAdd) Destroy(v.sharedMesh);
		}
	}

    public virtual void Appearance() {}

    protected SoundObject _audio;
    protected bool _isEating;

    /// <summary>
    /// Box.zero until the first unpaused LateUpdate fills it from _GetCollider.
    /// </summary>
    protected Box _collider = Box.zero;
    
    public Box GetCollider() { return _collider; }
    /// <summary>
    /// For position (x, y) and cell radius r the box spans x - r/2 to x + r/2 horizontally and y to
    /// y + r vertically.
    /// </summary>
    public virtual Box _GetCollider()
    {
        Vector3 v = transform.position;
        return new Box(new Vector2(v.x-0.5f*CONST.CELL_RADIUS, transform.position.y),
                       new Vector2(transform.position.x + 0.5f * CONST.CELL_RADIUS, transform.position.y + 1.0f * CONST.CELL_RADIUS));
    }

    /// <summary>
    /// While eating, collisions report noExist; otherwise the test uses the collider cached in the
    /// last LateUpdate, not the current transform.
    /// </summary>
    public virtual IntersectResult IsCollision(Circle circle)
    {
        IntersectResult intersect = IntersectResult.noExist;
		
        if (CanCollide())
          intersect = CollisionClass.GetIntersect(circle, GetCollider());
        
        return intersect;
    }
    public virtual IntersectResult IsCollision(Segment segment)
    {
        IntersectResult intersect = IntersectResult.noExist;
		
        if (CanCollide())
          intersect = CollisionClass.GetIntersect(segment, GetCollider());
        
        return intersect;
    }
    public virtual bool CanCollide()
    {
        return !_isEating;
    }
    public virtual bool PumpkinCollide(Node node)//когда торкнулась тиква
    {
        return false;
    }

    protected virtual void StartDeath(bool burn) 
    {
        PlaySound(ENEMY_SOUND.DEATH);
        SetDefaultEffect(); UnsetPoisonEffect();
        if (!poisonAch && !GameLogic.isEnd) APvDZ_Progress.ResetParam(ACHIEVEMENT.POISON);
        GameLogic.DeathEnemy(GetType(), pointsMul);
    }
    protected virtual void StartAttack()
    {
        PlaySound(ENEMY_SOUND.ATTACK);
    }


    public float pointsMul = 1f;
    /// <summary>
    /// -1 means no current animation; for _currentAnimPos it means no position saved by a pause.
    /// </summary>
    protected int _currentAnim = -1;
    protected float _currentAnimPos = -1;
    protected virtual string[] animName
    {
        get
        {
            return null;
        }
    }
    protected float PlayAnim(int anim, float time)
    {
        return PlayAnim(anim, time, false);
    }
    /// <summary>
    /// Returns seconds left from time to the clip's end, for example a length of 2 at time 0.5
    /// gives 1.5; with blend the clip is not restarted, only recorded as current, and a missing
    /// clip logs, stops the animation and returns 0.
    /// </summary>
    protected virtual float PlayAnim(int anim, float time, bool blend)
    {
        float timeLeft = 0;
        if (animLength[anim] > 0.0f)
        {
            if (!blend)
            {
                this.anim.Play(animName[anim]);
                this.anim[animName[anim]].time = time;

            }
            _currentAnim = anim;
            timeLeft = animLength[anim] - time;
        }
        else
        {
            Debug.LogError("NO ANIMATION: "+animName[anim]);
            this.anim.Stop();
            _currentAnim = -1;
        }
        return timeLeft;
    }
    
    /// <summary>
    /// While paused, the animation time is saved only once (guarded by _currentAnimPos &lt; 0) and
    /// the method returns before timers, effects or the collider change; on the first unpaused
    /// frame the clip restarts at the saved time and the marker resets to -1.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (GameLogic.isPause)
        {
            if (anim != null && _currentAnimPos < 0)
            {
                if (_currentAnim >= 0) _currentAnimPos = anim[animName[_currentAnim]].time;
                else _currentAnimPos = 0f;
                anim.Stop();
				if (freezeObject)
                if (freezeObject.transform.particleSystem.isPlaying)
                    freezeObject.transform.particleSystem.Pause();
            }
            return;
        }
        else
        {
            if (anim != null)
            {
                if (_currentAnimPos >= 0)
                {
                    if (_currentAnim >= 0) PlayAnim(_currentAnim, _currentAnimPos);
                    _currentAnimPos = -1;
                }
            }
			// Freeze particles are paused with the game, so they are restarted here while freeze
			// time remains.
			if (freezeObject)
            if (_freezeTime > 0)
            {
                if (!freezeObject.transform.particleSystem.isPlaying)
                    freezeObject.transform.particleSystem.Play();
            }
        }

        _time += Time.deltaTime * GetCoef();

        UpdateEffect(Time.deltaTime);


        if (!_isEating)
            PhaseUpdate();

        // Refreshed last, after PhaseUpdate may have moved the enemy.
        _collider = _GetCollider();
    }

    protected virtual void PhaseUpdate() { }
    protected virtual float GetCoef() //ускорение/замедление игрового времени
    {
        return 1;
    }

    public void ApplyDamage(float value)
    {
		ApplyDamage(value,false);
    }
	/// <summary>
	/// Dead or eating enemies ignore damage, so StartDeath runs once. ChangeState fires only on the
	/// hit that crosses half: with healthMax 10, a hit of 2 at health 6 gives 4 and triggers it, a
	/// later hit from 4 does not, and a hit that goes straight from above half to zero only kills.
	/// </summary>
	public virtual void ApplyDamage(float value,bool burn)
    {
        if (_health <= 0 || _isEating) return;

		float oldHealth = _health;
        _health -= value;
        if (_health <= 0)
        {
            StartDeath(burn);
        }
        else if (oldHealth>0.5f*_healthMax && _health <= 0.5f * _healthMax)
        {
            ChangeState();
        }
    }

    /// <summary>
    /// Set by ChangeState so OnDestroy destroys the per-enemy mesh copies.
    /// </summary>
    private bool _meshCopied;
    /// <summary>
    /// Each mesh is cloned before editing so the shared asset stays unchanged for other enemies;
    /// every UV shifts right by 0.25, for example (0.1, 0.5) becomes (0.35, 0.5).
    /// </summary>
    protected virtual void ChangeState()
    {
        _meshCopied = true;
        if (smr!=null)
		{
			Mesh m = (Mesh)Object.Instantiate(smr.sharedMesh);
			
			Vector2[] uvs = m.uv;
			for (int i=0;i<uvs.Length;i++) 
				 uvs[i] += Vector2.right*0.25f;
			
			m.uv = uvs;
			
			smr.sharedMesh = m;
		}
		
		foreach (SkinnedMeshRenderer v in smrAdd)
		{
			Mesh m = (Mesh)Object.Instantiate(v.sharedMesh);
			
			Vector2[] uvs = m.uv;
			for (int i=0;i<uvs.Length;i++) 
				 uvs[i] += Vector2.right*0.25f;
			
			m.uv = uvs;
			
            v.sharedMesh = m;
		}
    }

    public static void SlowdownAll()
    {
        foreach (BaseEnemy v in all) v.Slowdown(10);
    }
    public static void FreezeAll()
    {
        foreach (BaseEnemy v in all) v.Freeze(8);
    }
    public static void PoisonAll()
    {
        foreach (BaseEnemy v in all) v.Poison(10);
    }

    /// <summary>
    /// Slowdown and freeze tick as alternatives, slowdown first; when a freeze ends the break
    /// particles play. Poison ticks independently at 0.55 health per second, so a 10-second poison
    /// deals about 5.5, and the tick on which it expires still deals damage.
    /// </summary>
    protected virtual void UpdateEffect(float deltaTime)
    {
        if (_slowdownTime > 0)
        {
            _slowdownTime -= deltaTime;
            if (_slowdownTime <= 0)
            {
                SetDefaultEffect();
            }
        }
        else if (_freezeTime > 0)
        {
            _freezeTime -= deltaTime;
            if (_freezeTime <= 0)
            {
                if (freezeDestroyObject != null) freezeDestroyObject.transform.particleSystem.Play();
                SetDefaultEffect();
            }
        }
		
		if (_poisonTime>0)
		{
			_poisonTime -= deltaTime;
            if (_poisonTime <= 0)
            {
                UnsetPoisonEffect();
            }
			
            // poisonAch frames only this damage call, so a kill here increments the achievement
            // and StartDeath sees it set.
            poisonAch = _health > 0;
			ApplyDamage(0.55f*deltaTime);
            if (poisonAch && _health <= 0) APvDZ_Progress.IncParam(ACHIEVEMENT.POISON);
            poisonAch = false;
        }
    }

    /// <summary>
    /// Ignored while frozen; a running slowdown keeps the longer of its remaining time and the new
    /// one, so 3 remaining and 10 new gives 10, 12 remaining gives 12.
    /// </summary>
    public virtual void Slowdown(float time)
    {
        if (time <= 0 || slowdownObject == null ||
            _freezeTime > 0) return;

        if (_slowdownTime <= 0)
        {
            _slowdownTime = time;
            SetSlowdownEffect();
        }
        else _slowdownTime = Mathf.Max(_slowdownTime, time);
    }
    protected virtual void SetSlowdownEffect()
    {
        slowdownObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// SetDefaultEffect zeroes both timers and ends any slowdown, so the old freeze time is saved
    /// first and the longer one is kept.
    /// </summary>
    public virtual void Freeze(float time)
    {
        if (time <= 0 || freezeObject == null) return;

        float oldFreezeTime = _freezeTime;
        SetDefaultEffect();
        if (oldFreezeTime <= 0) _freezeTime = time;
        else _freezeTime = Mathf.Max(oldFreezeTime, time);
        SetFreezeEffect();
    }
    protected virtual void SetFreezeEffect()
    {
        freezeObject.transform.particleSystem.Play();
    }

    public virtual void Poison(float time)
    {
        if (time <= 0 || poisonObject == null) return;

        if (_poisonTime <= 0)
        {
            _poisonTime = time;
            SetPoisonEffect();
        }
        else _poisonTime = Mathf.Max(_poisonTime, time);
    }
    public virtual void SetPoisonEffect()
    {
        poisonObject.transform.particleSystem.Play();
    }
    public virtual void UnsetPoisonEffect()
    {
        if (poisonObject != null)  poisonObject.transform.particleSystem.Stop();
        _poisonTime = 0;
    }

    /// <summary>
    /// Clears slowdown and freeze but leaves poison running.
    /// </summary>
    protected virtual void SetDefaultEffect()
    {
        _slowdownTime = 0;
        if (slowdownObject) slowdownObject.SetActiveRecursively(false);
        _freezeTime = 0;
        if (freezeObject)
        {
            freezeObject.transform.particleSystem.Stop();
            freezeObject.transform.particleSystem.Clear();
        }
	}
	
	public virtual int GetY () { return 0; }

    /// <summary>
    /// A child object at the enemy's position carries the SoundObject and an AudioSource that fades
    /// linearly out to 20 units.
    /// </summary>
    private void AddAudio()
    {
        GameObject go = new GameObject("Sound");
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        _audio = go.AddComponent<SoundObject>();

        AudioSource snd = go.AddComponent<AudioSource>();
        snd.maxDistance = 20;
        snd.rolloffMode = AudioRolloffMode.Linear;
    }

    protected void PlaySound(ENEMY_SOUND sound)
    {
        switch (sound)
        {
            case ENEMY_SOUND.DEATH: PlaySound(deathSound); break;
            case ENEMY_SOUND.ATTACK: PlaySound(attackSound); break;
        }
    }
    /// <summary>
    /// Replaces the clip the source holds, so a new sound cuts off one still playing.
    /// </summary>
    protected void PlaySound(AudioClip clip)
    {
        if (_audio != null && clip != null)
        {
            _audio.audio.clip = clip;
            _audio.audio.Play();
        }
    }

    public virtual bool CanEat()
    {
        return !_isEating && _health > 0;
    }
    /// <summary>
    /// Eating disables collisions, damage and PhaseUpdate, and makes CanEat false.
    /// </summary>
    public virtual void StartEat()
    {
        _isEating = true;
    }
}
