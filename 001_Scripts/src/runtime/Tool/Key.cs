/*
 * Tracks one key's state each frame through Unity's Input class; the key code and whether it works
 * while paused may each come from a Variable. Update sets isDown, justDown and justUp and sends
 * KeyDownEvent or KeyUpEvent, carrying this key, through DispatchToAll. Frames are skipped while
 * the block is disabled in the editor, while the root is disabled, or while the game is paused
 * without pause support. OnLoad runs OrphanityCheck and enables the component.
 */
using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// Definition of a key that can be queried for state.
  /// </summary>
  [Help("en", "Definition of a key that can be queried for state.")]
  [Help("es", "Definición de una tecla cuyo estado puede consultarse.")]
  [AddComponentMenu("")]
  public sealed class Key : ToolBlock
  {
    [SerializeField] private KeyCode _code;
    [SerializeField] private Variable _codeVar;
    [SerializeField] private bool _enabledInPause;
    [SerializeField] private Variable _enabledInPauseVar;

    public KeyCode code
    {
      // The Variable holds an enum, so the default is boxed as System.Enum and the result is cast
      // back to KeyCode.
      get { return (KeyCode)_codeVar.GetValue((System.Enum)_code); }
      set
      {
        _code = value;
        _codeVar = null;
      }
    }
    public bool enabledInPause { get { return _enabledInPauseVar.GetValue(_enabledInPause); } }
    public bool isDown { get; internal set; }
    public bool justDown { get; internal set; }
    public bool justUp { get; internal set; }

    protected override void OnReset()
    {
      enabled = true;
    }

    protected override void OnLoad()
    {
      OrphanityCheck();
      enabled = true;
    }

    private void Update()
    {
      // Early returns leave all three flags unchanged, so a key held when the game pauses still
      // reads as down.
      if (!enabledInEditor) return;
      if (!rootEnabled) return;
      if (Game.paused && !enabledInPause) return;

      // A press and release within one frame also sets justUp here; the fall-through branch on the
      // next frame then fires the up event.
      if (Input.GetKeyDown(code))
      {
        justDown = true;
        isDown = true;
        justUp = Input.GetKeyUp(code);
        FireKeyDownEvent();
        return;
      }

      if (Input.GetKey(code))
      {
        justDown = false;
        isDown = true;
        justUp = false;
        return;
      }

      if (Input.GetKeyUp(code))
      {
        justDown = false;
        isDown = false;
        justUp = true;
        FireKeyUpEvent();
        return;
      }

      // Reached when the key was not pressed, held or released this frame. If the last frame saw
      // both press and release, the up event fires now; otherwise any justUp left over from a
      // release is cleared.
      if (justDown && justUp)
      {
        FireKeyUpEvent();
      }
      else
      {
        justUp = false;
      }
      justDown = false;
      isDown = false;
    }

    private void FireKeyDownEvent()
    {
      KeyDownEvent e = new KeyDownEvent();
      e.key = this;
      e.DispatchToAll();
    }

    private void FireKeyUpEvent()
    {
      KeyUpEvent e = new KeyUpEvent();
      e.key = this;
      e.DispatchToAll();
    }
  }
}
