using UnityEngine;

[System.Serializable]
public class ControladorDeNivel : MonoBehaviour 
{
  public Pateador pateador;
  
  public Rigidbody balon;
  
  // One kick spot per stage.
  public Transform[] posicionesTiro;
  
  public int torneo;
  
  // From Pateador's kick vector to the impulse given to the ball.
  public float factorImpulso = 5;
  
  // Seconds of game time a posted action waits.
  public float esperaAccion = 1.5f;
  
  public ZonaDeViento viento;
  
  public TriggerFallo triggerFallo;
  
  public MenuPausa menuPausa;
  
  public GUITirosLibres guiTirosLibres;
  
  public GUITiroATargets guiTiroATargets;
  
  public GUIResumenTargets guiResumenTargets;
  
  public SpawnerTargets spawner;
  
  // Zero-based, as the GUIs read them.
  public int nivelActual;
  
  public int intentosEnNivelActual;
  
  // Targets hit this round.
  public int numTargets;
  
  // 1 a new shot at the same stage, 2 the stage again, 3 the next stage; 0 nothing posted.
  private int accionPostergada;
  
  private float timerAccion;
  
  public virtual void Start()
  {
    // The stage chosen in the menu is one before the stage to play; -1 plays the first.
    nivelActual = -1;
    PersistenteDeMenu datos = Object.FindObjectOfType(typeof(PersistenteDeMenu)) as PersistenteDeMenu;
    if(datos)
    {
      nivelActual = datos.nivelSeleccionado;
      // The menu brings a new one on its next visit.
      Object.Destroy(datos.gameObject);
    }
    EjecutarAccion(3);
  }
  
  public virtual void Update()
  {
    if(accionPostergada == 0)
    {
      return;
    }
    timerAccion += Time.deltaTime;
    if(timerAccion >= esperaAccion)
    {
      EjecutarAccion(accionPostergada);
    }
  }
  
  public virtual void PostergarAccion(int accion)
  {
    if(accionPostergada >= accion)
    {
      return;
    }
    PostergarAccionForzada(accion);
  }
  
  public virtual void PostergarAccionForzada(int accion)
  {
    accionPostergada = accion;
    timerAccion = 0;
  }
  
  private void EjecutarAccion(int accion)
  {
    accionPostergada = 0;
    if(accion == 3)
    {
      nivelActual++;
      if(nivelActual >= posicionesTiro.Length)
      {
        Application.LoadLevel("MenuPrincipal");
        return;
      }
    }
    if(accion >= 2)
    {
      intentosEnNivelActual = 0;
      if(guiTiroATargets)
      {
        numTargets = 0;
        guiTiroATargets.ocultarTimeOut();
        guiTiroATargets.activarCrono();
        SacarOleada();
      }
    }
    NuevoTiro();
  }
  
  private void NuevoTiro()
  {
    balon.isKinematic = true;
    balon.velocity = Vector3.zero;
    balon.transform.position = posicionesTiro[nivelActual].position;
    triggerFallo.gameObject.active = true;
    if(guiTirosLibres)
    {
      guiTirosLibres.ocultarGol();
    }
    if(viento)
    {
      viento.CrearVientoAleatorio();
      viento.enabled = true;
      string velViento = viento.viento.x.ToString("0.0");
      if(guiTirosLibres)
      {
        guiTirosLibres.mostrarViento = true;
        guiTirosLibres.velViento = velViento;
      }
      if(guiTiroATargets)
      {
        guiTiroATargets.mostrarViento = true;
        guiTiroATargets.velViento = velViento;
      }
    }
    pateador.PrepararTiro();
  }
  
  private void SacarOleada()
  {
    spawner.SacarObjetivos(Random.Range(spawner.minTargets, spawner.maxTargets + 1));
  }
  
  public virtual void EjecutarDisparo(Vector3 patada)
  {
    balon.isKinematic = false;
    balon.AddForce(patada * factorImpulso, ForceMode.Impulse);
  }
  
  public virtual void Goooooool()
  {
    guiTirosLibres.mostrarGol();
    // 3 stars on the first attempt, 2 on the second, 1 after; a stage keeps its best.
    int estrellas = Mathf.Max(3 - intentosEnNivelActual, 1);
    string clave = "EstrellasStage" + torneo + "_" + nivelActual;
    if(estrellas > PlayerPrefs.GetInt(clave, -1))
    {
      PlayerPrefs.SetInt(clave, estrellas);
    }
    PostergarAccion(3);
  }
  
  public virtual void FalloTiro()
  {
    intentosEnNivelActual++;
    PostergarAccion(1);
  }
  
  public virtual void GolpeObjetivo()
  {
    numTargets++;
    PostergarAccion(1);
  }
  
  public virtual void TerminaObjetivos()
  {
    SacarOleada();
  }
  
  public virtual void TerminaTiempoTiros()
  {
    // No more kicks and no posted shot until Retry or Next; the ball stops where it is.
    accionPostergada = 0;
    pateador.NoPuedePatear();
    balon.isKinematic = true;
    guiTiroATargets.mostrarTimeOut();
    string claveMejor = "MejorPuntaje" + torneo + "_" + nivelActual;
    string claveUltimo = "UltimoPuntaje" + torneo + "_" + nivelActual;
    guiResumenTargets.numeroTargets = numTargets;
    guiResumenTargets.mejorPuntaje = Mathf.Max(numTargets, PlayerPrefs.GetInt(claveMejor, 0));
    guiResumenTargets.ultimoPuntaje = PlayerPrefs.GetInt(claveUltimo, 0);
    PlayerPrefs.SetInt(claveMejor, guiResumenTargets.mejorPuntaje);
    PlayerPrefs.SetInt(claveUltimo, numTargets);
    guiResumenTargets.gameObject.active = true;
  }
  
  public virtual void pausar()
  {
    menuPausa.mostrarPausa();
  }
  
  public virtual void despausar()
  {
    menuPausa.cerrarPausa();
    // The click that resumed is not the start of a swipe.
    pateador.ignoreOnce = true;
  }
}
