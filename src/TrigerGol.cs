/*
 * Goal trigger. The first entry reports a goal to the level controller, and later entries are
 * ignored until restablecerEn seconds (1 by default) of scaled time have passed.
 */
using System;
using UnityEngine;

[Serializable]
public class TrigerGol : MonoBehaviour
{
  public bool gol;
  public float restablecerEn;
  public ControladorDeNivel controlador;
  private float timerRestablecer;

  public TrigerGol() => this.restablecerEn = 1f;

  public void Start()
  {
  }

  public void OnTriggerEnter(Collider hit)
  {
    if (this.gol)
      return;
    this.gol = true;
    this.timerRestablecer = 0.0f;
    this.controlador.Goooooool();
  }

  public void Update()
  {
    if (!this.gol)
      return;
    this.timerRestablecer += Time.deltaTime;
    if (this.timerRestablecer < this.restablecerEn)
      return;
    this.gol = false;
  }

  public virtual void Main()
  {
  }
}
