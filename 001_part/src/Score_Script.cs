/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Score_Script : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
