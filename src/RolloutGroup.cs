/*
 * Lays out children as a horizontal carousel driven by one cursor offset, cursorX. Drags, a timed
 * auto-scroll, inertia and snapping each change cursorX. SetLayoutHorizontal then re-places every
 * child from it, scales and fades each child by its distance from the group's position, raises
 * focus events, and picks the snap target targX used on later frames. With loop on, positions wrap
 * within half the content length on either side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public static class FloatExtension
{
    /// <summary>
    /// Wraps one overshoot only: with min -5 and max 5, -7 becomes 3 and 7 becomes -3, but -17
    /// gives -7, which is still outside the range.
    /// </summary>
    public static float Repeat(this float value, float min, float max)
    {
        float result = value;

        if (value < min)
        {
            result = max - (min - value);
        }
        else if (value > max)
        {
            result = min + (value - max);
        }
        return result;
    }
}


public class RolloutGroup : LayoutGroup, IDragHandler, IBeginDragHandler, IEndDragHandler, ICancelHandler
{
    [System.Serializable]
    public class RollEvent : UnityEvent<GameObject> { }
    public AnimationCurve blendScale, accleration;
    public float acclerationTime = 4f;
    public float spacing;
    public float snapTime = .5f;
    public float speedFactor;
    public bool animate, loop, scale, clampCenter;
    public Text log;
    public RollEvent OnFocus, OutOfFocus;
    internal RectTransform curObjectInFocus;
    bool dragging, underInertia;
    /// <summary>
    /// _velocity is the last drag delta, applied per frame during inertia; _time is SmoothDamp's
    /// rate for its decay; eTime is the auto-scroll ramp from 0 to 1.
    /// </summary>
    float maxLength, _inertiaTime = .2f, amplitude, cursorX, _velocity, _time, eTime, targX, snapVelocity;

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(AnimateScroll());
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        ResetScroll();
    }

    /// <summary>
    /// After 0.3 real seconds this auto-scrolls for 0.56 seconds; clearing animate then lets Update
    /// ease the speed back down.
    /// </summary>
    IEnumerator AnimateScroll() {

        yield return new WaitForSecondsRealtime(.3f);
        animate = true;
        yield return new WaitForSecondsRealtime(.56f);
        animate = false;
    }

    void Update()
    {
        // Branches run in priority order, so inertia and snapping wait until the auto-scroll ramp
        // has returned to 0.
        if (animate)
        {
            // Unscaled time keeps this running while paused; with acclerationTime 4 and
            // 0.02-second frames, eTime gains 0.005 per frame.
            eTime = Mathf.Clamp01(eTime += Time.unscaledDeltaTime / acclerationTime);
            float smooth = speedFactor * accleration.Evaluate(eTime);
            cursorX += Time.unscaledDeltaTime * smooth;
            SetLayoutHorizontal();
        }
        else if (eTime > 0)
        {
            eTime = Mathf.Clamp01(eTime -= Time.unscaledDeltaTime / acclerationTime);
            float smooth = speedFactor * accleration.Evaluate(eTime);
            cursorX += Time.unscaledDeltaTime * smooth;
            SetLayoutHorizontal();
        }
        else if (underInertia)
        {
            cursorX += _velocity;
            SetLayoutHorizontal();
            _velocity = Mathf.SmoothDamp(_velocity, 0, ref _time, snapTime);
        }
        else if (!dragging && clampCenter)
        {
            var distToTarg = targX - cursorX;
            if (Mathf.Abs(distToTarg) > 0.1f)
            {
                cursorX = Mathf.SmoothDamp(cursorX, targX, ref snapVelocity, snapTime * 1.5f);
                SetLayoutHorizontal();
            }
            else
            {
                // Do nothing.
            }
        }

        // Inertia ends once SmoothDamp's rate for _velocity falls below 0.1.
        if (Mathf.Abs(_time) < .1f) underInertia = false;
        if (log) log.text = "Speed : " + speedFactor + ", AccSec: " + acclerationTime;
    }

    public override void SetLayoutHorizontal()
    {
        maxLength = GetMaxContentLength();
        amplitude = maxLength * .5f;
        // Without loop the cursor stays between -maxLength and 0, so neither the first child nor
        // the last can be dragged past the group's position.
        cursorX = loop ? cursorX.Repeat(-amplitude, amplitude) : Mathf.Clamp(cursorX, -maxLength, 0);
        float offset = 0, leftOver = cursorX, distanceFromTarg, targLength = amplitude, targetWidth, scaleFactor;

        for (int i = 0; i < rectChildren.Count; i++)
        {
            RectTransform child = rectChildren[i];

            // Centres are spaced by half of each neighbouring width plus spacing; the cursor
            // offset enters the running position once, at the first child, through leftOver.
            if (i > 0) offset += child.rect.width * .5f;
            offset += leftOver;
            leftOver = 0;
            var newposX = loop ? offset.Repeat(-amplitude, amplitude) : offset;
            Vector3 nextPosition = child.localPosition;
            nextPosition.x = newposX;
            child.localPosition = nextPosition;
            distanceFromTarg = Vector3.Distance(rectTransform.localPosition, child.localPosition);
            // With a group 800 wide, a child 200 away evaluates blendScale at 0.5; that factor
            // also sets the CanvasGroup alpha when scale is off.
            targetWidth = distanceFromTarg / (rectTransform.rect.width * .5f);
            scaleFactor = blendScale.Evaluate(targetWidth);
            child.localScale = Vector3.one * (scale ? scaleFactor : 1);
            // fade beyond screen width
            CanvasGroup cg = child.GetComponentInChildren<CanvasGroup>();
            if (cg) cg.alpha = scaleFactor;

            offset += child.rect.width * .5f + spacing;
            if (!animate) CheckForDelegate(child);

            // Tracks the closest child found within amplitude; targX is the cursor value that
            // would bring that child onto the group's position.
            if (distanceFromTarg < targLength)
            {
                targLength = distanceFromTarg;
                targX = rectTransform.localPosition.x > child.localPosition.x ? cursorX + targLength : cursorX - targLength;
            }
        }
    }

    void CheckForDelegate(RectTransform child)
    {
        float distToChild = Vector3.Distance(rectTransform.localPosition, child.localPosition);
        float childWidthHalf = child.rect.width * .5f;

        // Events fire only when focus changes, and OutOfFocus for the old child is raised before
        // OnFocus for the new one.
        if (distToChild < childWidthHalf)
        {
            if (!child.Equals(curObjectInFocus))
            {
                if (curObjectInFocus) OutOfFocus.Invoke(curObjectInFocus.gameObject);
                OnFocus.Invoke(child.gameObject);   //Functions of the Panels onEnable works
                curObjectInFocus = child;
            }
        }
    }

    /// <summary>
    /// Without loop, the end children count half their width and the last adds no spacing: three
    /// 100-wide children with spacing 10 give 220, the distance from first centre to last centre;
    /// with loop the same children give 330. This also numbers each child's Text from 1.
    /// </summary>
    float GetMaxContentLength()
    {
        float finalLength = 0;
        for (int i = 0; i < rectChildren.Count; i++)
        {
            bool startOrFinish = i == 0 || i == rectChildren.Count - 1;
            var extraSpace = i == rectChildren.Count - 1 && !loop ? 0 : spacing;
            var width = rectChildren[i].rect.width * ((startOrFinish && !loop) ? .5f : 1);
            finalLength += width + extraSpace;
            Text text = rectChildren[i].GetComponentInChildren<Text>();
            if (text) text.text = (i + 1).ToString();
        }
        return finalLength;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragging = true;
        underInertia = false;
    }

    public void OnDrag(PointerEventData e)
    {
        // The delta also becomes the per-frame velocity that inertia carries on after release.
        cursorX += e.delta.x;
        SetLayoutHorizontal();
        _velocity = e.delta.x;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        dragging = false;
        underInertia = true;
    }

    public void OnCancel(BaseEventData eventData)
    {
        dragging = false;
        underInertia = true;
    }

    // Unused
    public override void CalculateLayoutInputVertical()
    {
    }

    // Unused
    public override void SetLayoutVertical()
    {
    }

    public void SetAnimate(bool state)
    {
        animate = state;
        if (state)
        {
            rectChildren.ForEach(c => {
                OnFocus.Invoke(c.gameObject);   //Making all the objects active true, onenable()
            });
        }
    }

    public void SetLoop(bool state)
    {
        loop = state;
        SetLayoutHorizontal();
    }

    public void SetSpeed(float value)
    {
        speedFactor = value;
    }

    public void SetAccSeconds(float value)
    {
        acclerationTime = value;
    }

    public void AddItem()
    {
        if (rectChildren.Count > 0)
        {
            // Copying the name keeps the clone suffix off the copy, and passing false keeps the
            // child's local layout values.
            GameObject go = Instantiate(rectChildren[rectChildren.Count - 1].gameObject);
            go.name = rectChildren[rectChildren.Count - 1].name;
            go.transform.SetParent(transform, false);
        }
    }

    public void SubItem()
    {
        // Always leaves at least one child.
        if (rectChildren.Count > 1)
        {
            Destroy(rectChildren[rectChildren.Count - 1].gameObject);
        }
    }

    void ResetScroll()
    {
        cursorX = 0;
    }
}
