/*
 * Hides the object in be at start and shows it when a collider tagged "car" enters this trigger;
 * nothing here hides it again.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Truckactive : MonoBehaviour
{
    public GameObject be;
    
    public virtual void Start()
    {
        be.SetActive(false);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnTriggerEnter(Collider box)
    {
        if (box.gameObject.tag == "car") be.SetActive(true);
    }
    
    public virtual void Main()
    {
    }
}
