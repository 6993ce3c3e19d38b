using UnityEngine;

[System.Serializable]
public class ControladorPortero : MonoBehaviour 
{
  public Transform balon;
  
  public PosicionPortero posicionPortero;
  
  // Half the width the keeper may cover either side of its home, as PosicionPortero's gizmo draws.
  public float rangoMovimiento = 3.3f;
}
