/*
 * Halves the playback speed of every animation state on this object.
 */
using UnityEngine;

public class AnimSpeed : MonoBehaviour
{
  void Start () {
             foreach (AnimationState AniStp in animation){
             AniStp.speed = 0.5f; // Кол-во скорости
        }
    }
}
