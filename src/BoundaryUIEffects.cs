/*
 * Drives the boundary visual effect through DOTween: enabling the object restarts the tweens with
 * id "BoundaryVFXIN" for each listed DOTweenAnimation, and OnAnimantionComplete restarts the
 * "BoundaryVFXOUT" tweens the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class BoundaryUIEffects : MonoBehaviour,ITransitionAnimation
{
    [SerializeField]
    List<DOTweenAnimation> m_AnimationList;
    public List<DOTweenAnimation> AnimationList
    {
        get
        {
            return m_AnimationList;
        }

        set
        {
            m_AnimationList = value;
        }
    }

    void OnEnable()
    {
        AnimationList.ForEach(anim =>
        {
            anim.DORestartAllById("BoundaryVFXIN");
        });
    }


    public void OnAnimantionComplete()
    {
        AnimationList.ForEach(anim =>
        {
            anim.DORestartAllById("BoundaryVFXOUT");
        });
    }
}
