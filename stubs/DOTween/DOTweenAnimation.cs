// Stand-in for DOTween's DOTweenAnimation component: its tweens only move pictures, so here they do nothing.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DORestart() { }
        public void DORestart(bool fromHere) { }
        public void DOPlayBackwards() { }
        public void DOKill() { }
    }
}
