/*
 * Lists two goalkeeper placements: kEnCentro and kEnLadoOpuestoABarrera.
 */
using System;

[Serializable]
public enum PosicionArquero
{
  kEnCentro = 0,
  kEnLadoOpuestoABarrera = 1,
}
