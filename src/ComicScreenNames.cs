/*
 * Holds one screen-name key string, currentscreen, as a shared constant.
 */
using UnityEngine;

public static class comicScreenNames
{
  public const string currentscreen ="currentscreen" ;
}
