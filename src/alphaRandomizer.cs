/*
 * Each frame, reads the material's _TintColor and writes it back with a new random alpha, so the
 * object flickers in transparency.
 */
using System;

using UnityEngine;
public class alphaRandomizer : MonoBehaviour
{
    public Color c;
    public void Start()
    {
    }
    public void Update()
    {
        c=this.renderer.material.GetColor("_TintColor");
        // The float overload of Range draws a value from 0.01 to 0.1 inclusive, so the tint never
        // becomes fully transparent or strongly opaque.
        c.a=UnityEngine.Random.Range(0.01f,0.1f);
        this.renderer.material.SetColor("_TintColor",c);
    }
}
