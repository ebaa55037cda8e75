/*
 * Wraps a Rigidbody that PhysicsController pulls toward gravSource for as long as the object sits
 * in the shared physObjects list. On Start, an object either gets its initial push (fresh game or
 * after a reset) or, if it is one of the ten named planets with isDead still set, removes itself
 * and is destroyed. Guns, launchers and spudalites then run CorrectOrbit to settle into orbit.
 * RemovePhysics takes an object out of the simulation and parents it under the current planet's
 * landed hold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PhysicsObject : MonoBehaviour {

    public string type;
    public PhysicsObject gravSource;
    public bool landed;
    /// <summary>
    /// Defaults to true; ResetSolarSystem sets it false on the bodies it builds.
    /// </summary>
    public bool isDead = true;

    public Vector3 initialVelocity, pseudoVelocity;

    public Rigidbody rb;

    public bool orbitCorrected = false;
    public bool planetMoveDone = false;

    /// <summary>
    /// Awake runs inside Instantiate, so rb is ready when CreatePhysObj sets the velocity right
    /// after spawning.
    /// </summary>
    void Awake () {
        rb = gameObject.GetComponent<Rigidbody>();
    }

    void Start()
    {
        // Add initial force
        if(GameController.playingFreshGame || PhysicsController.systemReset)
        {
            // phobos is pushed in its own local frame; every other type is pushed in world space.
            if(type == "phobos")
            {
                rb.AddRelativeForce(initialVelocity);
            }
            else
            {
                rb.AddForce(initialVelocity);
            }          
        }
        else
        {
            switch (type)
            {
                case "mercury":
                case "venus":
                case "mars":
                case "ceres":
                case "jupiter":
                case "saturn":
                case "uranus":
                case "neptune":
                case "pluto":
                case "eris":
                    // On a loaded game, named planets still marked dead leave the list and are
                    // destroyed.
                    if (isDead)
                    {
                        RemovePhysics();
                        Destroy(gameObject);
                    }
                    break;
            }
        }
        if (type == "spudgun" || type == "potatolauncher" || type == "spudalite")      // Correct orbit circularity
        {
            if (type == "spudgun")
            {
                PotatoProjectiles.guns.Add(gameObject.transform);
            }
            if (type == "potatolauncher")
            {
                PotatoProjectiles.launchers.Add(gameObject.transform);
            }
            if (type == "spudalite")
            {
                GameController.holdResources.spudaliteLasers.Add(gameObject.GetComponent<SpudaliteRotateFire>());
            }
            // Started by name; it checks once per frame until orbitCorrected is set.
            StartCoroutine("CorrectOrbit");
        }
    }

    public void RemovePhysics()
    {
        int i = 0;
        List<int> zapTargets = new List<int>();
        // Indices are gathered first because the list cannot be changed while foreach walks it.
        foreach (PhysicsObject phys in PhysicsController.physObjects)
        {
            if (phys.gameObject == gameObject)
            {
                zapTargets.Add(i);
                phys.rb.isKinematic = true;
                Collider col = phys.gameObject.GetComponent<Collider>();
                if(col != null)
                {
                    col.enabled = false;
                }
            }
            i++;
        }

        foreach (int j in zapTargets)
        {
            PhysicsController.physObjects.RemoveAt(j);
        }

        Transform parent = null;
        // An unmatched currentPlanet leaves parent null, and SetParent(null) moves the object to
        // the scene root.
        switch (GameController.currentPlanet)
        {
            case "planetOne":
                parent = GameController.landedProbeHold;
                break;
            case "planetTwo":
                parent = GameController.gameController.planetTwoLandedProbeHold;
                break;
            case "planetThree":
                parent = GameController.gameController.planetThreeLandedProbeHold;
                break;
            case "planetFour":
                parent = GameController.gameController.planetFourLandedProbeHold;
                break;
        }

        gameObject.transform.SetParent(parent);
        landed = true;
    }

    public void EndTrail()
    {
        TrailRenderer tr = gameObject.GetComponent<TrailRenderer>();
        tr.enabled = false;
    }

    /// <summary>
    /// Waits for a trigger distance, then zeroes velocity and pushes once at right angles to the
    /// line toward gravSource. Cross with Vector3.forward keeps the push in the XY plane, so
    /// dirToPlanet (1, 0, 0) gives (0, 1, 0). Cross with Vector3.left keeps it in the YZ plane, so
    /// (0, 1, 0) gives (0, 0, -1).
    /// </summary>
    private IEnumerator CorrectOrbit()
    {
        while (!orbitCorrected)
        {
            float currDist = Vector3.Distance(gameObject.transform.position, gravSource.gameObject.transform.position);

            // Guns trigger once they are 19 or more units out and launchers at 20. Spudalites
            // trigger at 9 or closer, with a stronger push on planetFour.
            if (type == "spudgun" && currDist >= 19f)
            {
                Vector3 dirToPlanet = (gravSource.transform.position - transform.position).normalized;
                Vector3 orbitDir = Vector3.Cross(Vector3.forward, dirToPlanet).normalized;
                rb.velocity = Vector3.zero;
                rb.AddForce(orbitDir * 38f);

                orbitCorrected = true;
            }
            if (type == "potatolauncher" && currDist >= 20f)
            {
                Vector3 dirToPlanet = (gravSource.transform.position - transform.position).normalized;
                Vector3 orbitDir = Vector3.Cross(Vector3.forward, dirToPlanet).normalized;
                rb.velocity = Vector3.zero;
                rb.AddForce(orbitDir * 36.2f);

                orbitCorrected = true;
            }
            if (type == "spudalite" && currDist <= 9f)
            {
                if(GameController.currentPlanet != "planetFour")
                {
                    Vector3 dirToPlanet = (gravSource.transform.position - transform.position).normalized;
                    Vector3 orbitDir = Vector3.Cross(Vector3.left, dirToPlanet).normalized;
                    rb.velocity = Vector3.zero;
                    rb.AddForce(orbitDir * 55f);
                    orbitCorrected = true;
                }
                else
                {
                    Vector3 dirToPlanet = (gravSource.transform.position - transform.position).normalized;
                    Vector3 orbitDir = Vector3.Cross(Vector3.left, dirToPlanet).normalized;
                    rb.velocity = Vector3.zero;
                    rb.AddForce(orbitDir * 220f);
                    orbitCorrected = true;
                }            
            }
            yield return null;
        }
    }
}
