/*
 * Tests the challenge stage. Each test starts the "StageDesafio_1" scene anew and adjusts fields
 * on components found through Juego's lookups. It then drives play with typed swipe, wait and
 * click commands. Finally it asserts on the labels GUI.drawn recorded and on the HUD's tiempo and
 * the level controller's fields. The waits let the game advance before the drawn frame is read.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

public class DesafioTests
{
  /// <summary>
  /// Single throws unless the scene holds exactly one ControladorDeNivel.
  /// </summary>
  private static ControladorDeNivel Nivel => Uno<ControladorDeNivel>();

  /// <summary>
  /// Single makes the test fail if the summary label styled estiloIntentos is missing or drawn more
  /// than once.
  /// </summary>
  private static string Resumen() => GUI.drawn.Single(d => d.kind == "Label" && d.style == "estiloIntentos").text;

  [Fact]
  public void UnaOleadaDe2a4SeCuentaAlGolpearlaYTraeLaSiguiente()
  {
    Ejemplo.Iniciar("StageDesafio_1");
    GolpeaObjetivo[] oleada = Todos<GolpeaObjetivo>();
    Assert.InRange(oleada.Length, 2, 4);
    // Zeroing viento takes the wind out of the shot so it travels straight, as the comment below
    // assumes.
    Uno<ZonaDeViento>().viento = Vector3.zero;
    // The whole wave where a straight kick from the first spot arrives; the next comes far off.
    foreach(GolpeaObjetivo objetivo in oleada)
    {
      objetivo.transform.position = new Vector3(-0.1f, 1.4f, 0);
    }
    // Moving the spawner to x = 100 is what lets the later check tell the new wave apart: its
    // targets must appear beyond x = 90.
    Uno<SpawnerTargets>().transform.position = new Vector3(100, 0, 0);
    Ejemplo.Comando("swipe 384 900 384 400");
    Ejemplo.Comando("wait 1.2");
    // The last item drawn with estiloCronometro carries the hit count, for example "3" after a
    // wave of three is struck.
    Assert.Equal("" + oleada.Length, GUI.drawn.Last(d => d.style == "estiloCronometro").text);
    // Destroyed Unity objects compare equal to null, so !o holds for each target that was hit.
    Assert.True(oleada.All(o => !o));
    GolpeaObjetivo[] siguiente = Todos<GolpeaObjetivo>();
    Assert.InRange(siguiente.Length, 2, 4);
    Assert.All(siguiente, o => Assert.True(o.transform.position.x > 90));
  }

  [Fact]
  public void AlAcabarseElTiempoElResumenDaLasCifrasYReintentarSiguienteYSalirFuncionan()
  {
    Ejemplo.Iniciar("StageDesafio_1");
    // Seeds the best and last scores that the time-out summary reports.
    PlayerPrefs.SetInt("MejorPuntaje0_0", 5);
    PlayerPrefs.SetInt("UltimoPuntaje0_0", 2);
    GUITiroATargets hud = Uno<GUITiroATargets>();
    // With half a second left, a one-second wait runs the clock out.
    hud.tiempo = 0.5f;
    Ejemplo.Comando("wait 1");
    Assert.True(Dibuja("estiloTimeOut"));
    Assert.Equal("Targets: 0\nBest score: 5\nLast score: 2", Resumen());
    Clic("estiloReintentar");
    Ejemplo.Comando("wait 2");
    Assert.False(Dibuja("estiloTimeOut"));
    // Retry restores the clock to nearly its full count; the range allows for the time that passed
    // during the two-second wait.
    Assert.InRange(hud.tiempo, 59f, 60f);
    hud.tiempo = 0.5f;
    Ejemplo.Comando("wait 1");
    // The retried round struck no targets, so the last score drops to 0 while the best stays 5.
    Assert.Equal("Targets: 0\nBest score: 5\nLast score: 0", Resumen());
    Clic("estiloSiguiente");
    Ejemplo.Comando("wait 2");
    Assert.Equal(1, Nivel.nivelActual);
    Assert.True(hud.activo);
    hud.tiempo = 0.5f;
    Ejemplo.Comando("wait 1");
    Clic("estiloSalir");
    Assert.Equal("MenuPrincipal", Application.loadedLevelName);
  }

  [Fact]
  public void ElRelojMuestraLosSegundosEnterosQueQuedan()
  {
    Ejemplo.Iniciar("StageDesafio_1");
    Uno<GUITiroATargets>().tiempo = 59.6f;
    Ejemplo.Comando("wait 0.02");
    // 59.6 minus 0.02 is 59.58, which shows as 0:59: the display drops the fraction rather than
    // rounding up.
    Assert.Equal("0:59", GUI.drawn.First(d => d.style == "estiloCronometro").text);
  }

  [Fact]
  public void LaPausaDelDesafioDetieneElReloj()
  {
    Ejemplo.Iniciar("StageDesafio_1");
    GUITiroATargets hud = Uno<GUITiroATargets>();
    Clic("estiloBtnPause");
    float enPausa = hud.tiempo;
    Ejemplo.Comando("wait 1");
    Assert.Equal(enPausa, hud.tiempo);
    // In the pause panel the button styled estiloSalir resumes play. The clock then loses more
    // than 0.9 s over a one-second wait.
    Clic("estiloSalir");
    Ejemplo.Comando("wait 1");
    Assert.True(hud.tiempo < enPausa - 0.9f);
  }
}
