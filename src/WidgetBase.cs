/*
 * Gives UI widgets size helpers and an overridable destroy hook. The size helpers read and write
 * the RectTransform's sizeDelta, so they return the real size only when the anchors meet. On an
 * object without a RectTransform the cast gives null and the call throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class WidgetBase : MonoBehaviour
{
    public float GetHeight()
    {
        return (transform as RectTransform).sizeDelta.y;
    }

    public float GetWidth()
    {
        return (transform as RectTransform).sizeDelta.x;
    }

    /// <summary>
    /// The width is kept as it is, and only the height changes.
    /// </summary>
    public void SetHeight(float height)
    {
        (transform as RectTransform).sizeDelta = new Vector2((transform as RectTransform).sizeDelta.x, height);
    }

    /// <summary>
    /// Subclasses override this to remove listeners, then call the base.
    /// </summary>
    protected virtual void OnDestroy()
    {
    }
}
