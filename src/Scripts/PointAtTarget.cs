/*
 * Each physics step, turns this object toward its target in the XY plane, using sol's transform if
 * none was assigned.
 */
using UnityEngine;

public class PointAtTarget : MonoBehaviour
{
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
        if (target == null)
        {
            target = PhysicsController.sol.gameObject.transform;
        }
    }

    void FixedUpdate()
    {
        float deltaY = target.transform.position.y - this.transform.position.y;
        float deltaX = target.transform.position.x - this.transform.position.x;
        // Atan2 gives radians, which are converted to degrees. A target straight above gives 90,
        // so the rotation becomes (-90, 90, 0).
        float angle = Mathf.Atan2(deltaY, deltaX) * 180f / Mathf.PI;
        transform.rotation = Quaternion.Euler(-angle, 90, 0);
    }
    

}
