using System;
using System.Linq;
using System.Text;
using UnityEngine;

// The start: it does Unity's part. It builds the scene named on the command line (MenuPrincipal by
// default), runs it and reads commands from standard input until it ends.
public static class Ejemplo
{
  public static void Main(string[] args)
  {
    Iniciar(args.Length > 0 ? args[0] : "MenuPrincipal");
    string linea;
    while((linea = Console.ReadLine()) != null)
    {
      Console.Write(Comando(linea));
    }
  }
  
  public static void Iniciar(string escena)
  {
    Engine.Start(Escenas.Construir, escena);
    Engine.Frame();
  }
  
  // Points are pixels from the top left, as the listing prints rects.
  public static string Comando(string linea)
  {
    string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float[] n = partes.Skip(1).Select(p => float.TryParse(p, out float valor) ? valor : float.NaN).ToArray();
    string orden = partes.Length == 0 || n.Any(float.IsNaN) ? "" : partes[0] + " " + n.Length;
    switch(orden)
    {
      case "click 2":
        Arrastrar(n[0], n[1], n[0], n[1]);
        return "";
      case "swipe 4":
        Arrastrar(n[0], n[1], n[2], n[3]);
        return "";
      case "wait 1":
        for(int i = 0; i < Math.Round(n[0] * 60); i++)
        {
          Engine.Frame();
        }
        return "";
      case "screen 0":
        return Pantalla();
    }
    return "commands: click X Y, swipe X1 Y1 X2 Y2, wait S, screen\n";
  }
  
  // Pressed at the first point, released at the second a frame later, then one frame more.
  private static void Arrastrar(float x1, float y1, float x2, float y2)
  {
    Input.mousePosition = new Vector3(x1, Screen.height - y1, 0);
    Engine.Frame(press: true);
    Input.mousePosition = new Vector3(x2, Screen.height - y2, 0);
    Engine.Frame(release: true);
    Engine.Frame();
  }
  
  private static string Pantalla()
  {
    StringBuilder texto = new StringBuilder("scene " + Application.loadedLevelName + "\n");
    foreach(GameObject objeto in Engine.objects.Where(o => o.active))
    {
      Vector3 p = objeto.transform.position;
      texto.Append($"object {objeto.name} {p.x:0.##} {p.y:0.##} {p.z:0.##}\n");
    }
    foreach(var (kind, style, rect, text) in GUI.drawn)
    {
      texto.Append($"{kind} {style} {rect.x:0} {rect.y:0} {rect.width:0} {rect.height:0} {text?.Replace("\n", "\\n")}\n");
    }
    return texto.ToString();
  }
}
