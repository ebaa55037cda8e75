/*
 * Makes a force field blink on and off on a timer. While it is visible, it destroys physics
 * objects parented to the planet-four orbiting probe hold when they enter its trigger. Update adds
 * up time, flips forceFieldActive every forceFieldDuration seconds, and ChangeForceFieldState
 * copies that flag onto the MeshRenderer. DisableForceField stops the cycle and leaves the field
 * hidden. A hit spawns particles, takes the object out of physics, lowers the matching item's
 * count, refreshes power gain and may queue a story message under a per-instance cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ForceField : MonoBehaviour
{
    public bool forceFieldActive;
    /// <summary>
    /// Seconds since the last on/off flip; Update resets it to 0 at each flip.
    /// </summary>
    float forceFieldT;
    /// <summary>
    /// Half of the blink cycle, so the field is visible for 2 seconds and hidden for 2 seconds.
    /// </summary>
    float forceFieldDuration = 2;
    public bool forceFieldDisabled;
    /// <summary>
    /// Static, so all ForceField instances share it. It only goes up when a hit lands outside the
    /// message cooldown, so it counts message-eligible hits, not every hit.
    /// </summary>
    public static int forceFieldHits;
    /// <summary>
    /// Message cooldown. Hits can queue a message only once this is below 0, and it starts at 0, so
    /// Update must run at least once before the first counted hit.
    /// </summary>
    float forceFieldMessageT;
    float forceFieldMessageLimit = 8;

    // Start is called before the first frame update
    void Start()
    {
        // Copies the starting value of forceFieldActive onto the renderer.
        ChangeForceFieldState();
    }

    // Update is called once per frame
    void Update()
    {
        // Once disabled, both the blink timer and the message cooldown stop.
        if (!forceFieldDisabled)
        {
            forceFieldT += Time.deltaTime;
            if (forceFieldT >= forceFieldDuration)
            {
                forceFieldActive = !forceFieldActive;
                ChangeForceFieldState();
                forceFieldT = 0;
            }

            // Decrementing stops once the value goes negative, so it settles just below 0, which
            // is the ready state that TriggerHit tests for.
            if (forceFieldMessageT >= 0)
            {
                forceFieldMessageT -= Time.deltaTime;
            }
        }
    }

    public void ChangeForceFieldState()
    {
        // Only the renderer is toggled and the collider stays in place, which is why
        // OnTriggerEnter checks forceFieldActive itself.
        gameObject.GetComponent<MeshRenderer>().enabled = forceFieldActive;
    }

    public void DisableForceField()
    {
        forceFieldDisabled = true;
        forceFieldActive = false;
        ChangeForceFieldState();
    }

    void OnTriggerEnter(Collider other)
    {
        // The state is checked only on entry. OnTriggerStay is empty, so an object that entered
        // while the field was off is not hit when the field turns on.
        if (forceFieldActive)
        {
            TriggerHit(other);
        }
    }

    void OnTriggerStay(Collider other)
    {

    }

    public void TriggerHit(Collider other)
    {
        PhysicsObject physObj = other.gameObject.GetComponent<PhysicsObject>();

        // We hit something!
        if (physObj != null && physObj.transform.parent == GameController.gameController.planetFourOrbitingProbeHold) // Probetator
        {
            // Add some particles heading away from impact, then destroy the probe
            for (int p = 0; p < 6; p++)
            {
                // Each velocity axis is scaled by its own random factor between 0 and 1, so every
                // particle's speed is at most the probe's on each axis.
                Vector3 velocity = new Vector3(physObj.rb.velocity.x * Random.Range(0.0f, 1.0f), physObj.rb.velocity.y * Random.Range(0.0f, 1.0f), physObj.rb.velocity.z * Random.Range(0.0f, 1.0f));
                GameController.physicsController.PlaceParticle(physObj.gameObject.transform.position, velocity, "disintegrate", Random.Range(0.9f, 2.2f));
            }

            // Remove from physics system
            physObj.RemovePhysics();

            // Queue a message about the hit
            if (forceFieldMessageT < 0)
            {
                // Worked sequence: counted hits 1, 2 and 4 each get their own messages, hit 3 gets
                // none, and from 5 on only multiples of 5 (5, 10, 15, …) queue n49_05.
                forceFieldHits++;
                switch (forceFieldHits)
                {
                    case 1:
                        WordOutputter.QueueMessage(GameController.woScript.n49_01, "text", 2.0f);
                        WordOutputter.QueueMessage(GameController.woScript.n49_02, "text", 2.0f);
                        GameController.tapController.MoveDynamicSpreadTo(1);
                        GameController.timeTravel.planetLookerToggle.SelectPl();
                        break;
                    case 2:
                        WordOutputter.QueueMessage(GameController.woScript.n49_03, "text", 2.0f);
                        break;
                    case 4:
                        WordOutputter.QueueMessage(GameController.woScript.n49_04, "text", 2.0f);
                        break;
                    default:
                        if (forceFieldHits > 4)
                        {
                            if (forceFieldHits % 5 == 0)
                            {
                                WordOutputter.QueueMessage(GameController.woScript.n49_05, "text", 2.0f);
                            }
                        }
                        break;
                }

                // Cooldown before the next message
                forceFieldMessageT = forceFieldMessageLimit;
            }

            // The player loses out on power they got from it
            ItemData item = null;
            // Only these three types map to an item. Any other type leaves item null, so no count
            // or power change happens.
            switch (physObj.type)
            {
                case "planetmasher":
                    item = HoldResources.thingMakerList.Find("ItemPlanetMasher").GetComponent<ItemData>();
                    break;
                case "potatank":
                    item = HoldResources.thingMakerList.Find("ItemPotatank").GetComponent<ItemData>();
                    break;
                case "tallpotato":
                    item = HoldResources.thingMakerList.Find("ItemTallPotato").GetComponent<ItemData>();
                    break;
            }
            if (item != null)
            {
                item.count--;
                item.UpdateInfo();
                GameController.holdResources.UpdatePowerGain();
            }

            // Destroyed
            Destroy(physObj.gameObject);

            GameController.soundController.PlaySfx(GameController.soundController.sfxSaturnForcefield);
        }
    }
}
