using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the colliders tagged detecsao that are now inside this trigger. Other scripts read Count
/// and the first entry.
/// </summary>
public class Areavision : MonoBehaviour
{
    public string detecsao = "player";
    public List<Collider2D> detectOBJ = new List<Collider2D>();

    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if (collision.gameObject.tag == detecsao) 
        {
            detectOBJ.Add(collision);
        
        }
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == detecsao)
        {
            // Remove drops only the first matching entry.
            detectOBJ.Remove(collision);

        }
    }

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {

    }

    	// Update is called once per frame
	void Update()
	{

	}
}
