/*
 * A scroll rect that hands drags it cannot use to an enclosing scroller. A mostly horizontal drag
 * on a rect that does not scroll horizontally, or a mostly vertical drag on one that does not
 * scroll vertically, is forwarded for the whole gesture instead of being handled here. Forwarding
 * goes to the handlers on parentScroll when one is set, and otherwise to every matching handler on
 * each ancestor. routeToParent is decided in OnBeginDrag and kept until OnEndDrag resets it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectNested : ScrollRect
{
    [UnityEngine.Header("Additional Fields")]
    [SerializeField]
    private Transform parentScroll = null;

    private bool routeToParent;

    private void DoForParents<T>(System.Action<T> action) where T : IEventSystemHandler
    {
        var parent = transform.parent;
        // Walks every ancestor up to the root and calls the action on each component that
        // implements T, so several handlers along the chain can all react.
        for (; parent != null; parent = parent.parent)
            for (int i = 0; i < parent.GetComponents<Component>().Length; i++)
            {
                var component = parent.GetComponents<Component>()[i];
                if (component is T)
                    action((T)(IEventSystemHandler)component);
            }
    }

    private void DoJustForParentScroll<T>(System.Action<T> action) where T : IEventSystemHandler
    {
        if (parentScroll != null)
            for (int i = 0; i < parentScroll.GetComponents<Component>().Length; i++)
            {
                var component = parentScroll.GetComponents<Component>()[i];
                if (component is T)
                    action((T)(IEventSystemHandler)component);
            }
    }

    public override void OnInitializePotentialDrag(PointerEventData eventData)
    {
        // Potential-drag setup goes to both the parent and this rect, since it is not yet known
        // which of them will own the drag.
        if (parentScroll == null)
            DoForParents<IInitializePotentialDragHandler>((parent) => { parent.OnInitializePotentialDrag(eventData); });
        else
            DoJustForParentScroll<IInitializePotentialDragHandler>((parentComponent) => { parentComponent.OnInitializePotentialDrag(eventData); });

        base.OnInitializePotentialDrag(eventData);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        // Ties where the absolute x and y are equal are never routed. For a vertical-only rect, a
        // delta of (8, 2) routes to the parent, while (2, 8) stays here.
        if ((!horizontal && System.Math.Abs(eventData.delta.x) > System.Math.Abs(eventData.delta.y)) ||
            (!vertical && System.Math.Abs(eventData.delta.x) < System.Math.Abs(eventData.delta.y)))
            routeToParent = true;
        else
            routeToParent = false;

        if (routeToParent)
        {
            if (parentScroll == null)
                DoForParents<IBeginDragHandler>((parent) => { parent.OnBeginDrag(eventData); });
            else
                DoJustForParentScroll<IBeginDragHandler>((parentComponent) => { parentComponent.OnBeginDrag(eventData); });
        }
        else base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (routeToParent)
        {
            if (parentScroll == null)
                DoForParents<IDragHandler>((parent) => { parent.OnDrag(eventData); });
            else
                DoJustForParentScroll<IDragHandler>((parentComponent) => { parentComponent.OnDrag(eventData); });
        }
        else base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (routeToParent)
        {

            if (parentScroll == null)
                DoForParents<IEndDragHandler>((parent) => { parent.OnEndDrag(eventData); });
            else
                DoJustForParentScroll<IEndDragHandler>((parentComponent) => { parentComponent.OnEndDrag(eventData); });
        }
        else base.OnEndDrag(eventData);

        routeToParent = false;
    }

    public void SetParentScroll(Transform parentScroll)
    {
        this.parentScroll = parentScroll;
    }
}
