/*
 * Miss trigger. The first entry reports a missed shot to the level controller and deactivates this
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerFallo : MonoBehaviour
{
  public float restablecerEn;
  public ControladorDeNivel controlador;
  public bool fallo;
  private float timerRestablecer;

  public TriggerFallo() => this.restablecerEn = 1f;

  public void Start()
  {
  }

  public void OnTriggerEnter()
  {
    if (this.fallo)
      return;
    this.fallo = true;
    this.timerRestablecer = 0.0f;
    this.controlador.FalloTiro();
    // An inactive object gets no Update, so fallo stays true and the timer does not advance until
    // the object is reactivated.
    this.gameObject.active = false;
  }

  public void Update()
  {
    if (!this.fallo)
      return;
    this.timerRestablecer += Time.deltaTime;
    if (this.timerRestablecer < this.restablecerEn)
      return;
    this.fallo = false;
  }

  public virtual void Main()
  {
  }
}
