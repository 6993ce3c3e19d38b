/*
 * Builds each scene from its name in code: Engine.Start hands the name to Construir, which sends
 * it to Menu, to the GUI test object or to Stage. Menu makes one menu controller and gives it the
 * screens it switches between. Stage builds a target challenge or a race stage around a ball that
 * carries its collider, rigidbody and kicker. It then adds a goal with a keeper or a target
 * spawner, a wind zone where that stage has one, a miss trigger, a hidden pause menu and the GUI
 * for that mode. Every object made here joins the scene at once, and each component's fields are
 * set right after it is added.
 */
using UnityEngine;

// The scenes that the scripts load, built in code as Unity's editor would have saved them. The art
// is not here: each GUIStyle is blank but for its name.
public static class Escenas
{
  public static void Construir(string escena)
  {
    // Names are matched exactly, but any name that starts with StageCarrera_ counts as a race
    // stage, whatever follows. An unknown name prints a line and leaves the scene empty.
    if(escena == "MenuPrincipal")
    {
      Menu();
    }
    else if(escena == "PruebaGUI")
    {
      new GameObject("PruebaGUI").AddComponent<PruebaGUI>();
    }
    else if(escena == "StageDesafio_1" || escena.StartsWith("StageCarrera_"))
    {
      Stage(escena);
    }
    else
    {
      System.Console.WriteLine("No scene " + escena);
    }
  }
  
  /// <summary>
  /// The GameObject constructor puts the object into Engine.objects, so it is part of the running
  /// scene as soon as it is made.
  /// </summary>
  private static GameObject Objeto(string nombre, float x, float y, float z)
  {
    GameObject objeto = new GameObject(nombre);
    objeto.transform.position = new Vector3(x, y, z);
    return objeto;
  }
  
  /// <summary>
  /// The box is centred on the object's transform and this size is its full extent, not half of it.
  /// </summary>
  private static void Caja(GameObject objeto, float x, float y, float z)
  {
    objeto.AddComponent<Collider>().size = new Vector3(x, y, z);
  }
  
  /// <summary>
  /// Numbers the styles from zero, so Estilos("estiloTitulo", 5) gives estiloTitulo0 to
  /// estiloTitulo4. These names are what the screen listing shows for each drawn item.
  /// </summary>
  private static GUIStyle[] Estilos(string nombre, int cuantos)
  {
    GUIStyle[] estilos = new GUIStyle[cuantos];
    for(int i = 0; i < cuantos; i++)
    {
      estilos[i] = new GUIStyle { name = nombre + i };
    }
    return estilos;
  }
  
  private static void Menu()
  {
    ControladorDeMenu controlador = new GameObject("ControladorDeMenu").AddComponent<ControladorDeMenu>();
    controlador.gameObject.AddComponent<AudioSource>();
    controlador.datosPersistentes = new GameObject("PersistenteDeMenu").AddComponent<PersistenteDeMenu>();
    MenuPrincipal principal = new GameObject("MenuPrincipal").AddComponent<MenuPrincipal>();
    principal.controladorMenu = controlador;
    MenuNuevoJuego nuevoJuego = new GameObject("MenuNuevoJuego").AddComponent<MenuNuevoJuego>();
    nuevoJuego.controladorMenu = controlador;
    GUITorneo torneo = new GameObject("GUITorneo").AddComponent<GUITorneo>();
    torneo.controlador = controlador;
    torneo.estiloTitulo = Estilos("estiloTitulo", 5);
    torneo.estilosStages = Estilos("estilosStages", 10);
    Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
    tutorial.controladorMenu = controlador;
    tutorial.estiloTutoriales = Estilos("estiloTutoriales", 4);
    // The order fixes ControladorDeMenu's indices: 0 main, 1 new game, 2 tournaments, 3 help, 4
    // credits. Creditos gets no component, so it only shows or hides.
    controlador.menus = new GameObject[] { principal.gameObject, nuevoJuego.gameObject, torneo.gameObject, tutorial.gameObject, new GameObject("Creditos") };
  }
  
