/*
 * Draws the heads-up display for a timed target round and runs its countdown. Start picks fonts by
 * screen width and computes screen-relative rectangles once. OnGUI then draws the attempts box,
 * the optional wind readout, the pause button, the timer, the level controller's numTargets and an
 * optional time-out overlay. LateUpdate lowers tiempo while activo is set and, on reaching zero,
 * notifies ControladorDeNivel through TerminaTiempoTiros. Outside code drives the state through
 * activarCrono, desactivarCrono, mostrarTimeOut and ocultarTimeOut.
 */
using UnityEngine;

[System.Serializable]
public class GUITiroATargets : MonoBehaviour 
{
  public GUIStyle estiloIntentos;
  
  public GUIStyle estiloVelViento;
  
  public GUIStyle estiloTextViento;
  
  public GUIStyle estiloBtnPause;
  
  public GUIStyle estiloCronometro;
  
  public GUIStyle estiloTimeOut;
  
  public ControladorDeNivel controladorNivel;
  
  public MenuPausa menuPausa;
  
  public float tiempo = 10;
  
  /// <summary>
  /// Starts true, so the countdown runs from the first frame even if activarCrono is never called.
  /// </summary>
  public bool activo = true;
  
  public bool mostrarViento;
  
  public string velViento;
  
  public Font fuenteNormal;
  
  public Font fuenteRetina;
  
  public Font fuenteNormalViento;
  
  public Font fuenteRetinaViento;
  
  /// <summary>
  /// Full countdown length, copied from tiempo by the first activarCrono call; it stays 0 until
  /// then.
  /// </summary>
  private float timerTiempo;
  
  private Rect dimensionesTimeOut;
  
  private Rect dimensionesIntentos;
  
  private Rect dimensionesBtnPause;
  
  private Rect dimensionesTiroATargets;
  
  private Rect dimensionesNivel;
  
  private Rect dimensionesVelViento;
  
  private Rect dimensionesTextViento;
  
  private bool mTimeOut;
  
	public virtual void Start() 
	{
    // Screens wider than 1024 px take the larger fonts for the timer and wind text; the width is
    // checked only here.
    if(Screen.width > 1024)
    {
      Debug.Log("Es retina");
      estiloCronometro.font = fuenteRetina;
      estiloTextViento.font = fuenteRetinaViento;
    }
    else
    {
      estiloCronometro.font = fuenteNormal;
      estiloTextViento.font = fuenteNormalViento;
    }
    
    // Centered overlay at two thirds of the width and half the height; at 1024x768 that is 682.7
    // by 384, placed at 170.7, 192.
    dimensionesTimeOut = new Rect(0, 0, Screen.width * (512.0f / 768), Screen.height * (384.0f / 768));
    dimensionesTimeOut.x = (Screen.width - dimensionesTimeOut.width)/2;
    dimensionesTimeOut.y = (Screen.height - dimensionesTimeOut.height)/2;
    
    dimensionesIntentos = new Rect(0, 0, Screen.width * (128.0f / 768), Screen.height * (96.0f / 768));
    dimensionesIntentos.x = Screen.width * 0.0001f;
    dimensionesIntentos.y = Screen.height * 0.05f;
    
    dimensionesBtnPause = new Rect(0, 0, Screen.width * (92.0f / 768), Screen.height * (69.0f / 768));
    dimensionesBtnPause.x = Screen.width * 0.017f;
    dimensionesBtnPause.y = Screen.height * 0.2f;

    dimensionesTiroATargets = new Rect(	0,	0,	Screen.width * (200.0f / 768),	Screen.height * (150.0f / 768));
    dimensionesTiroATargets.x = (Screen.width - dimensionesTiroATargets.width)/2;
    dimensionesTiroATargets.y = Screen.height * 0.1f;
    
    dimensionesNivel = new Rect(0, 0, Screen.width * (92.0f / 768), Screen.height * (69.0f / 768));
    dimensionesNivel.x = Screen.width * 0.02f;
    dimensionesNivel.y = Screen.height * 0.08f;
    
    dimensionesVelViento = new Rect(0, 0, Screen.width * (140.0f / 768), Screen.height * (37.5f / 768));
    dimensionesVelViento.x = Screen.width * 0.73f;
    dimensionesVelViento.y = Screen.height * 0.23f;
    
    dimensionesTextViento = new Rect(0, 0, Screen.width * (140.0f / 768), Screen.height * (37.5f / 768));
    dimensionesTextViento.x = Screen.width * 0.735f;
    dimensionesTextViento.y = Screen.height * 0.237f;
  }

  public virtual void activarCrono()
  {
    activo = true;
    // Restarts the countdown from timerTiempo, which keeps the full duration from the first call.
    if(timerTiempo == 0)
    {
      timerTiempo = tiempo;
    }
    // Example: tiempo 10 is stored on the first call; if tiempo has dropped to 6 four seconds
    // later, a second call sets it back to 10.
    tiempo = timerTiempo;
  }

  public virtual void desactivarCrono()
  {
    activo = false;
  }
  
  public virtual void mostrarTimeOut()
  {
    mTimeOut = true;
  }
  
  public virtual void ocultarTimeOut()
  {
    mTimeOut = false;
  }

	public virtual void OnGUI()
	{
    GUI.Box(dimensionesIntentos, string.Empty, estiloIntentos);
    
    if(mostrarViento)
    {
    GUI.Box(dimensionesVelViento, string.Empty, estiloVelViento);
    GUI.Label(dimensionesVelViento, velViento, estiloTextViento);
    }
    
    // The MenuPausa check runs after GUI.Button, so the button still draws, but clicks do nothing
    // when no menu is assigned.
    if(GUI.Button(dimensionesBtnPause, string.Empty, estiloBtnPause) && menuPausa)
    {
      menuPausa.mostrarPausa();
    }
    
    // Example: 75.3 seconds gives 1 minute and 15 seconds, shown as 1:15 with the seconds padded
    // to two digits.
    float minutes = Mathf.Floor(tiempo / 60); 
    // Seconds are floored, so 59.6 seconds left shows as 0:59.
    float seconds = Mathf.Floor(tiempo % 60);
    GUI.Label(dimensionesTiroATargets, minutes + ":" + seconds.ToString("00"), estiloCronometro);
    
    GUI.Label(dimensionesNivel, "" + controladorNivel.numTargets, estiloCronometro);
    
    if(mTimeOut)
    {
      GUI.Box(dimensionesTimeOut, string.Empty, estiloTimeOut);
    }
	}
	
	public virtual void LateUpdate()
	{
	  if( activo )
	  {
  	  // Time.deltaTime is scaled, so a time scale of 0 also freezes the countdown.
  	  tiempo -= Time.deltaTime;
  	  if( tiempo <= 0 )
  	  {
  	    // Clamping keeps the timer at 0:00, and clearing activo makes TerminaTiempoTiros fire once
  	    // until activarCrono restarts the countdown.
  	    tiempo = 0;
  	    controladorNivel.TerminaTiempoTiros();
  	    activo = false;
  	  }
    }
  }

	public virtual void Main()
	{
	}
}
