/*
 * Plays race stages through Ejemplo's text commands, then checks the level controller, the saved
 * ints and what the GUI drew. Each test starts with Iniciar, which clears the saved ints and
 * rebuilds the scene, so no stars or scores carry over between tests. Uno, Dibuja, Texto and Clic
 * come from the statically imported Juego.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class CarreraTests
{
  // 500 px straight up scores from every spot; 200 px falls short.
  private const string Gol = "swipe 384 900 384 400";
  private const string Corto = "swipe 384 900 384 700";

  private static ControladorDeNivel Nivel => Uno<ControladorDeNivel>();

  private static Vector3 Balon => Nivel.balon.transform.position;

  [Fact]
  public void UnGolMuestraElCartelGuardaLasEstrellasYPasaAlSiguienteStage()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    Ejemplo.Comando(Gol);
    Ejemplo.Comando("wait 1");
    Assert.True(Dibuja("estiloGol"));
    // A goal on the first attempt gives 3 - 0 = 3 stars under tournament 0, stage 0.
    Assert.Equal(3, PlayerPrefs.GetInt("EstrellasStage0_0", -1));
    // The posted next-stage action only runs after esperaAccion, 1.5 s of game time, has passed.
    Ejemplo.Comando("wait 1.5");
    Assert.Equal(1, Nivel.nivelActual);
    Assert.Equal(Nivel.posicionesTiro[1].position, Balon);
    Assert.False(Dibuja("estiloGol"));
  }

  [Fact]
  public void UnFalloCuentaUnIntentoYLasEstrellasBajanConLosIntentosSinBajarLasGuardadas()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    PlayerPrefs.SetInt("EstrellasStage0_1", 3);
    for(int stage = 0; stage < 2; stage++)
    {
      Ejemplo.Comando(Corto);
      Ejemplo.Comando("wait 3");
      Assert.Equal(1, Nivel.intentosEnNivelActual);
      Assert.Equal(Nivel.posicionesTiro[stage].position, Balon);
      Ejemplo.Comando(Gol);
      Ejemplo.Comando("wait 3");
    }
    // Stage 0 took one miss, so 3 - 1 = 2 stars. Stage 1 also earns 2, but its saved 3 is higher
    // and stays.
    Assert.Equal(2, PlayerPrefs.GetInt("EstrellasStage0_0", -1));
    Assert.Equal(3, PlayerPrefs.GetInt("EstrellasStage0_1", -1));
  }

  [Fact]
  public void UnaAccionMenorNoReemplazaALaQueEspera()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    // The goal posts action 3. PostergarAccion then drops the miss's action 1 because 3 >= 1, so
    // the next stage follows, not a retry.
    Nivel.Goooooool();
    Nivel.FalloTiro();
    Ejemplo.Comando("wait 2");
    Assert.Equal(1, Nivel.nivelActual);
  }

  [Fact]
  public void UnSwipeDeMenosDe30PxNoPatea()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    Ejemplo.Comando("swipe 384 900 384 875");
    Ejemplo.Comando("wait 1");
    Assert.Equal(Nivel.posicionesTiro[0].position, Balon);
  }

  [Fact]
  public void TrasElUltimoStageVuelveAlMenu()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    // The last of the 10 spots. After the goal, action 3 raises it to 10, which equals the length,
    // so the menu loads.
    Nivel.nivelActual = 9;
    Ejemplo.Comando(Gol);
    Ejemplo.Comando("wait 3");
    Assert.Equal("MenuPrincipal", Application.loadedLevelName);
  }

  [Fact]
  public void ElVientoSeMuestraYDesviaElBalonYElPorteroSigueAlBalonDentroDeSuRango()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    Ejemplo.Comando(Gol);
    Ejemplo.Comando("wait 0.8");
    float sinViento = Balon.x;
    // torneo becomes 1 here, the first race stage that builds a wind zone.
    Ejemplo.Iniciar("StageCarrera_2");
    ZonaDeViento zona = Uno<ZonaDeViento>();
    Assert.Equal(zona.viento.x.ToString("0.0"), Texto("estiloTextViento"));
    Ejemplo.Comando("wait 12");
    // The range is home x 0 less ControladorPortero.rangoMovimiento, 3.3.
    Assert.InRange(Uno<MotorPortero>().transform.position.x, -3.4f, -3.3f);
    zona.viento = new Vector3(3, 0, 0);
    Ejemplo.Comando(Gol);
    Ejemplo.Comando("wait 0.8");
    Assert.True(Balon.x > sinViento + 0.5f);
    Ejemplo.Comando("wait 0.5");
    Assert.False(zona.enabled);
    Ejemplo.Comando("wait 1.5");
    Assert.True(zona.enabled);
    // From the edge of its range the keeper comes back toward the next ball.
    Ejemplo.Comando("wait 3");
    Assert.True(Uno<MotorPortero>().transform.position.x > -3.2f);
  }

  [Fact]
  public void LaPausaCongelaElJuegoReanudarSigueYMenuPrincipalCargaElMenuConElTiempoCorriendo()
  {
    Ejemplo.Iniciar("StageCarrera_1");
    Ejemplo.Comando(Gol);
    Clic("estiloBtnPause");
    Vector3 enPausa = Balon;
    Ejemplo.Comando("wait 1");
    Assert.Equal(enPausa, Balon);
    Clic("estiloSalir");
    Assert.NotEqual(enPausa, Balon);
    Clic("estiloBtnPause");
    Clic("estiloMainMenu");
    Assert.Equal("MenuPrincipal", Application.loadedLevelName);
    Assert.Equal(1f, Time.timeScale);
  }
}
