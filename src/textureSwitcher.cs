/*
 * Assigns one randomly chosen material from myTextures to the renderer when the object starts,
 * giving each instance a varied look.
 */
using System;

using UnityEngine;
public class textureSwitcher : MonoBehaviour
{
    public Material[] myTextures;
    public void Start()
    {
        // The integer overload excludes its upper bound, so any index from 0 to Length-1 can be
        // chosen. The array must hold at least one material.
        this.renderer.material=myTextures[UnityEngine.Random.Range(0,myTextures.Length)];
    }
    public void Update()
    {
    }
}
