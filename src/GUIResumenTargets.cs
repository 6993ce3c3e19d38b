/*
 * Draws an end-of-round summary panel with Retry, Next and Exit image buttons and a text block
 * showing target count, best score and last score. Start turns reference sizes into
 * screen-relative rectangles once, and OnGUI draws them on every GUI pass. Retry and Next pass a
 * numeric code to the shared ControladorDeNivel and then deactivate this object so the panel stops
 * drawing, while Exit loads the main menu scene.
 */
using UnityEngine;

[System.Serializable]
public class GUIResumenTargets : MonoBehaviour 
{
  public GUIStyle estiloFondo;
  
  public GUIStyle estiloReintentar;
  
  public GUIStyle estiloSiguiente;
  
  public GUIStyle estiloSalir;
  
  public GUIStyle estiloIntentos;
  
  public int intentos;
  
  public int numeroTargets;
  
  public int mejorPuntaje;
  
  public int ultimoPuntaje;
  
  public ControladorDeNivel controlador;
  
  private Rect dimensionesFondo;
  
  private Rect dimensionesEstrella;
  
  private Rect dimensionesReintentar;
  
  private Rect dimensionesSiguiente;
  
  private Rect dimensionesSalir;
  
  private Rect dimensionesTextoIntentos;
  
  /// <summary>
  /// Gap between the buttons' left edges as a fraction of screen width: at 1024 wide it is 220.16
  /// px, so Retry, Next and Exit start at 194.56, 414.72 and 634.88.
  /// </summary>
  private float separacionBotones = 0.215f;
  
  private float separacionEstrellas = 0.18f;
  
	public virtual void Start() 
	{
    dimensionesFondo = new Rect(	0,	0,	Screen.width * (960.0f / 1024),	Screen.height * (356.0f / 1024));
    // Centers the panel; at 1024x768 it is 960 by 267 and sits at x 32, y 250.5.
    dimensionesFondo.x = (Screen.width - dimensionesFondo.width)/2;
    dimensionesFondo.y = (Screen.height - dimensionesFondo.height)/2;
    
    dimensionesReintentar = new Rect(0, 0, Screen.width * (146.0f / 768), Screen.height * (73.0f / 512));
    dimensionesReintentar.x = Screen.width * 0.19f;
    dimensionesReintentar.y = Screen.height * 0.54f;
    
    dimensionesSiguiente = new Rect(0, 0, Screen.width * (146.0f / 768), Screen.height * (73.0f / 512));
    dimensionesSiguiente.x = dimensionesReintentar.x + Screen.width * separacionBotones;
    dimensionesSiguiente.y = dimensionesReintentar.y;
    
    dimensionesSalir = new Rect(0, 0, Screen.width * (146.0f / 768), Screen.height * (73.0f / 512));
    dimensionesSalir.x = dimensionesReintentar.x + Screen.width * separacionBotones * 2;
    dimensionesSalir.y = dimensionesReintentar.y;
    
    dimensionesTextoIntentos = new Rect(Screen.width * 0.45f, Screen.height * 0.41f, Screen.width * (250.0f / 768), Screen.height * (200.0f / 1024));
	}
	
	public virtual void OnGUI()
	{
    GUI.Box(dimensionesFondo, string.Empty, estiloFondo);
    
    if(GUI.Button(dimensionesReintentar, string.Empty, estiloReintentar))
    {
      // Deactivating the object afterwards hides the panel, since inactive objects get no OnGUI
      // calls.
      controlador.PostergarAccionForzada(2);
      gameObject.active = false;
    }
    
    if(GUI.Button(dimensionesSiguiente, string.Empty, estiloSiguiente))
    {
      controlador.PostergarAccion(3);
      gameObject.active = false;
    }
    
    if(GUI.Button(dimensionesSalir, string.Empty, estiloSalir))
    {
      Application.LoadLevel("MenuPrincipal");
    }
    
    // The text is rebuilt on every GUI pass, so new values in the public fields show on the next
    // repaint.
    GUI.Label(dimensionesTextoIntentos, "Targets: " + numeroTargets + "\nBest score: " + mejorPuntaje + "\nLast score: " + ultimoPuntaje, estiloIntentos);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
