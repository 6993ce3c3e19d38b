/*
 * Spawns target prefabs at random offsets within a rangoX by rangoY rectangle around itself, and
 * counts how many are alive. Each target receives the controller and this spawner. RestarSpawn,
 * called as targets are hit, tells the controller when the count reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnerTargets : MonoBehaviour
{
  public GameObject prefabTarget;
  public ControladorDeNivel controlador;
  public float rangoX;
  public float rangoY;
  public int minTargets;
  public int maxTargets;
  public int spawns;

  public SpawnerTargets()
  {
    this.minTargets = 2;
    this.maxTargets = 4;
  }

  public void SacarObjetivos(int n)
  {
    Debug.Log("Sacando " + n + " objetivos");
    // A call made while targets remain spawns nothing, so a new wave starts only after the
    // previous one is cleared.
    if (this.spawns > 0)
      return;
    for (int index = 0; index < n; ++index)
    {
      GameObject target = UnityEngine.Object.Instantiate(this.prefabTarget, this.transform.position + new Vector3(UnityEngine.Random.Range(-this.rangoX, this.rangoX), UnityEngine.Random.Range(-this.rangoY, this.rangoY), 0.0f), this.transform.rotation * Quaternion.Euler(-90f, 0.0f, 0.0f)) as GameObject;
      GolpeaObjetivo objetivo = target.GetComponent(typeof (GolpeaObjetivo)) as GolpeaObjetivo;
      objetivo.controlador = this.controlador;
      objetivo.spawner = this;
      ++this.spawns;
    }
  }

  public void RestarSpawn()
  {
    --this.spawns;
    if (this.spawns > 0)
      return;
    this.controlador.TerminaObjetivos();
  }

  public virtual void Main()
  {
  }
}
