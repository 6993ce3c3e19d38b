/*
 * Shows a tournament stage-select screen: a title for the current tournament, a grid of stage
 * buttons with star ratings, up and down arrows that switch tournaments, a back button and a cup
 * badge. Star counts are read from PlayerPrefs for each stage on every GUI pass, so saved progress
 * appears as soon as it is written. Clicking a stage stores a level index in the controller's
 * datosPersistentes and loads that tournament's race scene. The arrows change torneoActual, which
 * indexes both the title styles and the PlayerPrefs keys.
 */
using UnityEngine;

[System.Serializable]
public class GUITorneo : MonoBehaviour 
{
  public GUIStyle estiloFondo;
  
  public GUIStyle[] estiloTitulo;
  
  public GUIStyle[] estilosStages;
  
  public GUIStyle estiloFlechaArriba;
  
  public GUIStyle estiloFlechaAbajo;
  
  public GUIStyle estiloEstrellaDorada;
  
  public GUIStyle estiloEstrellaGris;
  
  public GUIStyle estiloVolver;
  
  public GUIStyle estiloCopa;
  
  public ControladorDeMenu controlador;
  
  private Rect dimensionesFondo;
  
  private Rect dimensionesTitulo;
  
  private Rect dimensionesCopa;
  
  private Rect dimensionesStages;
  
  private Rect dimensionesBtnArriba;
  
  private Rect dimensionesBtnAbajo;
  
  private Rect dimensionesBtnVolver;
  
  private Rect dimensionesEstrella;
  
  public int torneoActual;
  
  private float separacionFilasNiveles = 0.16f;
  
  private float separacionColsNiveles = 0.3f;
  
  private float separacionEstrellas = 0.07f;
  
	public virtual void Start() 
	{
    dimensionesFondo = new Rect(0, 0, Screen.width, Screen.height);
    
    // The title is wider than the screen and starts 5% left of it, so on a 1024-wide screen it
    // spans about -51 to 1073 px.
    dimensionesTitulo = new Rect( -Screen.width * 0.05f, 0, Screen.width * (1124.0f / 1024), Screen.height * (227.0f / 1024));
    
    dimensionesStages = new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * (220.0f / 1024), Screen.height * (159.0f / 1024));
    
    dimensionesBtnArriba = new Rect(0, 0, Screen.width * (64.0f / 1024), Screen.height * (30.75f / 768));
    dimensionesBtnArriba.x = (Screen.width - dimensionesBtnArriba.width) / 2;
    dimensionesBtnArriba.y = Screen.height * 0.0001f;
    
    dimensionesBtnAbajo = new Rect(0, 0, Screen.width * (76.0f / 768), Screen.height * (49.5f / 768));
    dimensionesBtnAbajo.x = (Screen.width - dimensionesBtnAbajo.width) / 2;
    dimensionesBtnAbajo.y = Screen.height * 0.92f;
    
    dimensionesBtnVolver = new Rect(0, 0, Screen.width * (224.0f / 1024), Screen.height * (108.0f / 768));
    dimensionesBtnVolver.x = Screen.width * 0.02f;
    dimensionesBtnVolver.y = Screen.height * 0.9f;
    
    dimensionesCopa = new Rect(0, 0, Screen.width * (203.0f / 768), Screen.height * (215.0f / 1024));
    dimensionesCopa.x = Screen.width * 0.75f;
    dimensionesCopa.y = 0;

    dimensionesEstrella = new Rect(0, 0, Screen.width * (64.0f / 768), Screen.height * (62.0f / 1024));
  }
  
	public virtual void OnGUI()
	{
    GUI.Box(dimensionesFondo, string.Empty, estiloFondo);
    
    GUI.Box(dimensionesTitulo, string.Empty, estiloTitulo[torneoActual]);
    
    Rect nivel = dimensionesStages;
    int estrellaAux = 0;
    for(int i = 0; i < estilosStages.Length; i++)
    {
      // Three columns per row: stage 4 lands in row 1, column 1, at 0.4 of the width and 0.36 of
      // the height.
      int fila = i / 3;
      int columna = i % 3;

      nivel.x = dimensionesStages.x + columna * separacionColsNiveles * Screen.width;
      nivel.y = dimensionesStages.y + fila * separacionFilasNiveles * Screen.height;
    
      // -1 marks a stage with no saved rating, which draws no stars; 0 draws three grey ones.
      int estrellaCount = PlayerPrefs.GetInt("EstrellasStage" + torneoActual + "_" + i, -1);
    
      if(GUI.Button(nivel, string.Empty, estilosStages[i]))
      {
        controlador.playSelect();
        // The stage index is stored minus one, so the first stage stores -1.
        controlador.datosPersistentes.nivelSeleccionado = i-1;
        Debug.Log("StageCarrera_" + (torneoActual+1));
        // Scene names are one-based, so tournament 0 loads StageCarrera_1.
        Application.LoadLevel("StageCarrera_" + (torneoActual+1));
      }
      
      // Counts stages with a full three stars; the cup shows only when exactly ten stages have
      // them.
      if(estrellaCount==3)
      {
        estrellaAux += 1;
      }
      
      if(estrellaCount > -1)
      {
        Debug.Log("EstrellasStage" + torneoActual + "_" + i + " es " + estrellaCount);
      Rect estrella = new Rect(nivel.x, nivel.y + (Screen.height * 0.078125f), dimensionesEstrella.width, dimensionesEstrella.height);
      
      for(int j = 0; j < 3; j++)
      {
        // The middle star sits lower: at 768 px high, the outer stars are 60 px below the stage
        // top and the middle one 75 px.
        if(j == 1)
        {
          estrella.y = nivel.y + (Screen.height * 0.09765625f);
        }
        else
        {
          estrella.y = nivel.y + (Screen.height * 0.078125f);
        }
        estrella.x = nivel.x + separacionEstrellas * Screen.width * j;
        // With a count of 2, stars 0 and 1 are gold and star 2 is grey.
        if(j < estrellaCount)
        {
          GUI.Box(estrella, string.Empty, estiloEstrellaDorada);
        }
        else
        {
          GUI.Box(estrella, string.Empty, estiloEstrellaGris);
        }
      }
      }
    }

    if(estrellaAux==10)
    {
      GUI.Box(dimensionesCopa, string.Empty, estiloCopa);
    }

    if(GUI.Button(dimensionesBtnArriba, string.Empty, estiloFlechaArriba))
    {
      controlador.playSelect();
      torneoActual--;
      
      // The arrows keep torneoActual between 0 and 4, so estiloTitulo needs at least five entries.
      if(torneoActual < 0)
      {
        torneoActual = 0;
      }
    }
    
    if(GUI.Button(dimensionesBtnAbajo, string.Empty, estiloFlechaAbajo))
    {
      controlador.playSelect();
      torneoActual++;
      
      if(torneoActual > 4)
      {
        torneoActual = 4;
      }
    }
    
    if(GUI.Button(dimensionesBtnVolver, string.Empty, estiloVolver))
    {
      controlador.CambioAMenu(0);
    }
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
