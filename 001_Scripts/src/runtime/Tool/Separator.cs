/*
 * Carries nothing but an id, is marked HideInSelector, and turns itself off on reset, so it has no
 * runtime behavior of its own.
 */
using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// Vertical empty space between blocks.
  /// </summary>
  [Help("en", "Vertical empty space between blocks.")]
  [Help("es", "Espacio vertical vacío entre bloques.")]
  [HideInSelector]
  [AddComponentMenu("")]
  public sealed class Separator : Block
  {
    [SerializeField] private string _id = "";

    public string id { get { return _id; } }

    protected override void OnReset()
    {
      enabled = false;
    }
  }
}
