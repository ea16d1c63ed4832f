/*
 * A component with no behaviour; attaching it changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Publicidad__iPhone : MonoBehaviour
{
    public Publicidad__iPhone()
    {
    }

    public virtual void Main()
    {
    }

}
