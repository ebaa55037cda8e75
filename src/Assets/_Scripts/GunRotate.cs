using UnityEngine;

public class GunRotate : MonoBehaviour
{
    Transform target;

    // Start is called before the first frame update
    void Start()
    {
        // planetOnePv must already be set by this Start. Find returns null if there is no child
        // named "Shadow Anchor", and Update would then throw.
        target = PhysicsController.planetOnePv.transform.parent.Find("Shadow Anchor");
    }

    // Update is called once per frame
    void Update()
    {
        // Negated angles counter-rotate against the anchor every frame.
        transform.rotation = Quaternion.Euler(-target.rotation.eulerAngles);
    }
}
