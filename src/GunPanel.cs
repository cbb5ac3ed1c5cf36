/*
 * Holds a reference to a P90 object; its lifecycle methods have empty bodies.
 */
using UnityEngine;

public class GunPanel : MonoBehaviour
{
	public GameObject P90_gun;
    void Awake()
    {
    }

	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
