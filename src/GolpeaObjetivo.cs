/*
 * A hit target. The first trigger contact zeroes the entering body's velocity and reports the hit
 * to both the level controller and the spawner that created this target. It then destroys the
 * target.
 */
using System;
using UnityEngine;

[Serializable]
public class GolpeaObjetivo : MonoBehaviour
{
  public bool gol;
  public float restablecerEn;
  public SpawnerTargets spawner;
  public ControladorDeNivel controlador;
  private bool fallo;
  private float timerRestablecer;

  public GolpeaObjetivo() => this.restablecerEn = 1f;

  public void Start()
  {
  }

  public void OnTriggerEnter(Collider hit)
  {
    // gol blocks further contacts until Destroy takes effect, which happens at the end of the
    // frame.
    if (this.gol)
      return;
    (hit.GetComponent(typeof (Rigidbody)) as Rigidbody).velocity = Vector3.zero;
    this.gol = true;
    this.timerRestablecer = 0.0f;
    this.controlador.GolpeObjetivo();
    // The spawner lowers its live count here, and tells the controller when the count reaches
    // zero.
    this.spawner.RestarSpawn();
    UnityEngine.Object.Destroy(this.gameObject);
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
