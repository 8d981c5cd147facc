/*
 * Holds prefab, material, shader, texture and effect references assigned in the Unity inspector
 * and exposes each through a static read-only property, so other code can reach them without a
 * scene reference. The live instance is kept in a static field set in Awake and cleared in
 * OnDestroy. Every property returns null while no instance is alive, including before Awake runs,
 * so callers need a null check. Only one instance is tracked: a second Awake replaces the first,
 * and destroying any instance clears the field.
 */
using UnityEngine;

public class Prefabs : MonoBehaviour
{
    
    /// <summary>
    /// The only link between the static properties and the inspector-assigned fields below.
    /// </summary>
    static Prefabs _this;

    /// <summary>
    /// The public underscore fields are the inspector slots; arrays are handed out as the same
    /// array objects, so a caller's changes to an element show through the instance.
    /// </summary>
    public BasePlant[] _plantPrefabs;
    public Fertilizer _fertilizerPrefab;
    public BaseEnemy[] _enemyPrefabs;
    public GoodPilotBase[] _goodPilotBase;
    public DefaultBoss[] _bossPrefabs;
    public Parachute[] _aeroPrafab;

    public Material _mat;

    public Shader _burnShader;

    public Texture _burnTexture;

    public Material _matLine;

    public Boom[] _boom;

    public GameObject _freeze;
    public GameObject _slow;
    public GameObject[] _fertelizerEffect;

    public ParticleEmitter _burnFX;

    public Frog _frog;

    public ComicsText _comicsTextPrefab;

    public Material _bubleMaterial;

    public Material _textMaterial;

    /// <summary>
    /// Every property below follows this pattern: the live instance's field, or null when there is
    /// none.
    /// </summary>
    public static BasePlant[] plantPrefabs
    {
        get
        {
            return _this != null ? _this._plantPrefabs : null;
        }
    }

    public static Fertilizer fertilizerPrefab
    {
        get
        {
            return _this != null ? _this._fertilizerPrefab : null;
        }
    }

    public static BaseEnemy[] enemyPrefabs
    {
        get
        {
            return _this != null ? _this._enemyPrefabs : null;
        }
    }

    public static GoodPilotBase[] goodPilotBase
    {
        get
        {
            return _this != null ? _this._goodPilotBase : null;
        }
    }

    public static DefaultBoss[] bossPrefabs
    {
        get
        {
            return _this != null ? _this._bossPrefabs : null;
        }
    }

    public static Parachute[] aeroPrafab
    {
        get
        {
            return _this != null ? _this._aeroPrafab : null;
        }
    }

    public static Material mat
    {
        get
        {
            return _this != null ? _this._mat : null;
        }
    }

    public static Shader burnShader
    {
        get
        {
            return _this != null ? _this._burnShader : null;
        }
    }

    public static Texture burnTexture
    {
        get
        {
            return _this != null ? _this._burnTexture : null;
        }
    }

    public static Material matLine
    {
        get
        {
            return _this != null ? _this._matLine : null;
        }
    }

    public static Boom[] boom
    {
        get
        {
            return _this != null ? _this._boom : null;
        }
    }

    public static GameObject freeze
    {
        get
        {
            return _this != null ? _this._freeze : null;
        }
    }

    public static GameObject slow
    {
        get
        {
            return _this != null ? _this._slow : null;
        }
    }

    public static GameObject[] fertelizerEffect
    {
        get
        {
            return _this != null ? _this._fertelizerEffect : null;
        }
    }

    public static ParticleEmitter burnFX
    {
        get
        {
            return _this != null ? _this._burnFX : null;
        }
    }

    public static Frog frog
    {
        get
        {
            return _this != null ? _this._frog : null;
        }
    }

    public static ComicsText comicsTextPrefab
    {
        get
        {
            return _this != null ? _this._comicsTextPrefab : null;
        }
    }

    public static Material bubleMaterial
    {
        get
        {
            return _this != null ? _this._bubleMaterial : null;
        }
    }

    public static Material textMaterial
    {
        get
        {
            return _this != null ? _this._textMaterial : null;
        }
    }

    /// <summary>
    /// Registration happens here, so reads from other objects' Awake may still see null depending
    /// on execution order.
    /// </summary>
    public void Awake()
    {
        _this = this;
    }
    /// <summary>
    /// Clears the field unconditionally, even if another instance registered later.
    /// </summary>
    public void OnDestroy()
    {
        _this = null;
    }

}
