using UnityEngine;

public class ParallaxCamera : MonoBehaviour
{
    /// <summary>
    /// Must match the background sprite width so a moved layer lands flush against its neighbour.
    /// </summary>
    private float backGroundSize = 22.15f;                	// The width of a background image
    public int viewZone = 10;                             	// The Zone that will be in view
    public float parallaxSpeed = -2f;                   	// the speed of the parallex camera

    private Transform cameraTransform;                      // The transform of the camera
    private Transform[] layers;                             // Backgrounds list
    private int leftIndex;                                  // Left most element
    private int rightIndex;                                 // Right most element

    // Use this for initialization
    void Start()
    {
        cameraTransform = Camera.main.transform;            // Asigning the approiate transform.
        layers = new Transform[transform.childCount];       // Initializing the number of child objects in layers empty object.

        for (int i = 0; i < transform.childCount; i++)         // Getting the different layer background childs.
        {
            layers[i] = transform.GetChild(i);
        }

        leftIndex = 0;                                          // the left index.
        rightIndex = layers.Length - 1;                         // the right index.
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.right * (parallaxSpeed * Time.deltaTime);
        // When the camera comes within viewZone of the outermost layer on either side, a layer
        // from the other end is moved over.
        if (cameraTransform.position.x < (layers[leftIndex].position.x + viewZone))
        {
            scrollLeft();
        }
        if (cameraTransform.position.x > (layers[rightIndex].position.x - viewZone))
        {
            scrollRight();
        }
    }

    private void scrollLeft()
    {
        // the right most image will now be the left most image.
        layers[rightIndex].position = Vector2.right * (layers[leftIndex].position.x - backGroundSize);
        leftIndex = rightIndex;
        // Indices wrap around, treating layers as a ring so it works for any child count.
        rightIndex--;
        if (rightIndex < 0)
            rightIndex = layers.Length - 1;
    }

    private void scrollRight()
    {
        // the left most image will now be the right most image.
        layers[leftIndex].position = Vector2.right * (layers[rightIndex].position.x + backGroundSize);
        rightIndex = leftIndex;
        leftIndex++;
        // Indices wrap around, treating layers as a ring so it works for any child count.
        if (leftIndex > layers.Length - 1)
            leftIndex = 0;
    }
}