  // The goal line is z = 0 and the kick spots lie some 20 m toward +z.
  private static void Stage(string escena)
  {
    bool desafio = escena == "StageDesafio_1";
    ControladorDeNivel nivel = new GameObject("ControladorDeNivel").AddComponent<ControladorDeNivel>();
    // Only the last character counts: "StageCarrera_1" gives '1' - '1' = 0, and "StageCarrera_3"
    // gives 2.
    nivel.torneo = desafio ? 0 : escena[escena.Length - 1] - '1';
    // ControladorDeNivel goes back to the menu once nivelActual reaches this length, so a
    // challenge has 3 stages and a race has 10.
    nivel.posicionesTiro = new Transform[desafio ? 3 : 10];
    for(int i = 0; i < nivel.posicionesTiro.Length; i++)
    {
      // Spreads the spots over x -8..8 and z 18..22. For example, i = 1 gives x = 7 - 8 = -1 and z
      // = 21, and i = 3 gives x = 21 % 17 - 8 = -4 and z = 18 + 9 % 5 = 22.
      nivel.posicionesTiro[i] = Objeto("PosicionTiro" + (i + 1), (i * 7) % 17 - 8, 0.11f, 18 + (i * 3) % 5).transform;
    }
    
    // Height 0.11 is half the ball's 0.22 box, so it rests on the ground. NuevoTiro moves it to
    // the first kick spot when the stage starts.
    GameObject balon = Objeto("Balon", 0, 0.11f, 20);
    Caja(balon, 0.22f, 0.22f, 0.22f);
    balon.AddComponent<AudioSource>();
    nivel.balon = balon.AddComponent<Rigidbody>();
    nivel.pateador = balon.AddComponent<Pateador>();
    nivel.pateador.controlador = nivel;
    
    Porteria porteria = null;
    if(desafio)
    {
      // Sits at the goal's centre height. The kicker aims at this transform, because a challenge
      // has no goal object.
      nivel.spawner = Objeto("SpawnerTargets", 0, 1.22f, 0).AddComponent<SpawnerTargets>();
      nivel.spawner.controlador = nivel;
      nivel.spawner.rangoX = 3;
      nivel.spawner.rangoY = 0.7f;
      // A prefab is an asset: it stays out of the scene.
      GameObject objetivo = new GameObject("Objetivo");
      objetivo.AddComponent<GolpeaObjetivo>();
      Caja(objetivo, 1, 1, 0.5f);
      // Frame and Fisica walk only Engine.objects, so the template never starts, updates or
      // triggers. Only the copies made from it by Instantiate join the scene.
      Engine.objects.Remove(objetivo);
      nivel.spawner.prefabTarget = objetivo;
      nivel.pateador.porteria = nivel.spawner.transform;
    }
    else
    {
      // A 7.32 by 2.44 box centred at y 1.22, so its bottom edge is on the ground and its depth
      // runs from z -0.5 to 0.5.
      GameObject arco = Objeto("Porteria", 0, 1.22f, 0);
      Caja(arco, 7.32f, 2.44f, 1);
      arco.AddComponent<TrigerGol>().controlador = nivel;
      porteria = arco.AddComponent<Porteria>();
      nivel.pateador.porteria = arco.transform;
      GameObject portero = Objeto("Portero", 0, 1, 0);
      ControladorPortero controladorPortero = portero.AddComponent<ControladorPortero>();
      controladorPortero.balon = balon.transform;
      controladorPortero.posicionPortero = Objeto("PosicionPortero", 0, 1, 0).AddComponent<PosicionPortero>();
      portero.AddComponent<MotorPortero>();
    }
    
    // torneo 0, which is StageCarrera_1, has no wind. porteria is still null in a challenge, so
    // there only the level controller gets the zone.
    if(desafio || nivel.torneo > 0)
    {
      // Covers z 2 to 17, between the goal and the kick spots, and is wide and tall enough to
      // cover any shot's path.
      GameObject zona = Objeto("ZonaDeViento", 0, 5, 9.5f);
      Caja(zona, 60, 30, 15);
      nivel.viento = zona.AddComponent<ZonaDeViento>();
      if(porteria)
      {
        porteria.viento = nivel.viento;
      }
    }
    
    // Behind the goal line, wide and tall enough for every shot that misses.
    GameObject fallo = Objeto("TriggerFallo", 0, 0, -4);
    // Spans z -5 to -3, so it lies just behind the goal box, which ends at z -0.5.
    Caja(fallo, 300, 300, 2);
    nivel.triggerFallo = fallo.AddComponent<TriggerFallo>();
    nivel.triggerFallo.controlador = nivel;
    
    nivel.menuPausa = new GameObject("MenuPausa").AddComponent<MenuPausa>();
    nivel.menuPausa.controlador = nivel;
    // An inactive object gets no Start, Update or OnGUI until MenuPausa is shown.
    nivel.menuPausa.gameObject.active = false;
    
    if(desafio)
    {
      // The challenge clock starts at 60 seconds. The summary stays hidden until
      // TerminaTiempoTiros turns it on.
      nivel.guiTiroATargets = new GameObject("GUITiroATargets").AddComponent<GUITiroATargets>();
      nivel.guiTiroATargets.controladorNivel = nivel;
      nivel.guiTiroATargets.menuPausa = nivel.menuPausa;
      nivel.guiTiroATargets.tiempo = 60;
      nivel.guiResumenTargets = new GameObject("GUIResumenTargets").AddComponent<GUIResumenTargets>();
      nivel.guiResumenTargets.controlador = nivel;
      nivel.guiResumenTargets.gameObject.active = false;
    }
    else
    {
      nivel.guiTirosLibres = new GameObject("GUITirosLibres").AddComponent<GUITirosLibres>();
      nivel.guiTirosLibres.controladorNivel = nivel;
      nivel.guiTirosLibres.menuPausa = nivel.menuPausa;
    }
  }
}
