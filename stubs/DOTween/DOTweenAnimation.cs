// Stand-in for DOTween's DOTweenAnimation component: its tweens only move pictures, so here they only note which way they last played.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool playedBackwards;

        public void DORestart() { playedBackwards = false; }
        public void DORestart(bool fromHere) { playedBackwards = false; }
        public void DOPlayBackwards() { playedBackwards = true; }
        public void DOKill() { }
    }
}
