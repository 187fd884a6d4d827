using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// A Program to be executed on application start (or first time the GameObject becomes active).
  /// </summary>
  [HelpAttribute("en", "Program to be executed on application start (or first time the GameObject becomes active).")]
  [HelpAttribute("es", "Programa que se ejecutará al iniciar la aplicación (o la primera vez que el GameObject esté activo).")]
  [AddComponentMenu("")]
  [HideInSelector]
  public sealed class OnStart : Program { }
}
