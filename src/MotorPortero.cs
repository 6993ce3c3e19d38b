/*
 * Slides the goalkeeper sideways along its home marker's right axis, toward the ball, each frame.
 * The ball, the home marker and the movement range come from the ControladorPortero on the same
 * object, which is fetched once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class MotorPortero : MonoBehaviour
{
  public float velocidad;
  private ControladorPortero ctrlPortero;
  public float direccion;
  private Transform estaTransformacion;

  public MotorPortero() => this.velocidad = 1f;

  public void Start()
  {
    this.ctrlPortero = this.GetComponent(typeof (ControladorPortero)) as ControladorPortero;
    this.estaTransformacion = this.transform;
  }

  public void Update()
  {
    Transform balon = this.ctrlPortero.balon;
    Vector3 balonLocal = this.transform.InverseTransformPoint(new Vector3(balon.position.x, this.transform.position.y, balon.position.z));
    // direccion is the local x of the ball, flattened to the keeper's height, divided by its
    // length, which gives a value in [-1, 1]. A ball straight to the side gives about ±1, and a
    // ball straight ahead gives 0.
    this.direccion = balonLocal.x / balonLocal.magnitude;
    // The keeper stops when the ball is behind the direction the home marker faces.
    if (Vector3.Dot(this.ctrlPortero.posicionPortero.transform.forward, (balon.position - this.ctrlPortero.posicionPortero.transform.position).normalized) < 0.0f)
      this.direccion = 0.0f;
    // Past rangoMovimiento from home the keeper stops moving outward, but may still move back.
    if (Vector3.Distance(this.ctrlPortero.posicionPortero.transform.position, this.estaTransformacion.position) > this.ctrlPortero.rangoMovimiento && Vector3.Dot(this.ctrlPortero.posicionPortero.transform.right * this.direccion, this.estaTransformacion.position - this.ctrlPortero.posicionPortero.transform.position) > 0.0f)
      this.direccion = 0.0f;
    // Within 0.2 units of the ball the keeper holds still.
    if (Vector3.Distance(this.estaTransformacion.position, balon.position) < 0.2f)
      this.direccion = 0.0f;
    // The step is speed times frame time, so it scales with timeScale and stops while the game is
    // paused.
    this.estaTransformacion.position = this.estaTransformacion.position + this.ctrlPortero.posicionPortero.transform.right * this.direccion * this.velocidad * Time.deltaTime;
  }

  public virtual void Main()
  {
  }
}
