using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    // Cached rect transform:
    private RectTransform _arrowRect;

    // Cached rect transform:
    public RectTransform ArrowRect
    {
        // Returns null after logging when no RectTransform exists, so rotate would then throw.
        get
        {
            if (!_arrowRect)
            {
                _arrowRect = GetComponent<RectTransform>();
                if (!_arrowRect)
                {
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
            }

            return _arrowRect;
        }
    }

    /// <summary>
    /// Rotate the arrow to a quaternion
    /// </summary>
    public void rotate(Quaternion quat)
    {
        // Sets world rotation, so any parent rotation is overridden, not added to.
        ArrowRect.rotation = quat;
    }
}
