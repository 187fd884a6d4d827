/*
 * Keeps a fixed number of inactive copies of a model GameObject, made once on load as children of
 * this object and reused instead of created on demand. GetObject hands out the next unused copy,
 * searching in a ring from a cursor. ReleaseObject takes a copy back: it deactivates it, restores
 * the transform recorded from the first clone and puts its Rigidbody or Rigidbody2D to sleep.
 * Usage flags and cached bodies live in dictionaries keyed by copy, and each copy carries a
 * PoolStamp pointing back to this pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// Definition of a pool of objects.
  /// </summary>
  [Help("en", "Definition of a pool of objects.")]
  [Help("es", "Definición de un pool de objetos.")]
  [AddComponentMenu("")]
  public sealed class Pool : ToolBlock
  {
    [SerializeField] private GameObject _model;
    [SerializeField] private Variable _modelVar;
    [SerializeField] private int _capacity;

    /// <summary>
    /// Null until OnLoad fills it; the null check there stops a second load from making another set
    /// of copies.
    /// </summary>
    private List<GameObject> _objects;

    /// <summary>
    /// The Variable's value is used when bound, with _model as the default, and the result is cast
    /// to GameObject.
    /// </summary>
    public GameObject model { get { return _modelVar.GetValue(_model) as GameObject; } }
    public int capacity { get { return _capacity; } }

    private Dictionary<GameObject, bool> _usage = new Dictionary<GameObject, bool>();
    private Dictionary<GameObject, Rigidbody> _rigidbody = new Dictionary<GameObject, Rigidbody>();
    private Dictionary<GameObject, Rigidbody2D> _rigidbody2d = new Dictionary<GameObject, Rigidbody2D>();
    private Transform _initParent;
    private Vector3 _initPosition;
    private Vector3 _initRotation;
    private Vector3 _initScale;
    /// <summary>
    /// Slot where the next search starts; it advances past each slot inspected, so hand-outs rotate
    /// over the copies.
    /// </summary>
    private int _cursor;

    protected override void OnUpgrade()
    {
      if (versionInt < VersionUtils.v10Int)
      {
        // Pre-v10 blocks are hidden, given an id, and carry their enabled state over to
        // enabledInEditor before being disabled and registered with the upgrader.
        HideInInspector();
        SetId();
        enabledInEditor = enabled;
        enabled = false;
        Upgrader._GetUpgradePelreLia(gameObject).AddBlock(this);
      }
    }

    protected override void OnLoad()
    {
      if (OrphanityCheck()) return;
      if (_objects != null) return;

      GameObject model = this.model;

      // With no model, or with the pool's own object as model, capacity becomes 0, so GetObject
      // returns null without touching the list.
      if (model == null)
      {
        _capacity = 0;
        return;
      }

      if (model == gameObject)
      {
        _capacity = 0;
        return;
      }

      _objects = new List<GameObject>();

      for (int i = 0; i < _capacity; i++)
      {
        GameObject clone = Instantiate(model) as GameObject;

        if (clone == null)
        {
          _capacity -= 1;
          continue;
        }

        if (i == 0)
        {
          // The first clone's local position, rotation and scale are recorded once, with this
          // object as parent, and restored on each release.
          _initParent = transform;
          _initPosition = clone.transform.localPosition;
          _initRotation = clone.transform.localEulerAngles;
          _initScale = clone.transform.localScale;
        }
        _objects.Add(clone);
        Blocks.LoadBlocksInGameObject(clone);
        // A model named "Bullet" gives children "Bullet0", "Bullet1" and so on.
        clone.name = model.name + i;
        clone.transform.parent = transform;
        clone.SetActive(false);
        _usage.Add(clone, false);
        // Bodies are looked up once here; either may be null, which ReleaseObject checks.
        _rigidbody.Add(clone, clone.GetComponent<Rigidbody>());
        _rigidbody2d.Add(clone, clone.GetComponent<Rigidbody2D>());

        PoolStamp stamp = clone.GetComponent<PoolStamp>();
        stamp = stamp == null ? clone.AddComponent<PoolStamp>() : stamp;
        stamp.pool = this;
      }
    }

    public GameObject GetObject(bool activate = false)
    {
      int cursorBefore = _cursor;

      // The search runs from the cursor to the end, then wraps to 0 up to where it began, so each
      // slot is checked once: capacity 4 and cursor 2 checks slots 2, 3, 0, 1. It returns null
      // when all copies are in use.
      while (_cursor < _capacity)
      {
        GameObject go = GetObjectAtIndexIfNotInUse(_cursor++, activate);

        if (go != null) return go;
      }

      _cursor = 0;

      while (_cursor < cursorBefore)
      {
        GameObject go = GetObjectAtIndexIfNotInUse(_cursor++, activate);

        if (go != null) return go;
      }

      return null;
    }

    private GameObject GetObjectAtIndexIfNotInUse(int index, bool activate = false)
    {
      GameObject go = _objects[index];

      if (_usage[go] == false)
      {
        _usage[go] = true;
        // Copies stay inactive unless activate is true.
        if (activate) go.SetActive(true);
        return go;
      }

      return null;
    }

    public void ReleaseObject(GameObject go)
    {
      // Objects not made by this pool, or already free, are ignored, so a second release of the
      // same copy has no effect.
      if (_usage.ContainsKey(go) && _usage[go])
      {
        _usage[go] = false;
        go.SetActive(false);
        go.transform.parent = _initParent;
        go.transform.localPosition = _initPosition;
        go.transform.localEulerAngles = _initRotation;
        go.transform.localScale = _initScale;

        Rigidbody rb = _rigidbody[go];
        if (rb != null)
        {
          rb.Sleep();
        }
        else
        {
          // Rigidbody2D is checked only when the copy has no 3D Rigidbody.
          Rigidbody2D rb2d = _rigidbody2d[go];
          if (rb2d != null) rb2d.Sleep();
        }
      }
    }

    public void ReleaseAll()
    {
      for (int i = 0; i < _capacity; i++)
      {
        ReleaseObject(_objects[i]);
      }
      // Reset so the next search starts from slot 0.
      _cursor = 0;
    }
  }
}
