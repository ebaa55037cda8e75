/*
 * Plays a laser-shot effect. FireLaser shows the laser, bursts 20 particles and starts a coroutine
 * that eases the beam, the muzzle and the side bars each frame and blends their colour. The
 * coroutine runs until ResetLaser hides the laser and restores the sizes captured in Start. Update
 * keeps the object counter-rotated against the Shadow Anchor beside planet one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PotatoFire : MonoBehaviour
{
    public GameObject laser;
    public GameObject muzzle;
    public GameObject longLaser;
    public GameObject laserSides;
    public ParticleSystem partSys;
    /// <summary>
    /// These start values are captured once in Start so that ResetLaser can restore them after each
    /// shot.
    /// </summary>
    float longLaserStartW;
    float muzzleStartW;
    float laserSideStartX;
    float laserSideStartW;
    float laserFadeD = 1f;
    float particleFadeD = 1.5f;
    float laserFadeT = 0;
    float particleFadeT = 0;
    public Color laserCol1;
    public Color laserCol2;
    Transform target;
    // Start is called before the first frame update
    void Start()
    {
        target = PhysicsController.planetOnePv.transform.parent.Find("Shadow Anchor");
        longLaserStartW = longLaser.transform.localScale.x;
        muzzleStartW = muzzle.transform.localScale.x;
        // Only the first side child is sampled. Its x and scale serve as the reference for every
        // side child, mirrored by sign.
        laserSideStartX = laserSides.transform.GetChild(0).localPosition.x;
        laserSideStartW = laserSides.transform.GetChild(0).localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Negating the anchor's Euler angles counter-rotates this object. For a single-axis
        // rotation such as (0, 30, 0), this gives (0, -30, 0).
        transform.rotation = Quaternion.Euler(-target.rotation.eulerAngles);
    }

    public void FireLaser()
    {
        laser.SetActive(true);
        partSys.Emit(20);
        StartCoroutine("LaserAnimation");
    }

    IEnumerator LaserAnimation()
    {
        // The loop ends after the frame in which ResetLaser deactivates the laser.
        while(laser.activeSelf == true)
        {
            // Each width is eased from its start value, with the negated start width passed as the
            // change and laserFadeD as the duration.
            float longLaserNewW = MathFunctions.EaseOutExpo(laserFadeT, longLaserStartW, -longLaserStartW, laserFadeD);
            longLaser.transform.localScale = new Vector3(longLaserNewW, longLaser.transform.localScale.y, longLaserNewW);
            float muzzleNewW = MathFunctions.EaseOutExpo(laserFadeT, muzzleStartW, -muzzleStartW, laserFadeD);
            muzzle.transform.localScale = new Vector3(muzzleNewW, muzzle.transform.localScale.y, muzzleNewW);
            float colT = MathFunctions.EaseOutExpo(laserFadeT, 0, 1, laserFadeD);

            // The side bars are timed with particleFadeT against laserFadeD.
            float laserSideNewX = MathFunctions.EaseOutExpo(particleFadeT, laserSideStartX, laserSideStartX * 4, laserFadeD);
            
            float laserSideNewW = MathFunctions.EaseOutExpo(particleFadeT, laserSideStartW, -laserSideStartW, laserFadeD);
            Color laserColNew = Color.Lerp(laserCol1, laserCol2, colT);
            foreach (Transform trans in laserSides.transform)
            {
                // Children on the positive side take the new x and the rest take its negation,
                // which keeps the pair symmetric.
                if (trans.localPosition.x > 0)
                    trans.localPosition = new Vector3(laserSideNewX, trans.localPosition.y, trans.localPosition.z);
                else
                    trans.localPosition = new Vector3(-laserSideNewX, trans.localPosition.y, trans.localPosition.z);
                trans.localScale = new Vector3(laserSideNewW, trans.localScale.y, trans.localScale.z);
                // Reading material gives this renderer its own material instance, so a shared
                // material is left unchanged.
                trans.gameObject.GetComponent<MeshRenderer>().material.color = laserColNew;
            }
            // laserFadeT counts up to laserFadeD (1 second). Once it reaches that, it is clamped
            // and the effect is reset.
            if(laserFadeT < laserFadeD)
            {
                laserFadeT += Time.deltaTime;
            }else
            {
                laserFadeT = laserFadeD;
                ResetLaser();
            }
            if(particleFadeT < particleFadeD)
            {
                particleFadeT += Time.deltaTime;
            }else
            {
                ResetLaser();
            }
            yield return null;
        }
    }

    void ResetLaser()
    {
        laser.SetActive(false);
        laserFadeT = 0;
        particleFadeT = 0;
        longLaser.transform.localScale = new Vector3(longLaserStartW, longLaser.transform.localScale.y, longLaserStartW);
        muzzle.transform.localScale = new Vector3(muzzleStartW, muzzle.transform.localScale.y, muzzleStartW);
        foreach (Transform trans in laserSides.transform)
        {
            if (trans.localPosition.x > 0)
                trans.localPosition = new Vector3(laserSideStartX, trans.localPosition.y, trans.localPosition.z);
            else
                trans.localPosition = new Vector3(-laserSideStartX, trans.localPosition.y, trans.localPosition.z);
            // Every side child is re-enabled so that the next shot starts with all bars visible.
            trans.gameObject.SetActive(true);
        }
    }
}
