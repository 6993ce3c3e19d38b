/*
 * Pause overlay. mostrarPausa activates this object and freezes game time by setting timeScale to
 * zero, and cerrarPausa reverses both. While the object is active, OnGUI draws a panel with two
 * buttons: one loads the main menu scene and the other asks the level controller to unpause.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuPausa : MonoBehaviour
{
  public GUIStyle estiloFondo;
  public GUIStyle estiloMainMenu;
  public GUIStyle estiloSalir;
  public ControladorDeNivel controlador;

  public void Start()
  {
  }

  public void OnGUI()
  {
    GUI.Box(new Rect(Screen.width * 0.03125f, Screen.height * 0.32617188f, Screen.width * 0.9375f, Screen.height * 0.34765625f), string.Empty, this.estiloFondo);
    if (GUI.Button(new Rect(Screen.width * 0.2578125f, Screen.height * 0.37109375f, Screen.width * 0.484375f, Screen.height * 0.15429688f), string.Empty, this.estiloMainMenu))
    {
      Application.LoadLevel("MenuPrincipal");
      // timeScale stays as set across scene loads, so it is set back to 1 here.
      this.cerrarPausa();
    }
    if (!GUI.Button(new Rect(Screen.width * 0.2578125f, Screen.height * 0.47851562f, Screen.width * 0.484375f, Screen.height * 0.15429688f), string.Empty, this.estiloSalir))
      return;
    this.controlador.despausar();
  }

  public void mostrarPausa()
  {
    this.gameObject.active = true;
    Time.timeScale = 0.0f;
  }

  public void cerrarPausa()
  {
    this.gameObject.active = false;
    Time.timeScale = 1f;
  }

  public void Update()
  {
  }

  public virtual void Main()
  {
  }
}
