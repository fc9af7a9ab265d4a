/*
 * Scrolls the renderer's main texture diagonally by setting its offset each frame from elapsed
 * time.
 */
using UnityEngine;
using System;

[Serializable]
public partial class ScrollUV : MonoBehaviour
{
    public float scrollSpeed_X;
    public float scrollSpeed_Y;

    public ScrollUV()
    {
        scrollSpeed_X = 0.5f;
        scrollSpeed_Y = 0.5f;
    }

    public virtual void Update()
    {
        // The offset is computed from total time rather than added per frame, so at speed 0.5 and
        // 4 seconds it is 2.
        float X = Time.time * scrollSpeed_X;
        float Y = Time.time * scrollSpeed_Y;
        renderer.material.mainTextureOffset = new Vector2(X, Y);
    }

    public virtual void Main() { }
}
