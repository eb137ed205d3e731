using System;
using UnityEngine;

/// <summary>
/// The pointer-down and pointer-up events that the scene wires on a held button (the fire
/// button), as an event trigger would.
/// </summary>
public class PressHandler : MonoBehaviour
{
    public Action<bool> pressed;
}
