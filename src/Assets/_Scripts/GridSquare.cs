/*
 * Animates a UI RectTransform's anchored position and square size from their values at Start to
 * target values over duration seconds, using MathFunctions.easeInOutExpo. Start turns the targets
 * into changes from the start values, because the easing takes a start and a change. When t
 * reaches duration it snaps to the exact targets and sets finished.
 */
using UnityEngine;

public class GridSquare : MonoBehaviour
{
    public float startX;
    public float startY;
    /// <summary>
    /// Holds the absolute target until Start runs and the change from the start value afterwards,
    /// so targets must be set before Start.
    /// </summary>
    public float targetX;
    public float targetY;
    public float startSize;
    public float targetSize;
    public float duration;
    float t;
    public RectTransform rect;

    public bool finished;

    // Start is called before the first frame update
    void Start()
    {
        rect = gameObject.GetComponent<RectTransform>();
        startX = rect.anchoredPosition.x;
        startY = rect.anchoredPosition.y;
        // Example: a start x of 100 and a target of 300 leave targetX at 200; the final snap adds
        // the start back to reach 300.
        targetX -= startX;
        targetY -= startY;
        startSize = rect.sizeDelta.x;
        targetSize -= startSize;
    }

    // Update is called once per frame
    void Update()
    {
        if (!finished)
        {
            float newX = MathFunctions.easeInOutExpo(t, startX, targetX, duration);
            float newY = MathFunctions.easeInOutExpo(t, startY, targetY, duration);

            float newSize = MathFunctions.easeInOutExpo(t, startSize, targetSize, duration);

            rect.anchoredPosition = new Vector3(newX, newY);
            // Size comes from the starting width only and is written to both axes, so the element
            // stays square.
            rect.sizeDelta = new Vector3(newSize, newSize);

            t += Time.deltaTime;
            if (t >= duration)
            {
                // Snapping to the targets covers the gap the last eased frame can leave before t
                // passes duration.
                rect.anchoredPosition = new Vector3(targetX + startX, targetY + startY);
                rect.sizeDelta = new Vector3(targetSize + startSize, targetSize + startSize);
                t = 0;
                finished = true;
            }
        }
    }
}
