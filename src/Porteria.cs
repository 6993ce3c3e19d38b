/*
 * When a body enters the goal trigger, turns off the linked wind zone if one is set and stops the
 * body by zeroing its rigidbody velocity.
 */
using System;
using UnityEngine;

[Serializable]
public class Porteria : MonoBehaviour
{
  public ZonaDeViento viento;

  public void Start()
  {
  }

  public void OnTriggerEnter(Collider hit)
  {
    if (viento)
      viento.enabled = false;
    (hit.GetComponent(typeof (Rigidbody)) as Rigidbody).velocity = Vector3.zero;
  }

  public void Update()
  {
  }

  public virtual void Main()
  {
  }
}
