/*
 * Turns a mouse drag into a kick. PrepararTiro enables kicking and aims the base vector at the
 * goal. Update records where the button is pressed, and on release after a drag longer than 30
 * pixels it builds the shot, plays the sound, disables kicking and passes the shot to the level
 * controller.
 */
using System;
using UnityEngine;

[Serializable]
public class Pateador : MonoBehaviour
{
  public Transform porteria;
  public float factorFuerza;
  public ControladorDeNivel controlador;
  public bool ignoreOnce;
  private Vector3 patada;
  private Vector3 mouse;
  private Vector3 patadaComputada;
  private bool puedePatear;

  public Pateador() => this.factorFuerza = 0.002f;

  public void OnDrawGizmos()
  {
    Gizmos.color = Color.red;
    Gizmos.DrawLine(this.transform.position, this.transform.position + this.patada);
  }

  public void Awake()
  {
  }

  public void EstablecerPuedePatear(bool puede) => this.puedePatear = puede;

  public void NoPuedePatear() => this.puedePatear = false;

  public void PrepararTiro()
  {
    this.puedePatear = true;
    this.patada = this.porteria.position - this.transform.position;
  }

  public Vector3 ObtenerPatada() => this.patada;

  public void Update()
  {
    this.patadaComputada = this.patada + this.mouse;
    if (!this.puedePatear)
      return;
    // ignoreOnce skips one frame of input while kicking is enabled, so a press or release on that
    // frame is ignored.
    if (this.ignoreOnce)
      this.ignoreOnce = false;
    else if (Input.GetMouseButtonDown(0))
      this.mouse = Input.mousePosition;
    else if (Input.GetMouseButtonUp(0) && Vector3.Distance(Input.mousePosition, this.mouse) > 30.0)
    {
      this.mouse = Input.mousePosition - this.mouse;
      // The horizontal drag is mirrored and then scaled. A drag of (100, 200) at factorFuerza
      // 0.002 becomes (-0.2, 0.4, 0), and a fifth of the goal vector is added to it.
      this.mouse = new Vector3(-this.mouse.x, this.mouse.y, this.mouse.z);
      this.mouse *= this.factorFuerza;
      this.patadaComputada = this.patada * 0.2f + this.mouse;
      this.audio.Play();
      this.puedePatear = false;
      this.controlador.EjecutarDisparo(this.patadaComputada);
    }
  }

  public bool ObtenerPuedePatear() => this.puedePatear;

  public virtual void Main()
  {
  }
}
