/*
 * Scrolls a background down in local space each frame while scrolling is on, and snaps it back to
 * local Y -65 once it has moved past one tile height, so a repeating tile looks continuous.
 * StartScroll and StopScroll toggle movement, and position is kept between stops.
 */
using UnityEngine;

public class BGScroller : MonoBehaviour
{
    public float scrollSpeed;
    public float tileSizeZ;

    private Vector3 startPosition;
    private float scrollDistance;

    private bool scroll;

    void Start()
    {
        startPosition = transform.localPosition;
        if (SetAspectRatio.tallDisplayFlag)
        {
            // On tall displays the tile height replaces whatever the inspector holds.
            tileSizeZ = 1990.0f;
        }
    }

    void Update()
    {
        if (scroll)
        {
            scrollDistance += Time.deltaTime * scrollSpeed;
            transform.localPosition = startPosition + Vector3.down * scrollDistance;
            // Example: with tileSizeZ 1990, the reset happens once Y reaches -2055.
            if (transform.localPosition.y <= (-tileSizeZ - 65))
            {
                Vector3 resetPosition = new Vector3(0, -65, 0);
                transform.localPosition = resetPosition;
                startPosition = resetPosition;

                // Distance restarts at zero because startPosition now holds the reset point.
                scrollDistance = 0;
            }
        }
        
    }

    public void StartScroll()
    {
        scroll = true;
    }

    public void StopScroll()
    {
        scroll = false;
    }
}
