using UnityEngine;

// A planet other than planet one: things that hit it land, as on planet one.
public class OtherPlanet : Planet {
}
