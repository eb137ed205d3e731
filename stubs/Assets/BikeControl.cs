// Replaces the RVP vehicle asset's bike controller; the game only looks it up.
using UnityEngine;

namespace RVP
{
    public class BikeControl : MonoBehaviour { }
}
