using System;
using UnityEngine;

[Serializable]
public class ZonaDeViento : MonoBehaviour
{
  public Vector3 viento;
  private Rigidbody rgbd;

  public ZonaDeViento() => this.viento = Vector3.zero;

  public void Start()
  {
  }

  /// <summary>
  /// A horizontal vector of length 3, rotated about Y from Vector3.left.
  /// </summary>
  public void CrearVientoAleatorio() => this.viento = Quaternion.Euler(0.0f, UnityEngine.Random.Range(0, -180), 0.0f) * Vector3.left * 3f;

  public void Update()
  {
  }

  /// <summary>
  /// Applied every physics step while the ball stays inside, so total push grows with time in the
  /// zone. Trigger messages reach a disabled zone too, so a disabled zone pushes nothing.
  /// </summary>
  public void OnTriggerStay(Collider hit)
  {
    if (!this.enabled)
      return;
    this.rgbd = hit.GetComponent(typeof (Rigidbody)) as Rigidbody;
    this.rgbd.AddForce(this.viento, ForceMode.Force);
  }

  public void OnDrawGizmos()
  {
    // The gizmo shows wind direction and strength in the editor.
    Gizmos.color = Color.blue;
    Gizmos.DrawLine(this.transform.position, this.transform.position + this.viento);
  }

  public virtual void Main()
  {
  }
}
