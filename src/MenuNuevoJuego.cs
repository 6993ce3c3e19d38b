/*
 * New-game menu built with immediate-mode GUI. Start computes the rectangles once as fractions of
 * the screen size, and OnGUI draws a full-screen background and three image-only buttons each
 * frame. The first two buttons load a race or challenge stage scene, and the third asks the menu
 * controller to switch to menu 0.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuNuevoJuego : MonoBehaviour
{
  public GUIStyle estiloFondo;
  public GUIStyle estiloCarrera;
  public GUIStyle estiloDesafio;
  public GUIStyle estiloVolver;
  public ControladorDeMenu controladorMenu;
  private Rect dimensionesCarrera;
  private Rect dimensionesDesafio;
  private Rect dimensionesFondo;
  private Rect dimensionesVolver;

  public void Start()
  {
    this.dimensionesFondo = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
    // Width is two thirds of the screen, and x centres the button: on a 768-wide screen the width
    // is 512 and x is 128.
    this.dimensionesCarrera = new Rect(0.0f, 0.0f, Screen.width * 0.6666667f, Screen.height * 0.2265625f);
    this.dimensionesCarrera.x = (Screen.width - this.dimensionesCarrera.width) / 2f;
    this.dimensionesCarrera.y = Screen.height * 0.3f;
    this.dimensionesDesafio = new Rect(0.0f, 0.0f, Screen.width * 0.6666667f, Screen.height * 0.2265625f);
    this.dimensionesDesafio.x = (Screen.width - this.dimensionesDesafio.width) / 2f;
    this.dimensionesDesafio.y = Screen.height * 0.5f;
    this.dimensionesVolver = new Rect(Screen.width * 0.065104164f, Screen.height * 0.8203125f, Screen.width * 0.21875f, Screen.height * 0.140625f);
    // These assignments replace the x and y given to the constructor, so only these fractions
    // place the back button.
    this.dimensionesVolver.x = Screen.width * 0.0651f;
    this.dimensionesVolver.y = Screen.height * 0.88f;
  }

  public void OnGUI()
  {
    GUI.Box(this.dimensionesFondo, string.Empty, this.estiloFondo);
    if (GUI.Button(this.dimensionesCarrera, string.Empty, this.estiloCarrera))
      Application.LoadLevel("StageCarrera_1");
    if (GUI.Button(this.dimensionesDesafio, string.Empty, this.estiloDesafio))
      Application.LoadLevel("StageDesafio_1");
    if (!GUI.Button(this.dimensionesVolver, string.Empty, this.estiloVolver))
      return;
    this.controladorMenu.CambioAMenu(0);
  }

  public void Update()
  {
  }

  public virtual void Main()
  {
  }
}
