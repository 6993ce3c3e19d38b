/*
 * Tests the main menu and the PruebaGUI scene by starting a scene and clicking buttons found by
 * style in the last drawn frame. Each test then checks which ControladorDeMenu panel is active,
 * which scene loaded and which level index ControladorDeNivel holds. Saved progress goes into
 * PlayerPrefs before a click or a short wait, so the menu reads it when it next draws. In the
 * menus array, index 0 is the main panel and the four main buttons open panels 1 to 4 in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

public class MenuTests
{
  /// <summary>
  /// Each menu maps to its index when active and to -1 otherwise; Single requires exactly one
  /// active panel.
  /// </summary>
  private static int PanelActivo() => Uno<ControladorDeMenu>().menus.Select((m, i) => m.active ? i : -1).Single(i => i >= 0);

  [Fact]
  public void MenuPrincipalDibujaSusBotonesYCadaUnoAbreSuPanel()
  {
    Ejemplo.Iniciar("MenuPrincipal");
    string pantalla = Ejemplo.Comando("screen");
    Assert.Contains("Box estiloLogo", pantalla);
    Assert.Contains("Button estiloContinuar", pantalla);
    string[] botones = { "estiloBotonNuevo", "estiloBotonCargarNivel", "estiloAyuda", "estiloCreditos" };
    for(int i = 0; i < botones.Length; i++)
    {
      // Restarting the scene each pass puts the menu back on panel 0 before the next button is
      // clicked.
      Ejemplo.Iniciar("MenuPrincipal");
      Assert.Equal(0, PanelActivo());
      Clic(botones[i]);
      Assert.Equal(i + 1, PanelActivo());
    }
  }

  [Fact]
  public void ContinuarCargaElPrimerStageSinEstrellas()
  {
    Ejemplo.Iniciar("MenuPrincipal");
    // Every EstrellasStage0_ key holds one star, so the first zero-star entry is
    // EstrellasStage1_1. Continue therefore loads StageCarrera_2 with nivelActual 1.
    for(int i = 0; i < 10; i++)
    {
      PlayerPrefs.SetInt("EstrellasStage0_" + i, 1);
    }
    PlayerPrefs.SetInt("EstrellasStage1_0", 3);
    PlayerPrefs.SetInt("EstrellasStage1_1", 0);
    Clic("estiloContinuar");
    Assert.Equal("StageCarrera_2", Application.loadedLevelName);
    Assert.Equal(1, Uno<ControladorDeNivel>().nivelActual);
    Assert.Empty(Todos<PersistenteDeMenu>());
  }

  [Fact]
  public void NuevoJuegoCargaCarreraODesafioYVuelve()
  {
    Ejemplo.Iniciar("MenuPrincipal");
    Clic("estiloBotonNuevo");
    Clic("estiloCarrera");
    Assert.Equal("StageCarrera_1", Application.loadedLevelName);
    Assert.Equal(0, Uno<ControladorDeNivel>().nivelActual);
    Ejemplo.Iniciar("MenuPrincipal");
    Clic("estiloBotonNuevo");
    Clic("estiloDesafio");
    Assert.Equal("StageDesafio_1", Application.loadedLevelName);
    Ejemplo.Iniciar("MenuPrincipal");
    Clic("estiloBotonNuevo");
    Clic("estiloVolver");
    Assert.Equal(0, PanelActivo());
  }

  [Fact]
  public void TorneosSeRecorrenEntre1y5YUnStageCargaEseStage()
  {
    Ejemplo.Iniciar("MenuPrincipal");
    Clic("estiloBotonCargarNivel");
    // Up from the first tournament still shows estiloTitulo0, and six Downs stop at estiloTitulo4,
    // so paging stays within five tournaments.
    Clic("estiloFlechaArriba");
    Assert.True(Dibuja("estiloTitulo0"));
    for(int i = 0; i < 6; i++)
    {
      Clic("estiloFlechaAbajo");
    }
    Assert.True(Dibuja("estiloTitulo4"));
    Clic("estiloVolver");
    Assert.Equal(0, PanelActivo());
    Clic("estiloBotonCargarNivel");
    // Choosing stage index 3 loads StageCarrera_5 and sets nivelActual to 3.
    Clic("estilosStages3");
    Assert.Equal("StageCarrera_5", Application.loadedLevelName);
    Assert.Equal(3, Uno<ControladorDeNivel>().nivelActual);
  }

  [Fact]
  public void TorneoMuestraLasEstrellasGuardadasYLaCopaConTodasEnTres()
  {
    Ejemplo.Iniciar("MenuPrincipal");
    Clic("estiloBotonCargarNivel");
    for(int i = 0; i < 10; i++)
    {
      PlayerPrefs.SetInt("EstrellasStage0_" + i, i == 0 ? 2 : 3);
    }
    // The short wait lets the panel redraw with the newly stored stars.
    Ejemplo.Comando("wait 0.02");
    // Ten stages at up to three stars give 30 star icons: nine at 3 and one at 2 yield 29 gold and
    // 1 gray, and no cup until stage 0 also reaches 3.
    Assert.Equal(29, GUI.drawn.Count(d => d.style == "estiloEstrellaDorada"));
    Assert.Equal(1, GUI.drawn.Count(d => d.style == "estiloEstrellaGris"));
    Assert.False(Dibuja("estiloCopa"));
    PlayerPrefs.SetInt("EstrellasStage0_0", 3);
    Ejemplo.Comando("wait 0.02");
    Assert.True(Dibuja("estiloCopa"));
  }

  [Fact]
  public void AyudaPaginaConLasFlechasYVuelve()
  {
    Ejemplo.Iniciar("MenuPrincipal");
    Clic("estiloAyuda");
    for(int i = 0; i < 3; i++)
    {
      Clic("estiloFlechaAbajo");
    }
    // Three Downs reach the last page, where the Down arrow is no longer drawn.
    Assert.True(Dibuja("estiloTutoriales3"));
    Assert.False(Dibuja("estiloFlechaAbajo"));
    for(int i = 0; i < 3; i++)
    {
      Clic("estiloFlechaArriba");
    }
    Assert.True(Dibuja("estiloTutoriales0"));
    Clic("estiloVolver");
    Assert.Equal(0, PanelActivo());
  }

  [Fact]
  public void PruebaGUIDibujaSuFondoYTresBotonesQueNoHacenNada()
  {
    Ejemplo.Iniciar("PruebaGUI");
    var antes = GUI.drawn.ToList();
    Assert.Equal(new[] { "Box", "Button", "Button", "Button" }, antes.Select(d => d.kind));
    Clic("estiloBotonCarrera");
    Clic("estiloBotonDesafio");
    Clic("estiloBotonVolver");
    Assert.Equal("PruebaGUI", Application.loadedLevelName);
    // After the three clicks the same scene stays loaded and the drawn items equal the first
    // frame's.
    Assert.Equal(antes, GUI.drawn);
  }
}
