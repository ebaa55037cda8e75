/*
 * Unity component storing two impact flags and a PlanetTarget reference, without any logic.
 */
using UnityEngine;

public class PlanetImpact : MonoBehaviour
{
    public bool inTarget, hitPlanet;
    public PlanetTarget target;
}
