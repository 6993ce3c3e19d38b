/*
 * Editor gizmo for the goalkeeper's home spot. It draws a sphere at the position and a 6.6-unit
 * line along the right axis, centred on that position.
 */
using System;
using UnityEngine;

[Serializable]
public class PosicionPortero : MonoBehaviour
{
  public void Start()
  {
  }

  public void OnDrawGizmos()
  {
    Gizmos.DrawSphere(this.transform.position, 0.3f);
    Gizmos.DrawLine(this.transform.position + this.transform.right * -3.3f, this.transform.position + this.transform.right * 3.3f);
  }

  public void Update()
  {
  }

  public virtual void Main()
  {
  }
}
