using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[AddComponentMenu("MiniMap/Inner map")]
public class InnerMap : MonoBehaviour
{
    // Cached rect transform:
    private RectTransform _innerMapRect;

    // Cached rect transform:
    public RectTransform InnerMapRect
    {
        get
        {
            // Unity's overloaded bool check also treats a destroyed component as missing and
            // fetches it again.
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }

            return _innerMapRect;
        }
    }

    /// <summary>
    /// Return the size in pixel of the radius of the map
    /// </summary>
    public float getMapRadius()
    {
        Vector3[] localCorners = new Vector3[4];
        // Local corners are taken relative to the pivot, so this assumes the pivot sits in the
        // centre.
        InnerMapRect.GetLocalCorners(localCorners);
        float innerRadius = 0;
        if (Mathf.Abs(localCorners[0].x) < Mathf.Abs(localCorners[0].y))
        {
            innerRadius = Mathf.Abs(localCorners[0].x);
        }
        else
        {
            innerRadius = Mathf.Abs(localCorners[0].y);
        }

        return innerRadius;
    }
}
