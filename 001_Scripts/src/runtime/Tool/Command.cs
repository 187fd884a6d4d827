/*
 * Holds a reference to a Program plus how it is shown as a button: display mode, label text, width
 * and an optional description. The same _id is returned to both controls and selectors, with the
 * fixed type name "Command" and renaming allowed. The component disables itself on reset. Blocks
 * saved before the v10 version number are also disabled on upgrade and registered with the
 * upgrader for their game object.
 */
using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// Identifiable and actionable (as button) shortcut to a Program.
  /// </summary>
  [Help("en", "Identifiable and actionable (as button) shortcut to a Program.")]
  [Help("es", "Atajo identificable y accionable (como botón) para un Programa.")]
  [AddComponentMenu("")]
  public sealed class Command : Block, IIdentifiable
  {
    /// <summary>
    /// Empty by default; SetId runs on reset and replaces only an empty id.
    /// </summary>
    [SerializeField] private string _id = "";
    /// <summary>
    /// None is the default; the other three modes place the button across the full width, or
    /// aligned left or right.
    /// </summary>
    [SerializeField] private Display _display = Display.None;
    [SerializeField] private Program _program;
    [SerializeField] private string _text = "Execute";
    [SerializeField] private int _width = 100;
    [SerializeField] private bool _showDescription;
    [SerializeField] private string _description = "";

    public enum Display
    {
      None,
      [DisplayAs("Button (Full Width)")]
      ButtonFull,
      [DisplayAs("Button (Left)")]
      ButtonLeft,
      [DisplayAs("Button (Right)")]
      ButtonRight
    }

    public string id { get { return _id; } }
    public Program program { get { return _program; } }
    public Display display { get { return _display; } }
    public string text { get { return _text; } }
    public int width { get { return _width; } }
    public string description { get { return _description; } }

    protected override void OnReset()
    {
      enabled = false;
      SetId();
    }

    private void SetId()
    {
      // For example, "" becomes "Command", while "Fire" stays "Fire".
      _id = _id == "" ? "Command" : _id;
    }

    protected override void OnUpgrade()
    {
      // Only older blocks are touched; current ones keep their enabled state.
      if (versionInt < VersionUtils.v10Int)
      {
        enabled = false;
        Upgrader._GetUpgradePelreLia(gameObject).AddBlock(this);
      }
    }

    public string GetIdForControls()
    {
      return _id;
    }

    public string GetIdForSelectors()
    {
      return _id;
    }

    public string GetTypeForSelectors()
    {
      return "Command";
    }

    public bool AcceptsRename()
    {
      return true;
    }

    public override string ToString()
    {
      // For example, object "Panel" with id "Command" gives "Panel<Command> (PelreLia.Command)".
      return string.Format("{0}<{1}> ({2})", gameObject.name, id, GetType().FullName);
    }

  }
}
