using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// A panel or strip whose enter and exit are played by the DOTween animations in AnimationList.
/// </summary>
public interface ITransitionAnimation
{
	List<DOTweenAnimation> AnimationList { get; set; }
}
