using UnityEngine;

[System.Serializable]
public class ControladorDeMenu : MonoBehaviour 
{
  // 0 main menu, 1 new game, 2 tournaments, 3 help, 4 credits.
  public GameObject[] menus;
  
  // Carries the chosen stage into the stage scene.
  public PersistenteDeMenu datosPersistentes;
  
  public virtual void Start()
  {
    MostrarMenu(0);
  }
  
  public virtual void CambioAMenu(int menu)
  {
    playSelect();
    MostrarMenu(menu);
  }
  
  public virtual void playSelect()
  {
    audio.Play();
  }
  
  private void MostrarMenu(int menu)
  {
    for(int i = 0; i < menus.Length; i++)
    {
      menus[i].active = i == menu;
    }
  }
}
