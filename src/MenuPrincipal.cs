/*
 * Main menu drawn each frame with immediate-mode GUI at screen-relative positions. Most buttons
 * ask the menu controller to switch to a numbered submenu (1 to 4). The continue button instead
 * scans the saved star counts for the first stage not yet cleared and loads that race scene
 * directly.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuPrincipal : MonoBehaviour
{
  public GUIStyle estiloFondo;
  public GUIStyle estiloLogo;
  public GUIStyle estiloBotonNuevo;
  public GUIStyle estiloBotonCargarNivel;
  public GUIStyle estiloContinuar;
  public GUIStyle estiloRanking;
  public GUIStyle estiloAyuda;
  public GUIStyle estiloCreditos;
  public ControladorDeMenu controladorMenu;

  public void Start()
  {
  }

  public void Update()
  {
  }

  public void OnGUI()
  {
    GUI.Box(new Rect(0.0f, 0.0f, Screen.width, Screen.height), string.Empty, this.estiloFondo);
    GUI.Box(new Rect(Screen.width * 0.05338542f, Screen.height * 0.068359375f, Screen.width * 0.8932292f, Screen.height * 0.4140625f), string.Empty, this.estiloLogo);
    if (GUI.Button(new Rect(0.0f, Screen.height * 0.5078125f, Screen.width * 0.52213544f, Screen.height * 0.16601562f), string.Empty, this.estiloBotonNuevo))
      this.controladorMenu.CambioAMenu(1);
    if (GUI.Button(new Rect(Screen.width * 0.4752604f, Screen.height * 0.5078125f, Screen.width * 0.52213544f, Screen.height * 0.16601562f), string.Empty, this.estiloBotonCargarNivel))
      this.controladorMenu.CambioAMenu(2);
    if (GUI.Button(new Rect(0.0f, Screen.height * 0.6347656f, Screen.width * 0.52213544f, Screen.height * 0.16601562f), string.Empty, this.estiloContinuar))
    {
      // Scans 5 tournaments of 10 levels each, in order. If every saved count is above zero, the
      // button does nothing.
      int torneo = 0;
      while (torneo < 5)
      {
        for (int nivel = 0; nivel < 10; ++nivel)
        {
          // Keys look like EstrellasStage0_3. A missing key yields -1, so unsaved stages and
          // zero-star stages both stop the scan.
          int estrellas = PlayerPrefs.GetInt("EstrellasStage" + torneo + "_" + nivel, -1);
          Debug.Log("torneo " + torneo + " nivel " + nivel + "estrellas " + estrellas);
          if (estrellas <= 0)
          {
            // Stores the index one before the stopping level. For example, stopping at torneo 1,
            // nivel 0 stores -1 and loads StageCarrera_2.
            this.controladorMenu.datosPersistentes.nivelSeleccionado = nivel - 1;
            Application.LoadLevel("StageCarrera_" + (torneo + 1));
            return;
          }
        }
        ++torneo;
      }
    }
    if (GUI.Button(new Rect(0.0f, Screen.height * 0.76171875f, Screen.width * 0.52213544f, Screen.height * 0.16601562f), string.Empty, this.estiloAyuda))
      this.controladorMenu.CambioAMenu(3);
    if (!GUI.Button(new Rect(Screen.width * 0.4752604f, Screen.height * 0.76171875f, Screen.width * 0.52213544f, Screen.height * 0.16601562f), string.Empty, this.estiloCreditos))
      return;
    this.controladorMenu.CambioAMenu(4);
  }

  public virtual void Main()
  {
  }
}
