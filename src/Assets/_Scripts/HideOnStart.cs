using UnityEngine;

public class HideOnStart : MonoBehaviour
{
    public bool dontHide;

    // Start is called before the first frame update
    void Start()
    {
        if (!dontHide)
        {
            // The object is active until its first Start, so it is still present during Awake.
            gameObject.SetActive(false);
        }
    }
}
