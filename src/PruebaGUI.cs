/*
 * Draws a background and three buttons at fixed pixel rectangles for a 768 by 1024 layout. Clicks
 * return values that are not used, and the sizes do not scale with the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class PruebaGUI : MonoBehaviour
{
  public GUIStyle estiloFondo;
  public GUIStyle estiloBotonCarrera;
  public GUIStyle estiloBotonDesafio;
  public GUIStyle estiloBotonVolver;

  public void Start()
  {
  }

  public void Update()
  {
  }

  public void OnGUI()
  {
    GUI.Box(new Rect(0.0f, 0.0f, 768f, 1024f), string.Empty, this.estiloFondo);
    GUI.Button(new Rect(129f, 230f, 510f, 232f), string.Empty, this.estiloBotonCarrera);
    GUI.Button(new Rect(129f, 460f, 510f, 232f), string.Empty, this.estiloBotonDesafio);
    GUI.Button(new Rect(50f, 840f, 168f, 144f), string.Empty, this.estiloBotonVolver);
  }

  public virtual void Main()
  {
  }
}
