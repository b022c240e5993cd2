/*
 * Scrolls the material's main texture offset each frame at scrollSpeed units per second along the
 * enabled axes. With both axes enabled it moves diagonally at equal rates.
 */
using UnityEngine;
public class textureScroller : MonoBehaviour
{
    public float scrollSpeed;
    public bool scrollOnX;
    public bool scrollOnY;
    public void Start()
    {
    }
    public void Update()
    {
        if(scrollOnX==true)
        {
        Vector2 offset=this.renderer.material.mainTextureOffset;
        // The offset keeps growing without being wrapped. A repeating texture shows the same
        // result because only the fractional part changes the image.
        offset.x+=scrollSpeed*Time.deltaTime;
        this.renderer.material.mainTextureOffset=offset;
        }
        if(scrollOnY==true)
        {
        Vector2 offset=this.renderer.material.mainTextureOffset;
        offset.y+=scrollSpeed*Time.deltaTime;
        this.renderer.material.mainTextureOffset=offset;
        }
    }
}
