/*
 * Draws the heads-up display for the free-kick mode: an attempts box, an optional wind readout, a
 * pause button, a level and attempt label, and a goal banner. Start chooses a font by screen width
 * and sizes every rectangle once from the screen, and OnGUI redraws them on each GUI pass. The
 * goal banner shows while mostrarGol has been called more recently than ocultarGol. The pause
 * button hands control to ControladorDeNivel.pausar.
 */
using UnityEngine;

[System.Serializable]
public class GUITirosLibres : MonoBehaviour 
{
  public GUIStyle estiloIntentos;
  
  public GUIStyle estiloVelViento;
  
  public GUIStyle estiloTextViento;
  
  public GUIStyle estiloBtnPause;
  
  public GUIStyle estiloNivel;
  
  public GUIStyle estiloGol;
  
  public ControladorDeNivel controladorNivel;
  
  public MenuPausa menuPausa;

  public bool mostrarViento;
  
  public string velViento;
  
  public Font fuenteNormal;
  
  public Font fuenteRetina;
  
  private Rect dimensionesIntentos;
  
  private Rect dimensionesBtnPause;
  
  private Rect dimensionesNivel;
  
  private Rect dimensionesVelViento;
  
  private Rect dimensionesTextViento;
  
  private Rect dimensionesGol;
  
  private bool mGol;
  
	public virtual void Start() 
	{
    // Screens wider than 1024 px use the larger font for both the wind and level text.
    if(Screen.width > 1024)
    {
      Debug.Log("Es retina");
      estiloTextViento.font = fuenteRetina;
      estiloNivel.font = fuenteRetina;
    }
    else
    {
      estiloTextViento.font = fuenteNormal;
      estiloNivel.font = fuenteNormal;
    }
    
    // Centered banner; at 1024x768 it is 872 by 204 and sits at 76, 282.
    dimensionesGol = new Rect(0, 0, Screen.width * (872.0f / 1024), Screen.height * (272.0f / 1024));
    dimensionesGol.x = (Screen.width - dimensionesGol.width)/2;
    dimensionesGol.y = (Screen.height - dimensionesGol.height)/2;
    
    dimensionesIntentos = new Rect(0, 0, Screen.width * (164.0f / 768), Screen.height * (96.0f / 768));
    // The negative offset starts the box 10.24 px past the left edge on a 1024-wide screen.
    dimensionesIntentos.x = Screen.width * -0.01f;
    dimensionesIntentos.y = Screen.height * 0.05f;
    
    dimensionesBtnPause = new Rect(0, 0, Screen.width * (92.0f / 768), Screen.height * (69.0f / 768));
    dimensionesBtnPause.x = Screen.width * 0.017f;
    dimensionesBtnPause.y = Screen.height * 0.2f;
    
    dimensionesNivel = new Rect(0, 0, Screen.width * (140.0f / 768), Screen.height * (69.0f / 768));
    dimensionesNivel.x = Screen.width * 0.01f;
    dimensionesNivel.y = Screen.height * 0.08f;

    dimensionesVelViento = new Rect(0, 0, Screen.width * (140.0f / 768), Screen.height * (37.5f / 768));
    dimensionesVelViento.x = Screen.width * 0.73f;
    dimensionesVelViento.y = Screen.height * 0.23f;
    
    dimensionesTextViento = new Rect(0, 0, Screen.width * (140.0f / 768), Screen.height * (37.5f / 768));
    dimensionesTextViento.x = Screen.width * 0.735f;
    dimensionesTextViento.y = Screen.height * 0.237f;
  }
  
	public virtual void OnGUI()
	{
    GUI.Box(dimensionesIntentos, string.Empty, estiloIntentos);
    
    if(mostrarViento)
    {
    GUI.Box(dimensionesVelViento, string.Empty, estiloVelViento);
    GUI.Label(dimensionesVelViento, velViento, estiloTextViento);
    }
    
    if(GUI.Button(dimensionesBtnPause, string.Empty, estiloBtnPause))
    {
      controladorNivel.pausar();
    }
    
    // The controller counters are zero-based and shown plus one, so nivelActual 0 with
    // intentosEnNivelActual 2 reads level 1, attemps 3.
    GUI.Label(dimensionesNivel, "level: " + (controladorNivel.nivelActual + 1) + "\nattemps: " + (controladorNivel.intentosEnNivelActual + 1), estiloNivel);
    
    if(mGol)
    {
      // Drawn last so the banner covers the other HUD elements.
      GUI.Box(dimensionesGol, string.Empty, estiloGol);
    }
	}
	
	public virtual void mostrarGol()
	{
    mGol = true;
	}
	
	public virtual void ocultarGol()
	{
    mGol = false;
	}

	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
