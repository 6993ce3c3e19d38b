using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example as a user does: typed commands, and clicks on what the last frame drew.
static class Juego
{
  public static void Clic(string estilo)
  {
    Rect r = GUI.drawn.First(d => d.style == estilo).rect;
    Ejemplo.Comando(FormattableString.Invariant($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
  }

  public static bool Dibuja(string estilo) => GUI.drawn.Any(d => d.style == estilo);

  public static string Texto(string estilo) => GUI.drawn.First(d => d.style == estilo).text;

  public static T[] Todos<T>() where T : Component => Engine.objects.Select(o => o.GetComponent(typeof(T))).OfType<T>().ToArray();

  public static T Uno<T>() where T : Component => Todos<T>().Single();
}
