/*
 * Holds the selected level index, -1 by default, on an object that Awake marks with
 * DontDestroyOnLoad so it survives scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class PersistenteDeMenu : MonoBehaviour
{
  public int nivelSeleccionado;

  public PersistenteDeMenu() => this.nivelSeleccionado = -1;

  public void Awake() => UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);

  public virtual void Main()
  {
  }
}
