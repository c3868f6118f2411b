using System;
using UnityEngine;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;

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
