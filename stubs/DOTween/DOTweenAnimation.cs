// Stands in for DOTween Pro's DOTweenAnimation (DG.Tweening): the inspector-made tweens of a UI panel.
using UnityEngine;

namespace DG.Tweening
{
	/// A panel's tweens are made in the inspector and only move, scale or fade its art. There is
	/// no art here, so restarting them changes nothing the game reads.
	public class DOTweenAnimation : MonoBehaviour
	{
		/// Restarts this object's tweens that carry the id.
		public void DORestartById(string id)
		{
		}

		/// Restarts every tween in the scene that carries the id.
		public void DORestartAllById(string id)
		{
		}
	}
}
