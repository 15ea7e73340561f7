/*
 * Hides a helicopter's parts at start and reveals them when a collider tagged "car" enters this
 * trigger. The instHeli flag, true from the constructor, is cleared after the first reveal, so
 * later car entries only print.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class heliactive1 : MonoBehaviour
{
    public GameObject heliactive;
    
    public GameObject heliWings;
    
    public GameObject newEnemy;
    
    public GameObject heliBackWings;
    
    public bool instHeli;
    
    public heliactive1()
    {
        instHeli = true;
    }
    
    public virtual void Start()
    {
        // Only the renderers of these three objects are disabled, so the objects stay active;
        // heliBackWings is deactivated as a whole object instead.
        heliactive.renderer.enabled = false;
        heliWings.renderer.enabled = false;
        newEnemy.renderer.enabled = false;
        heliBackWings.SetActive(false);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnTriggerEnter(Collider box)
    {
        if (box.gameObject.tag == "car")
        {
            print("true");
            if (instHeli)
            {
                heliactive.renderer.enabled = true;
                heliWings.renderer.enabled = true;
                newEnemy.renderer.enabled = true;
                heliBackWings.SetActive(true);
                instHeli = false;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
