/*
 * Exception for a board that no longer matches the other program's; the constructor that takes a
 * message also logs it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameStateDeSyncException : Exception
{
    public GameStateDeSyncException() { }

    public GameStateDeSyncException(string message)
        : base(message)
    {
        Debug.Log("DeSyncExcep: " + message);
    }

    public GameStateDeSyncException(string message, System.Exception inner)
        : base(message, inner) { }
}
