/*
 * Paged help screen. Start lays out rectangles as screen fractions. OnGUI draws a background, a
 * help header button with no action, a back button to menu 0, up and down arrows, and the current
 * page from estiloTutoriales. tuteActual indexes that array, two flags decide which arrows appear,
 * and both arrows play the select sound.
 */
using System;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
  public GUIStyle estiloFondo;
  public GUIStyle[] estiloTutoriales;
  public GUIStyle estiloAyuda;
  public GUIStyle estiloVolver;
  public GUIStyle estiloFlechaArriba;
  public GUIStyle estiloFlechaAbajo;
  public ControladorDeMenu controladorMenu;
  public int tuteActual;
  private Rect dimensionesBtnAyuda;
  private Rect dimensionesBtnVolver;
  private Rect dimensionesBtnArriba;
  private Rect dimensionesBtnAbajo;
  private Rect dimensionesTute;
  private bool mostrarFlechaArriba;
  private bool mostrarFlechaAbajo;

  public Tutorial() => this.mostrarFlechaAbajo = true;

  public void Start()
  {
    this.dimensionesBtnAyuda = new Rect(0.0f, 0.0f, Screen.width * 0.52213544f, Screen.height * 0.16601562f);
    // Centred layout with x = (screen width - width) / 2. On a 768-wide screen the 401-pixel
    // header sits at about x 183.
    this.dimensionesBtnAyuda.x = (Screen.width - this.dimensionesBtnAyuda.width) / 2f;
    this.dimensionesBtnAyuda.y = Screen.height * 0.05f;
    this.dimensionesBtnVolver = new Rect(0.0f, 0.0f, Screen.width * 0.21875f, Screen.height * 0.140625f);
    this.dimensionesBtnVolver.x = Screen.width * 0.02f;
    this.dimensionesBtnVolver.y = Screen.height * 0.9f;
    this.dimensionesBtnArriba = new Rect(0.0f, 0.0f, Screen.width * 0.0625f, Screen.height * 0.040039062f);
    this.dimensionesBtnArriba.x = (Screen.width - this.dimensionesBtnArriba.width) / 2f;
    this.dimensionesBtnArriba.y = Screen.height * 0.025f;
    this.dimensionesBtnAbajo = new Rect(0.0f, 0.0f, Screen.width * 0.098958336f, Screen.height * 0.064453125f);
    this.dimensionesBtnAbajo.x = (Screen.width - this.dimensionesBtnAbajo.width) / 2f;
    this.dimensionesBtnAbajo.y = Screen.height * 0.92f;
    // The page box is centred in both directions. On a 768x1024 screen it is 626 by 524 at (71,
    // 250).
    this.dimensionesTute = new Rect(0.0f, 0.0f, Screen.width * 0.8151042f, Screen.height * 0.51171875f);
    this.dimensionesTute.x = (Screen.width - this.dimensionesTute.width) / 2f;
    this.dimensionesTute.y = (Screen.height - this.dimensionesTute.height) / 2f;
  }

  public void OnGUI()
  {
    GUI.Box(new Rect(0.0f, 0.0f, Screen.width, Screen.height), string.Empty, this.estiloFondo);
    GUI.Button(this.dimensionesBtnAyuda, string.Empty, this.estiloAyuda);
    if (GUI.Button(this.dimensionesBtnVolver, string.Empty, this.estiloVolver))
      this.controladorMenu.CambioAMenu(0);
    // At first only the down arrow shows, because the constructor sets it. The up arrow appears
    // only after a first move down.
    if (this.mostrarFlechaAbajo && GUI.Button(this.dimensionesBtnAbajo, string.Empty, this.estiloFlechaAbajo))
    {
      this.controladorMenu.playSelect();
      Debug.Log("flecha abajo");
      // Moving down clamps at the last page and hides the down arrow there. With 4 pages, reaching
      // index 3 hides it. Either way the up arrow is shown.
      ++this.tuteActual;
      if (this.tuteActual >= this.estiloTutoriales.Length - 1)
      {
        this.tuteActual = this.estiloTutoriales.Length - 1;
        this.mostrarFlechaAbajo = false;
        this.mostrarFlechaArriba = true;
      }
      else
        this.mostrarFlechaArriba = true;
    }
    if (this.mostrarFlechaArriba && GUI.Button(this.dimensionesBtnArriba, string.Empty, this.estiloFlechaArriba))
    {
      this.controladorMenu.playSelect();
      Debug.Log("flecha arriba");
      --this.tuteActual;
      // The up arrow hides only when a click would go below 0. From page 1, one click reaches page
      // 0 with the arrow still shown, and the next click clamps to 0 and hides it.
      if (this.tuteActual < 0)
      {
        this.mostrarFlechaArriba = false;
        this.tuteActual = 0;
      }
      else
        this.mostrarFlechaAbajo = true;
    }
    // Drawn after the arrows so the page reflects this frame's clicks. The clamps above keep
    // tuteActual within the array.
    GUI.Box(this.dimensionesTute, string.Empty, this.estiloTutoriales[this.tuteActual]);
  }

  public void Update()
  {
  }

  public virtual void Main()
  {
  }
}
